/*
 * Renders the eighth-house prediction page at /horoscope/houses/house8 by emitting Blazor
 * render-tree frames directly. A NavBar comes first. If the inherited APer holds a person, the
 * page continues with where the eighth house's lord sits and a block for each planet in the eighth
 * house. Chart values come from properties that recompute from APer on each read, and they supply
 * keys and arguments for Gen and Val.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using static HoroCalc202x2.HoroCalc;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Houses
{
    [Route("/horoscope/houses/house8")]
    public class House8 : BaseComponent
    {
        [Inject]
        private Encrypto Encrypter { get; set; }

        [Inject]
        private Globals Global { get; set; }

        [Inject]
        private NavManager Nav { get; set; }

        [Inject]
        private KundaliSuperApp.Models.Database Db { get; set; }

        [Inject]
        private IJSRuntime JSRunTime { get; set; }

        [Inject]
        private HttpClient HttpClient { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        public int Lord
        {
            get
            {
                return (int)APer.BaseAstro.GetHouseLord(House.Eighth);
            }
        }
        /// <summary>
        /// Looks up the planet ruling the eighth house, then the house that planet occupies, and
        /// returns that house's number as text. For example, a house valued 6 yields "6" for the
        /// 8thLordInHouse lookup.
        /// </summary>
        public string LordHouse
        {
            get
            {
                PlanetEnu l = APer.BaseAstro.GetHouseLord(House.Eighth);
                return ((int)APer.BaseAstro.GetPlanetHouse(l)).ToString();
            }
        }
        /// <summary>
        /// Keeps the eighth house's planets whose enum value falls from 1 to 12 inclusive and drops
        /// the rest. A new list is built per read, so the count check and the loop query APer
        /// independently.
        /// </summary>
        public List<PlanetEnu> PlanetsInHouse
        {
            get
            {
                return APer.Planets
                                   .GetHousePlanets()[House.Eighth]
                                   .Where(pl => (int)pl >= 1 && (int)pl <= 12)
                                   .ToList();
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            const string icon = "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ";

            builder.OpenComponent<NavBar>(0);
            builder.AddComponentParameter(1, "Section", NavManager.Sections.HousePreds);
            builder.AddComponentParameter(2, "Topic", "houses.eigthHouse");
            builder.CloseComponent();
            // With no person yet there is no chart to read: only the nav bar is drawn.
            if (APer == null)
                return;
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "con-detail-container mx-0");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "con-detail-container con-text mt-3");

            // where the lord of the house is placed
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "pre-item mb-4");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "pre-item-title d-flex align-items-center");
            builder.AddMarkupContent(12, icon);
            builder.AddContent(13, Gen("BhavaLordHead", 8));
            builder.CloseElement();
            builder.AddMarkupContent(14, "\r\n            ");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "pre-item-detail");
            builder.OpenElement(17, "p");
            string lordText = Val(KundaliSuperApp.Langs.Preds.AstroTopic.Bhavafala, "8thLordInHouse", LordHouse);
            // Replaces each newline with <br />. The MarkupString cast has Blazor insert the
            // result as HTML, so the breaks appear rather than being escaped.
            builder.AddContent(18, (MarkupString)lordText.Replace("\n", "<br />"));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n            <hr>");
            builder.CloseElement();

            // planets occupying the house
            if (PlanetsInHouse != null && PlanetsInHouse.Count > 0)
            {
                // Added only if one or more planets pass the 1-12 filter. With none, nothing
                // follows the lord section.
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "pre-item mb-4");
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "pre-item-title d-flex align-items-center");
                builder.AddMarkupContent(24, icon);
                builder.AddContent(25, Gen("houses", "plaIn8"));
                builder.CloseElement();
                builder.CloseElement();

                foreach (PlanetEnu planet in PlanetsInHouse)
                {
                    // Sequence numbers 26-37 repeat for each planet. Blazor uses them to mark the
                    // source position, so reuse inside a loop is the expected pattern.
                    builder.OpenElement(26, "div");
                    builder.AddAttribute(27, "class", "pre-item mb-4");
                    builder.OpenElement(28, "div");
                    builder.AddAttribute(29, "class", "pre-item-title d-flex align-items-center");
                    builder.AddMarkupContent(30, icon);
                    builder.AddContent(31, Gen("PLANETS", (int)planet));
                    builder.CloseElement();
                    builder.AddMarkupContent(32, "\r\n                    ");
                    builder.OpenElement(33, "div");
                    builder.AddAttribute(34, "class", "pre-item-detail");
                    builder.OpenElement(35, "p");
                    // The cast to PlanetAbb keeps the number and yields that enum's member name,
                    // the argument to the PlanetIn8th lookup. A value PlanetAbb does not define
                    // would show as digits.
                    string abbreviation = ((PlanetAbb)planet).ToString();
                    string planetText = Val(KundaliSuperApp.Langs.Preds.AstroTopic.Bhavafala, "PlanetIn8th", abbreviation);
                    builder.AddContent(36, (MarkupString)planetText.Replace("\n", "<br />"));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(37, "\r\n                    <hr>");
                    builder.CloseElement();
                }
            }

            // Closes the two containers opened before the lord section. The inner blocks close
            // themselves first, so the opens and closes stay balanced.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
