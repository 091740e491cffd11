/*
 * Renders the Varshaphala (annual chart) prediction page as a Blazor component that builds its
 * markup in code. OnParametersSet calls TestNull and then Calculate, and any exception along that
 * path sends the user to /welcome/index. Calculate stores Varsheshwar, its house and a list of
 * yoga keys in fields. BuildRenderTree reads those fields together with APer.Varshafala. Each
 * section builds a lookup key from an enum's integer value, fetches text through Val, turns
 * newlines into <br /> and emits the result as raw markup.
 */
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using static KundaliSuperApp.Langs.Preds;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;


namespace KundaliSuperApp.Views.Jyotish.Varshaphala.Predictions
{
    /// <summary>
    /// The route has no parameters, so all chart data comes through APer rather than the URL.
    /// </summary>
    [Route("/varshaphala/kundlipreds")]


    public class KundliPreds : BaseComponent
    {
        [Inject] private Encrypto Encrypter { get; set; }
        [Inject] private Globals Global { get; set; }
        [Inject] private NavManager Nav { get; set; }
        [Inject] private Database Db { get; set; }

        [Inject] private Microsoft.JSInterop.IJSRuntime JSRunTime { get; set; }
        [Inject] private System.Net.Http.HttpClient HttpClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        /// <summary>
        /// Set by Calculate and read by BuildRenderTree for the planet-specific Varsheshwar text
        /// key.
        /// </summary>
        private HoroCalc.PlanetEnu Varsheshwar { get; set; }
        /// <summary>
        /// House of Varsheshwar in the annual chart, cast to int so it can be appended to the
        /// VarsheshHo text key.
        /// </summary>
        private int VarshaHouse { get; set; }
        /// <summary>
        /// Stays null until Calculate reaches its assignment, which comes after Varsheshwar and
        /// VarshaHouse are set; BuildRenderTree treats null as "nothing to show yet".
        /// </summary>
        private List<string> Yogas { get; set; }

        /// <summary>
        /// Runs whenever parameters are set, so the readings are recomputed each time rather than
        /// cached. TestNull must come first: an exception from it skips Calculate and triggers a
        /// client-side redirect, because forceLoad is false.
        /// </summary>
        protected override void OnParametersSet()
        {
            try
            {
                TestNull();
                Calculate();
            }
            catch
            {
                Navigation.NavigateTo("/welcome/index", false);
            }
        }

        /// <summary>
        /// Perform the calculation
        /// </summary>
        void Calculate()
        {
            // Exceptions raised here are handled locally with the same redirect, so the outer
            // catch in OnParametersSet mainly covers TestNull.
            try
            {
                Varsheshwar = APer.Varshafala.GetVarsheshwar();

                // The house value returned for Varsheshwar is cast to int, for example 7, and
                // later gives the key VarsheshHo7.
                VarshaHouse = (int)APer.Varshafala.BasicsVarsha.Planets.House(Varsheshwar);

                // --------------- Yoga alone ---------------------
                // Preds
                Yogas = new List<string>();
                // Each yoga test below is evaluated independently, so several names can be added
                // and their order is fixed by the order of the checks.
                HoroCalc202x2.Varshafala.Yogas varshaYogas = new HoroCalc202x2.Varshafala.Yogas(APer.Varshafala);

                // Relations to other planets

                if (varshaYogas.DuppariKuta())
                {
                    // Each stored string is used twice in BuildRenderTree: as the Gen heading key
                    // and as the Val text key, so both resource sets must contain the same name.
                    Yogas.Add("DupparikutaYoga");
                }
                if (varshaYogas.Durupha())
                {
                    Yogas.Add("DuruphaYoga");
                }
                if (varshaYogas.Induvara())
                {
                    Yogas.Add("InduvaraYoga");
                }
                if (varshaYogas.Manahoo())
                {
                    Yogas.Add("ManahooYoga");
                }
            }
            catch
            {
                Navigation.NavigateTo("/welcome/index", false);
            }
        }

        /// <summary>
        /// The sequence numbers are literal constants, and the ones inside loops repeat on every
        /// pass; Blazor's diffing relies on each number marking one fixed place in this method.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NavBar>(0);
            // NavBar is always drawn, even before the calculation succeeds, so the page keeps its
            // navigation while a redirect is pending.
            builder.AddComponentParameter(1, "Section", NavManager.Sections.VarshaPreds);
            builder.AddComponentParameter(2, "Topic", "varshaPreds.kundliPred");
            builder.CloseComponent();

            // Navigation away may be pending, so only the nav bar is drawn until the readings exist.
            if (Yogas == null)
                return;
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "con-detail-container con-text mt-3");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "pre-item mb-4");

            // Muntha
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "pre-item-title d-flex");
            builder.AddContent(10, Gen("MunthaResHead"));
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n        ");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "pre-item-detail");
            builder.OpenElement(14, "p");
            // The muntha house enum is converted to its integer and appended; a value of 4 gives
            // the key Muntha4.
            string munthaHouseText = Val(AstroTopic.Varshaphala, "Muntha" + ((int)APer.Varshafala.MunthaHouse).ToString());
            // Casting to MarkupString makes Blazor insert the text as HTML instead of escaping it,
            // which lets the inserted <br /> tags create line breaks.
            builder.AddContent(15, (MarkupString)munthaHouseText.Replace("\n", "<br />"));
            builder.CloseElement();

            // These two signs have their own extra paragraph; the sign text keys end in 10 and 8,
            // and every other sign adds nothing here.
            if (APer.Varshafala.Muntha == HoroCalc.Sign.Capricorn)
            {
                string munthaSignText = Val(AstroTopic.Varshaphala, "Munthain10");
                builder.OpenElement(16, "p");
                builder.AddContent(17, (MarkupString)munthaSignText.Replace("\n", "<br />"));
                builder.CloseElement();
            }
            else if (APer.Varshafala.Muntha == HoroCalc.Sign.Scorpio)
            {
                string munthaSignText = Val(AstroTopic.Varshaphala, "Munthain8");
                builder.OpenElement(18, "p");
                builder.AddContent(19, (MarkupString)munthaSignText.Replace("\n", "<br />"));
                builder.CloseElement();
            }

            // The Rahu paragraph is considered only when Muntha sits in the same sign as Rahu.
            if (APer.Varshafala.Muntha == APer.Varshafala.BasicsVarsha.GetPlanetSign(HoroCalc.PlanetEnu.Rahu))
            {
                // The difference is Rahu's value minus the processed muntha longitude. For
                // example, 12.0 minus 9.0 is 3.0 and falls in the first branch, minus 2.5 falls in
                // the second, and 7.0 matches neither branch, so no paragraph is added.
                double rahuDistance = APer.Varshafala.BasicsVarsha.GetPlanetKrishamsha(HoroCalc.PlanetEnu.Rahu) - Functions.ExpungeCustom(APer.Varshafala.MunthaLongi, 30d);
                // A difference of exactly 0 satisfies both ranges, but this branch is tested
                // first, so it takes the MunthainRahuHind text.
                if (rahuDistance >= 0d && rahuDistance <= 5d)
                {
                    string rahuText = Val(AstroTopic.Varshaphala, "MunthainRahuHind");
                    builder.OpenElement(20, "p");
                    builder.AddContent(21, (MarkupString)rahuText.Replace("\n", "<br />"));
                    builder.CloseElement();
                }
                else if (rahuDistance <= 0d && rahuDistance >= -5d)
                {
                    string rahuText = Val(AstroTopic.Varshaphala, "MunthainRahuFace");
                    builder.OpenElement(22, "p");
                    builder.AddContent(23, (MarkupString)rahuText.Replace("\n", "<br />"));
                    builder.CloseElement();
                }
            }

            // Only four houses have benefic-aspect text. When the aspect test passes for any other
            // house, this block adds nothing.
            if (APer.Varshafala.BasicsVarsha.IsHouseAspectedByBenefics(APer.Varshafala.MunthaHouse))
            {
                if (APer.Varshafala.MunthaHouse == HoroCalc.House.Fourth)
                {
                    string aspectText = Val(AstroTopic.Varshaphala, "MunthaParentProperty");
                    builder.OpenElement(24, "p");
                    builder.AddContent(25, (MarkupString)aspectText.Replace("\n", "<br />"));
                    builder.CloseElement();
                }
                else if (APer.Varshafala.MunthaHouse == HoroCalc.House.Seventh)
                {
                    string aspectText = Val(AstroTopic.Varshaphala, "MunthaInLawsGift");
                    builder.OpenElement(26, "p");
                    builder.AddContent(27, (MarkupString)aspectText.Replace("\n", "<br />"));
                    builder.CloseElement();
                }
                else if (APer.Varshafala.MunthaHouse == HoroCalc.House.Tenth)
                {
                    string aspectText = Val(AstroTopic.Varshaphala, "MunthaOwnProgress");
                    builder.OpenElement(28, "p");
                    builder.AddContent(29, (MarkupString)aspectText.Replace("\n", "<br />"));
                    builder.CloseElement();
                }
                else if (APer.Varshafala.MunthaHouse == HoroCalc.House.First)
                {
                    // The First house uses a separate key, MunthaOwnProgress2, from the Tenth
                    // house's MunthaOwnProgress.
                    string aspectText = Val(AstroTopic.Varshaphala, "MunthaOwnProgress2");
                    builder.OpenElement(30, "p");
                    builder.AddContent(31, (MarkupString)aspectText.Replace("\n", "<br />"));
                    builder.CloseElement();
                }
            }
            // Closes the muntha pre-item-detail div opened at sequence 12.
            builder.CloseElement();
            builder.AddMarkupContent(32, "\r\n        <hr>\r\n\r\n        \r\n        ");

            // Varsha lagna
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "pre-item-title d-flex");
            builder.AddContent(35, Gen("VarshaLagnaResHead"));
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n        ");
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "pre-item-detail");
            builder.OpenElement(39, "p");
            // The ascendant's sign is read from the annual chart and cast to int; a value of 1
            // gives the key VarLagna1.
            string lagnaText = Val(AstroTopic.Varshaphala, "VarLagna" + ((int)APer.Varshafala.BasicsVarsha.GetPlanetSign(HoroCalc.PlanetEnu.Ascendant)).ToString());
            builder.AddContent(40, (MarkupString)lagnaText.Replace("\n", "<br />"));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n        <hr>\r\n\r\n        \r\n        ");

            // Varsheshwar
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "pre-item-title d-flex");
            builder.AddContent(44, Gen("VarsheshResHead"));
            builder.CloseElement();
            builder.AddMarkupContent(45, "\r\n        ");
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "pre-item-detail");
            builder.OpenElement(48, "p");
            // Uses the Varsheshwar field set by Calculate; the enum's integer forms the key, for
            // example VarsheshPL3.
            string varsheshPlanetText = Val(AstroTopic.Varshaphala, "VarsheshPL" + ((int)Varsheshwar).ToString());
            builder.AddContent(49, (MarkupString)varsheshPlanetText.Replace("\n", "<br />"));
            builder.CloseElement();
            builder.AddMarkupContent(50, "\r\n            ");
            builder.OpenElement(51, "p");
            string varsheshHouseText = Val(AstroTopic.Varshaphala, "VarsheshHo" + VarshaHouse.ToString());
            builder.AddContent(52, (MarkupString)varsheshHouseText.Replace("\n", "<br />"));
            builder.CloseElement();
            builder.CloseElement();
            // Each section ends with an hr written as static markup rather than as a built
            // element.
            builder.AddMarkupContent(53, "\r\n\r\n        \r\n        <hr>\r\n        ");

            // Planets in houses
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "pre-item-title d-flex");
            builder.AddContent(56, Gen("VarKunHouseRes"));
            builder.CloseElement();
            // The loop steps through the planet enum by increment, so every enum member whose
            // value lies between Sun and Ketu gets a section.
            for (var planet = HoroCalc.PlanetEnu.Sun; planet <= HoroCalc.PlanetEnu.Ketu; planet++)
            {
                string planetName = APer.Varshafala.BasicsVarsha.GetStringPlanetNameFull(planet);
                // GetPlanetHouse here reads the house for each planet in turn, unlike the
                // Planets.House call used for Varsheshwar in Calculate.
                int planetHouse = (int)APer.Varshafala.BasicsVarsha.GetPlanetHouse(planet);

                builder.OpenElement(57, "div");
                builder.AddAttribute(58, "class", "pre-item-title d-flex");
                // The heading is looked up by the planet's integer index, while the text key below
                // uses the planet's full-name string.
                builder.AddContent(59, Gen("Planets", (int)planet));
                builder.CloseElement();
                builder.AddMarkupContent(60, "\r\n            ");
                builder.OpenElement(61, "div");
                builder.AddAttribute(62, "class", "pre-item-detail");
                builder.OpenElement(63, "p");
                // The key joins the full name, "HO" and the house number; a full name of Sun in
                // house 5 gives SunHO5.
                string planetText = Val(AstroTopic.Varshaphala, planetName + "HO" + planetHouse.ToString());
                builder.AddContent(64, (MarkupString)planetText.Replace("\n", "<br />"));
                builder.CloseElement();
                builder.AddMarkupContent(65, "\r\n                <br>");
                builder.CloseElement();
                builder.AddMarkupContent(66, "\r\n            <hr>");
            }

            // Yogas
            if (Yogas.Count > 0)
            {
                builder.OpenElement(67, "div");
                builder.AddAttribute(68, "class", "pre-item-title d-flex");
                builder.AddContent(69, Gen("VarYogaHead"));
                builder.CloseElement();
                foreach (string yoga in Yogas)
                {
                    builder.OpenElement(70, "div");
                    builder.AddAttribute(71, "class", "pre-item-title d-flex");
                    // Gen takes the section name varshaphala plus the yoga string stored by
                    // Calculate.
                    builder.AddContent(72, Gen("varshaphala", yoga));
                    builder.CloseElement();
                    builder.AddMarkupContent(73, "\r\n                ");
                    builder.OpenElement(74, "div");
                    builder.AddAttribute(75, "class", "pre-item-detail");
                    builder.OpenElement(76, "p");
                    string yogaText = Val(AstroTopic.Varshaphala, yoga);
                    builder.AddContent(77, (MarkupString)yogaText.Replace("\n", "<br />"));
                    builder.CloseElement();
                    builder.AddMarkupContent(78, "\r\n                    <br>");
                    builder.CloseElement();
                    builder.AddMarkupContent(79, "\r\n                <hr>");
                }
            }

            // These two closes end the pre-item div and the outer container div opened at
            // sequences 6 and 4.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
