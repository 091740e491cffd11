/*
 * Renders, under one shared heading, the reading for the sign each planet occupies, for every enum
 * value from PlanetEnu.Sun up to 12. There is no setup step: the render reads the chart straight
 * from APer and stops after the nav bar while APer is null. The planet list is rebuilt on each
 * access of Planets.
 */
namespace KundaliSuperApp.Views.Jyotish.Horoscope.Houses
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using KundaliSuperApp.Models;
    using static HoroCalc202x2.HoroCalc;
    using KundaliSuperApp.Views.Components;

    [Microsoft.AspNetCore.Components.RouteAttribute("/horoscope/houses/planetsinsigns")]
    public class PlanetsInSigns : BaseComponent
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<KundaliSuperApp.Views.Components.NavBar>(0);
            __builder.AddComponentParameter(1, "Section", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<KundaliSuperApp.Models.NavManager.Sections>(NavManager.Sections.HousePreds));
            __builder.AddComponentParameter(2, "Topic", "houses.plaInSign");
            __builder.CloseComponent();
            // With no person yet there is no chart to read: only the nav bar is drawn.
            if (APer == null)
                return;
            __builder.AddMarkupContent(3, "\r\n\r\n");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "con-detail-container mx-0");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "con-detail-container con-text mt-3");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "pre-item mb-4");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "pre-item-title d-flex align-items-center");
            __builder.AddMarkupContent(12, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
            __builder.AddContent(13, Gen("Gen", "PlanetsInSigns"));
            __builder.CloseElement();
            __builder.CloseElement();
            // Planets builds a new list each time it is read, so this loop works on a fresh list
            // on every render.
            foreach(var p in Planets) { 
                __builder.OpenElement(14, "div");
                __builder.AddAttribute(15, "class", "pre-item mb-4");
                __builder.OpenElement(16, "div");
                __builder.AddAttribute(17, "class", "pre-item-title d-flex align-items-center");
                __builder.AddMarkupContent(18, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
                __builder.AddContent(19, Gen("PLANETS", (int)p));
                __builder.CloseElement();
                __builder.AddMarkupContent(20, "\r\n                ");
                __builder.OpenElement(21, "div");
                __builder.AddAttribute(22, "class", "pre-item-detail");
                __builder.OpenElement(23, "p");
                // The key joins the planet's enum name and its sign's numeric value with no
                // separator. For example, "Sun" in a sign with value 3 gives "Sun3".
                __builder.AddContent(24, (MarkupString)Val(Langs.Preds.AstroTopic.Bhavafala, "PLResu", p.ToString() + (int)APer.BaseAstro.GetPlanetSign(p)).Replace("\n", "<br />"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(25, "\r\n                <hr>");
                __builder.CloseElement();
            } 
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Steps one by one from Sun's value through 12 inclusive. Every integer in that range is
        /// added, whether or not it is a named member. If Sun's value were above 12, the list would
        /// be empty.
        /// </summary>
        public List<PlanetEnu> Planets
        {
            get {
                List<PlanetEnu> list = new List<PlanetEnu>();
                for(var p = PlanetEnu.Sun; (int)p <= 12; p++)
                {
                    list.Add(p);
                }
                return list;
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
