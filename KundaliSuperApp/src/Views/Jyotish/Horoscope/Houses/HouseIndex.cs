/*
 * Renders the first-house reading page. It shows a heading and text for the house that the first
 * house's lord occupies, the reading for the ascendant's sign, and one reading per qualifying
 * planet placed in the first house. OnParametersSet calls TestNull and then Calculate, which
 * derives the lookup keys from the chart and stores them in fields the render reads. Texts come
 * from Val under the Bhavafala topic, with newlines turned into <br /> and emitted as markup. A
 * failure in TestNull leads to the welcome page, while a failure inside Calculate leads to the
 * root page.
 */
namespace KundaliSuperApp.Views.Jyotish.Horoscope.Houses
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using KundaliSuperApp.Models;
    using static HoroCalc202x2.HoroCalc;
    using KundaliSuperApp.Views.Components;

    [Microsoft.AspNetCore.Components.RouteAttribute("/horoscope/houses/index")]
    public class HouseIndex : BaseComponent
    {
        /// <summary>
        /// The page renders even if Calculate failed. AscResult then stays empty, and the planet
        /// section is skipped when no list was built.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<KundaliSuperApp.Views.Components.NavBar>(0);
            __builder.AddComponentParameter(1, "Section", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<KundaliSuperApp.Models.NavManager.Sections>(NavManager.Sections.HousePreds));
            __builder.AddComponentParameter(2, "Topic", "houses.firstHouse");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "con-detail-container mx-0");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "con-detail-container con-text mt-3");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "pre-item mb-4");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "pre-item-title d-flex align-items-center");
            __builder.AddMarkupContent(12, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt>");
            // The heading text is looked up by the house number, as on the other house pages.
            __builder.AddContent(13, Gen("BhavaLordHead", 1));
            __builder.CloseElement();
            __builder.AddMarkupContent(14, "\r\n            ");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class", "pre-item-detail");
            __builder.OpenElement(17, "p");
            // Casting to MarkupString makes the text render as HTML, so the <br /> tags
            // substituted for newlines become line breaks instead of visible text.
            __builder.AddContent(18, (MarkupString)Val(Langs.Preds.AstroTopic.Bhavafala, "AscLordinHouse", LordHouse).Replace("\n", "<br />"));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(19, "\r\n            <hr>");
            __builder.CloseElement();
            __builder.AddMarkupContent(20, "\r\n\r\n        ");
            __builder.OpenElement(21, "div");
            __builder.AddAttribute(22, "class", "pre-item mb-4");
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "pre-item-title d-flex align-items-center");
            __builder.AddMarkupContent(25, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
            __builder.AddContent(26, Gen("AscResult"));
            __builder.CloseElement();
            __builder.AddMarkupContent(27, "\r\n            ");
            __builder.OpenElement(28, "div");
            __builder.AddAttribute(29, "class", "pre-item-detail");
            __builder.OpenElement(30, "p");
            // AscResult starts as an empty string, so Replace has a value to work on even when
            // Calculate stopped before setting it.
            __builder.AddContent(31, (MarkupString)AscResult.Replace("\n", "<br />"));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(32, "\r\n            <hr>");
            __builder.CloseElement();
            // The planet section, title included, appears only when at least one planet passed the
            // filter in Calculate.
            if ((PlanetsInHouse != null) && (PlanetsInHouse.Count > 0))
            {
                __builder.OpenElement(33, "div");
                __builder.AddAttribute(34, "class", "pre-item mb-4");
                __builder.OpenElement(35, "div");
                __builder.AddAttribute(36, "class", "pre-item-title d-flex align-items-center");
                __builder.AddMarkupContent(37, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
                __builder.AddContent(38, Gen("houses", "plaIn1"));
                __builder.CloseElement();
                __builder.CloseElement();
                foreach (PlanetEnu pl in PlanetsInHouse)
                {
                    __builder.OpenElement(39, "div");
                    __builder.AddAttribute(40, "class", "pre-item mb-4");
                    __builder.OpenElement(41, "div");
                    __builder.AddAttribute(42, "class", "pre-item-title d-flex align-items-center");
                    __builder.AddMarkupContent(43, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
                    __builder.AddContent(44, Gen("PLANETS", (int)pl));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(45, "\r\n                    ");
                    __builder.OpenElement(46, "div");
                    __builder.AddAttribute(47, "class", "pre-item-detail");
                    __builder.OpenElement(48, "p");
                    // The text key is the planet's enum name, so each planet gets its own reading.
                    __builder.AddContent(49, (MarkupString)Val(Langs.Preds.AstroTopic.Bhavafala, "PlanetInAsc", pl.ToString()).Replace("\n", "<br />"));
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(50, "\r\n                    <hr>");
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }

        public string AscResult { get; set; } = "";
        private string _lordHouse;

        /// <summary>
        /// Calculate catches its own exceptions, so this redirect to the welcome page fires only
        /// when TestNull throws.
        /// </summary>
        protected override void OnParametersSet()
        {
            try { 
                TestNull();
                Calculate();
            }catch(Exception) {
                Navigation.NavigateTo("/welcome/index");
            }
        }
        /// <summary>
        /// Holds the house of the first house's lord, written as text, and serves as the key for
        /// that heading's reading. It is null until Calculate sets it.
        /// </summary>
        public string LordHouse
        {
            get => _lordHouse;
        }
        private List<PlanetEnu> _planetsInHouse;
        /// <summary>
        /// Holds the first-house planets kept by the enum-value filter in Calculate. It is null if
        /// Calculate failed before building it.
        /// </summary>
        public List<PlanetEnu> PlanetsInHouse
        {
            get => _planetsInHouse;
        }
        private void Calculate()
        {
            try
            {
                // Each step stores its result at once, so an exception part-way leaves earlier
                // fields set and later ones at their previous values.
                var firstLord = APer.BaseAstro.GetHouseLord(House.First);
                // The key is the numeric House value written as text; for example, a House value
                // of 7 gives the key "7".
                _lordHouse = ((int)APer.BaseAstro.GetPlanetHouse(firstLord)).ToString();
                var housePlanets = APer.Planets.GetHousePlanets();
                // Only planets whose enum value lies from 1 to 12 inclusive are kept. Any other
                // entries for the first house are dropped.
                _planetsInHouse = housePlanets[House.First].Where(pl => (int)pl >= 1 && (int)pl <= 12).ToList();
                // Keyed by the ascendant's sign as its numeric value in text.
                AscResult = Val(Langs.Preds.AstroTopic.Bhavafala, "AscResu", ((int)APer.Planets.Sign(PlanetEnu.Ascendant)).ToString());

            }
            catch (Exception) {
                // Sends the user to the root page rather than the welcome page used by
                // OnParametersSet.
                Navigation.NavigateTo("/");
            }
        }

        [Inject]
        private KundaliSuperApp.Classes.Encrypto Encrypter { get; set; }
        [Inject]
        private KundaliSuperApp.Classes.Globals Global { get; set; }
        [Inject]
        private KundaliSuperApp.Models.NavManager Nav { get; set; }
        [Inject]
        private KundaliSuperApp.Models.Database Db { get; set; }
        [Inject]
        private IJSRuntime JSRunTime { get; set; }
        [Inject]
        private System.Net.Http.HttpClient HttpClient { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
    }
}
