/*
 * Renders readings for two chart points, Gulika and Pranapada, each chosen by the house that point
 * falls in. OnParametersSet calls TestNull and builds an Upagraha from the chart in the
 * Kalidasa_Arambha mode. If either throws, the user is sent to the welcome page and Upagraha keeps
 * its earlier value. The Gulika and Pranapada properties turn the Upagraha's points into houses on
 * every read, and the render reaches them only once Upagraha exists.
 */
namespace KundaliSuperApp.Views.Jyotish.Horoscope.Houses
{
    using System;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using KundaliSuperApp.Models;
    using static HoroCalc202x2.HoroCalc;
    using KundaliSuperApp.Views.Components;

    [Microsoft.AspNetCore.Components.RouteAttribute("/horoscope/houses/subplanets")]
    public class Subplanets : BaseComponent
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<KundaliSuperApp.Views.Components.NavBar>(0);
            __builder.AddComponentParameter(1, "Section", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<KundaliSuperApp.Models.NavManager.Sections>(NavManager.Sections.HousePreds));
            __builder.AddComponentParameter(2, "Topic", "houses.upagrahas");
            __builder.CloseComponent();
            // Navigation away may be pending, so only the nav bar is drawn until Upagraha exists.
            if (Upagraha == null)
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
            __builder.AddContent(13, Gen("Gen", "Upagrahas"));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(14, "\r\n\r\n        ");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class", "pre-item mb-4");
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", "pre-item-title d-flex align-items-center");
            __builder.AddMarkupContent(19, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
            __builder.AddContent(20, Gen("Upagrahas", 16));
            __builder.CloseElement();
            __builder.AddMarkupContent(21, "\r\n            ");
            __builder.OpenElement(22, "div");
            __builder.AddAttribute(23, "class", "pre-item-detail");
            __builder.OpenElement(24, "p");
            // The text is keyed by Gulika's house number as text. Newlines become <br /> tags and
            // the result is emitted as markup.
            __builder.AddContent(25, (MarkupString)Val(Langs.Preds.AstroTopic.Bhavafala, "Gulika", ((int)Gulika).ToString()).Replace("\n", "<br />"));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(26, "\r\n            <hr>");
            __builder.CloseElement();
            __builder.AddMarkupContent(27, "\r\n\r\n        ");
            __builder.OpenElement(28, "div");
            __builder.AddAttribute(29, "class", "pre-item mb-4");
            __builder.OpenElement(30, "div");
            __builder.AddAttribute(31, "class", "pre-item-title d-flex align-items-center");
            __builder.AddMarkupContent(32, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
            __builder.AddContent(33, Gen("Upagrahas", "Pranapada"));
            __builder.CloseElement();
            __builder.AddMarkupContent(34, "\r\n            ");
            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "pre-item-detail");
            __builder.OpenElement(37, "p");
            // Same pattern, with Pranapada's house number as the key.
            __builder.AddContent(38, (MarkupString)Val(Langs.Preds.AstroTopic.Bhavafala, "Pranapada", ((int)Pranapada).ToString()).Replace("\n", "<br />"));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(39, "\r\n            <hr>");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Null until OnParametersSet succeeds. On a later failure the earlier instance is kept.
        /// </summary>
        private Upagraha Upagraha { get; set; }
        protected override void OnParametersSet()
        {
            try {
                TestNull();
                // The mode is fixed to Kalidasa_Arambha, and nothing on this page chooses another.
                Upagraha = new Upagraha(APer.BaseAstro, Upagraha.Mode.Kalidasa_Arambha);
            }  catch(Exception) {
                Navigation.NavigateTo("/welcome/index");
            }
        }
        /// <summary>
        /// Computed on each read from the current Upagraha and chart, so nothing is cached between
        /// renders. Reading it while Upagraha is null would throw, which the render guard prevents.
        /// </summary>
        public House Gulika => APer.BaseAstro.GetHouse(Upagraha.Gulika);
        public House Pranapada => APer.BaseAstro.GetHouse(Upagraha.Pranapada);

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
        /// <summary>
        /// Used in this class only for the fallback redirect.
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; }
    }
}
