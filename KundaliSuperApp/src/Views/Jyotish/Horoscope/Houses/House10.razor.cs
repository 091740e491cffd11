/*
 * Renders the tenth-house prediction page: a nav bar, then, once a person's chart is loaded, the
 * text for the house where the tenth lord sits, followed by one text block per planet found in the
 * tenth house. LordHouse and PlanetsInHouse read the current person's chart through APer on each
 * access, so the page reflects whatever person is loaded when it renders. Prediction strings are
 * looked up by topic and key, then emitted as raw markup with newlines turned into line breaks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Langs;
using static KundaliSuperApp.Langs.Preds;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Houses
{
    [Route("/horoscope/houses/house10")]
    public class House10 : BaseComponent
    {
        private const string TitleIcon = "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ";

        [Inject]
        private Encrypto Encrypter { get; set; }

        [Inject]
        private Globals Global { get; set; }

        [Inject]
        private NavManager Nav { get; set; }

        [Inject]
        private Database Db { get; set; }

        [Inject]
        private IJSRuntime JSRunTime { get; set; }

        [Inject]
        private HttpClient HttpClient { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        public int Lord => (int)APer.BaseAstro.GetHouseLord(HoroCalc.House.Tenth);
        /// <summary>
        /// Gives the house occupied by the tenth lord as the integer value of that House enum
        /// member, in text form. This text is the key argument for the "10thLordInHouse"
        /// prediction. Reading it with APer null throws, so BuildRenderTree reads it only after its
        /// null check.
        /// </summary>
        public string LordHouse
        {
            get
            {
                HoroCalc.PlanetEnu planEnu = APer.BaseAstro.GetHouseLord(HoroCalc.House.Tenth);
                return ((int)APer.BaseAstro.GetPlanetHouse(planEnu)).ToString();
            }
        }

        /// <summary>
        /// Keeps only Sun through Ketu, relying on enum order, so Lagna never gets a prediction.
        /// This is recomputed on every read, including each read during render.
        /// </summary>
        public List<HoroCalc.PlanetEnu> PlanetsInHouse => APer.Planets.GetHousePlanets()[HoroCalc.House.Tenth]
            .Where(pl => pl >= HoroCalc.PlanetEnu.Sun && pl <= HoroCalc.PlanetEnu.Ketu).ToList();

        /// <summary>
        /// Sequence numbers are fixed per call site rather than counted at run time, as Blazor's
        /// diffing expects. The planet loop therefore reuses 24 to 34 for every planet, and new
        /// calls should take fresh numbers rather than reuse these.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NavBar>(0);
            builder.AddComponentParameter(1, "Section", NavManager.Sections.HousePreds);
            builder.AddComponentParameter(2, "Topic", "houses.tenthHouse");
            builder.CloseComponent();
            // With no person yet there is no chart to read: only the nav bar is drawn.
            if (APer == null)
                return;

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "con-detail-container mx-0");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "con-detail-container con-text mt-3");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "pre-item mb-4");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "pre-item-title d-flex align-items-center");
            builder.AddMarkupContent(11, TitleIcon);
            builder.AddContent(12, Gen("BhavaLordHead", 10));
            builder.CloseElement();
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "pre-item-detail");
            builder.OpenElement(15, "p");
            // The cast to MarkupString makes Blazor insert the prediction as HTML instead of
            // escaped text, which is what lets the inserted <br /> tags act as line breaks.
            builder.AddContent(16, (MarkupString)Val(AstroTopic.Bhavafala, "10thLordInHouse", LordHouse).Replace("\n", "<br />"));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(17, "<hr>");
            builder.CloseElement();

            // The heading and the per-planet blocks appear only when at least one of Sun through
            // Ketu sits in the tenth house; otherwise the page ends after the lord section.
            if (PlanetsInHouse != null && PlanetsInHouse.Count > 0)
            {
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "pre-item mb-4");
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "pre-item-title d-flex align-items-center");
                builder.AddMarkupContent(22, TitleIcon);
                builder.AddContent(23, Gen("houses", "plaIn10"));
                builder.CloseElement();
                builder.CloseElement();

                foreach (HoroCalc.PlanetEnu planet in PlanetsInHouse)
                {
                    // The planet value is cast to the PlanetAbb enum and its member name becomes
                    // the "PlanetIn10th" key, so both enums must give each planet the same numeric
                    // value.
                    string planetKey = ((HoroCalc.PlanetAbb)planet).ToString();

                    builder.OpenElement(24, "div");
                    builder.AddAttribute(25, "class", "pre-item mb-4");
                    builder.OpenElement(26, "div");
                    builder.AddAttribute(27, "class", "pre-item-title d-flex align-items-center");
                    builder.AddMarkupContent(28, TitleIcon);
                    // The planet heading comes from the localized "PLANETS" list, indexed by the
                    // planet's numeric value.
                    builder.AddContent(29, Gen("PLANETS", (int)planet));
                    builder.CloseElement();
                    builder.OpenElement(30, "div");
                    builder.AddAttribute(31, "class", "pre-item-detail");
                    builder.OpenElement(32, "p");
                    builder.AddContent(33, (MarkupString)Val(AstroTopic.Bhavafala, "PlanetIn10th", planetKey).Replace("\n", "<br />"));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(34, "<hr>");
                    builder.CloseElement();
                }
            }

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
