/*
 * Renders the fourth-house prediction page: a nav bar, then, once a person's chart is set, the
 * paragraph for the house that the fourth lord occupies and a paragraph for each planet in the
 * fourth house. Values from the chart on APer serve as keys into the Bhavafala texts returned by
 * Val, and Gen supplies the headings. Unlike plain text, each paragraph is turned into HTML with
 * newlines converted to breaks before it is added. The properties recompute from the chart on
 * every read.
 */
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using static KundaliSuperApp.Langs.Preds;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Houses
{
    [Route("/horoscope/houses/house4")]
    public class House4 : BaseComponent
    {
        [Inject]
        private Encrypto Encrypter { get; set; }
        [Inject]
        private Globals Global { get; set; }
        [Inject]
        private NavManager Nav { get; set; }
        [Inject]
        private Database Db { get; set; }
        [Inject]
        private Microsoft.JSInterop.IJSRuntime JSRunTime { get; set; }
        [Inject]
        private System.Net.Http.HttpClient HttpClient { get; set; }
        [Inject]
        private Microsoft.AspNetCore.Components.NavigationManager Navigation { get; set; }
        /// <summary>
        /// Depends on APer being non-null; reading it with no person set throws.
        /// </summary>
        public int Lord
        {
            get
            {
                return (int)APer.BaseAstro.GetHouseLord(HoroCalc.House.Fourth);
            }
        }
        /// <summary>
        /// Finds the fourth-house lord, then that planet's house, and returns the house number as a
        /// string key. For example, a lord in the house that converts to 10 yields "10".
        /// </summary>
        public string LordHouse
        {
            get
            {
                HoroCalc.PlanetEnu lord = APer.BaseAstro.GetHouseLord(HoroCalc.House.Fourth);
                return ((int)APer.BaseAstro.GetPlanetHouse(lord)).ToString();
            }
        }
        /// <summary>
        /// Filters the fourth-house entry of the house map to enum values 1–12. A fresh list is
        /// built on each access, and BuildRenderTree accesses it three times.
        /// </summary>
        public List<HoroCalc.PlanetEnu> PlanetsInHouse
        {
            get
            {
                return (from pl in APer.Planets.GetHousePlanets()[HoroCalc.House.Fourth]
                        where (int)pl >= 1 && (int)pl <= 12
                        select pl).ToList();
            }
        }

        /// <summary>
        /// The constant sequence numbers let Blazor match nodes across renders; the planet loop
        /// repeats 26–37 on each pass.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NavBar>(0);
            builder.AddComponentParameter(1, "Section", NavManager.Sections.HousePreds);
            builder.AddComponentParameter(2, "Topic", "houses.fourthHouse");
            builder.CloseComponent();
            // With no person yet there is no chart to read: only the nav bar is drawn.
            if (APer == null)
                return;
            builder.AddMarkupContent(3, "\r\n\r\n");
            // The two outer containers are closed by the last two CloseElement calls, and every
            // section is nested inside them.
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "con-detail-container mx-0");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "con-detail-container con-text mt-3");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "pre-item mb-4");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "pre-item-title d-flex align-items-center");
            builder.AddMarkupContent(12, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
            builder.AddContent(13, Gen("BhavaLordHead", 4));
            builder.CloseElement();
            builder.AddMarkupContent(14, "\r\n            ");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "pre-item-detail");
            builder.OpenElement(17, "p");
            // Each newline becomes <br /> and the result is wrapped in MarkupString, so it is
            // inserted as HTML and line breaks show. Any tags already in the looked-up text are
            // rendered too, not escaped.
            builder.AddContent(18, new MarkupString(Val(AstroTopic.Bhavafala, "4thLordInHouse", LordHouse).Replace("\n", "<br />")));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n            <hr>");
            builder.CloseElement();

            // The occupants section is skipped when no planet passes the 1–12 filter.
            if (PlanetsInHouse != null && PlanetsInHouse.Count > 0)
            {
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "pre-item mb-4");
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "pre-item-title d-flex align-items-center");
                builder.AddMarkupContent(24, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
                builder.AddContent(25, Gen("houses", "plaIn4"));
                builder.CloseElement();
                // This closes the heading's pre-item block, so the planet entries that follow are
                // its siblings.
                builder.CloseElement();

                foreach (HoroCalc.PlanetEnu planet in PlanetsInHouse)
                {
                    builder.OpenElement(26, "div");
                    builder.AddAttribute(27, "class", "pre-item mb-4");
                    builder.OpenElement(28, "div");
                    builder.AddAttribute(29, "class", "pre-item-title d-flex align-items-center");
                    builder.AddMarkupContent(30, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
                    builder.AddContent(31, Gen("PLANETS", (int)planet));
                    builder.CloseElement();
                    builder.AddMarkupContent(32, "\r\n                    ");
                    builder.OpenElement(33, "div");
                    builder.AddAttribute(34, "class", "pre-item-detail");
                    builder.OpenElement(35, "p");
                    // The same numeric value is read as a PlanetAbb member, and that member's name
                    // is the key for the placement text; an undefined value prints as its number.
                    string abbreviation = ((HoroCalc.PlanetAbb)planet).ToString();
                    // This uses the same newline-to-<br /> conversion and HTML insertion as the
                    // lord paragraph.
                    builder.AddContent(36, new MarkupString(Val(AstroTopic.Bhavafala, "PlanetIn4th", abbreviation).Replace("\n", "<br />")));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(37, "\r\n                    <hr>");
                    builder.CloseElement();
                }
            }

            // These close the two containers opened after the APer check.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
