/*
 * Renders the third-house prediction page: a nav bar, then, once a person's chart is loaded, a
 * paragraph on where the third lord sits and one paragraph per planet in the third house. The
 * chart comes from APer on the base component. LordHouse and PlanetsInHouse read it on demand, and
 * their results become keys for Bhavafala texts fetched through Val, while Gen supplies the
 * headings. Nothing is cached, so each render recomputes these values from the current chart.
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
    [Route("/horoscope/houses/house3")]
    public class House3 : BaseComponent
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
        /// Reads APer without a null check, so it needs a person to be set before it is called.
        /// </summary>
        public int Lord
        {
            get
            {
                return (int)APer.BaseAstro.GetHouseLord(HoroCalc.House.Third);
            }
        }
        /// <summary>
        /// Makes two lookups: first the planet that rules the third house, then the house that
        /// planet occupies. The house is returned as text because it is the key for the
        /// lord-placement paragraph; a lord whose house converts to 7 gives "7".
        /// </summary>
        public string LordHouse
        {
            get
            {
                HoroCalc.PlanetEnu lord = APer.BaseAstro.GetHouseLord(HoroCalc.House.Third);
                return ((int)APer.BaseAstro.GetPlanetHouse(lord)).ToString();
            }
        }
        /// <summary>
        /// Takes the third-house entry from the chart's house-to-planets map and keeps only values
        /// whose integer is 1 through 12, dropping every other enum member. Each read builds a new
        /// list, and the render reads it three times.
        /// </summary>
        public List<HoroCalc.PlanetEnu> PlanetsInHouse
        {
            get
            {
                return (from pl in APer.Planets.GetHousePlanets()[HoroCalc.House.Third]
                        where (int)pl >= 1 && (int)pl <= 12
                        select pl).ToList();
            }
        }

        /// <summary>
        /// Blazor diffs the tree by these constant sequence numbers between renders. The loop below
        /// reuses the same numbers for every planet block, which Blazor allows inside a loop.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NavBar>(0);
            builder.AddComponentParameter(1, "Section", NavManager.Sections.HousePreds);
            builder.AddComponentParameter(2, "Topic", "houses.thirdHouse");
            builder.CloseComponent();
            // With no person yet there is no chart to read: only the nav bar is drawn.
            if (APer == null)
                return;
            builder.AddMarkupContent(3, "\r\n\r\n");
            // These two nested containers stay open until the two CloseElement calls at the end,
            // so every section below sits inside them.
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "con-detail-container mx-0");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "con-detail-container con-text mt-3");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "pre-item mb-4");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "pre-item-title d-flex align-items-center");
            builder.AddMarkupContent(12, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
            builder.AddContent(13, Gen("BhavaLordHead", 3));
            builder.CloseElement();
            builder.AddMarkupContent(14, "\r\n        ");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "pre-item-detail");
            builder.OpenElement(17, "p");
            // The text is passed as plain content, so Blazor escapes it and newlines in it are not
            // shown as line breaks.
            builder.AddContent(18, Val(AstroTopic.Bhavafala, "3rdLordInHouse", LordHouse));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n        <hr>");
            builder.CloseElement();

            // The occupants heading appears only when the filtered list has entries; for an empty
            // house only the lord section is shown.
            if (PlanetsInHouse != null && PlanetsInHouse.Count > 0)
            {
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "pre-item mb-4");
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "pre-item-title d-flex align-items-center");
                builder.AddMarkupContent(24, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
                builder.AddContent(25, Gen("houses", "plaIn3"));
                builder.CloseElement();
                // The heading block is closed before the loop, so each planet becomes a sibling
                // block rather than a child of the heading.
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
                    builder.AddMarkupContent(32, "\r\n                ");
                    builder.OpenElement(33, "div");
                    builder.AddAttribute(34, "class", "pre-item-detail");
                    builder.OpenElement(35, "p");
                    // The cast keeps the numeric value and takes the name of the matching
                    // PlanetAbb member as the key for the planet's paragraph. If no member has
                    // that value, ToString gives the number itself.
                    string abbreviation = ((HoroCalc.PlanetAbb)planet).ToString();
                    builder.AddContent(36, Val(AstroTopic.Bhavafala, "PlanetIn3rd", abbreviation));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(37, "\r\n                <hr>");
                    builder.CloseElement();
                }
            }

            // These two calls close the containers opened just after the APer check.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
