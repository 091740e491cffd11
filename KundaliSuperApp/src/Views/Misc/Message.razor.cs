/*
 * Displays a single text line under a fixed welcome image. The text is taken from the "message"
 * entry of Global.Data whenever parameters are set, so whatever another page stored there before
 * navigating here is what appears.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace KundaliSuperApp.Views.Misc
{
    [Route("/misc/message")]
    public class Message:BaseComponent
    {
        [Inject] private Classes.Encrypto Encrypter { get; set; }
        [Inject] private Classes.Globals Global { get; set; }
        [Inject] private Models.NavManager Nav { get; set; }
        [Inject] private Models.Database Db { get; set; }
        [Inject] private Microsoft.JSInterop.IJSRuntime JSRunTime { get; set; }
        [Inject] private System.Net.Http.HttpClient HttpClient { get; set; }

        [Inject] private NavigationManager Navigation { get; set; }

        public string MessageText { get; set; }
        /// <summary>
        /// Runs on first render and on every later parameter update, so a changed
        /// Global.Data["message"] shows up on the next update.
        /// </summary>
        protected override void OnParametersSet()
        {
            MessageText = Global.Data["message"].ToString();
        }

        /// <summary>
        /// Nested page, content, container and row wrappers end in a centred image above an h4
        /// heading; six CloseElement calls match the six opened divs and the heading.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "page");
            builder.AddAttribute(2, "class", "bg-1");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "page-content mx-3 bg-1");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "container");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "row");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "login-area align-items-center");
            builder.AddMarkupContent(11, "<img src=\"img/welcome.png\" width=\"120\" class=\"d-block mx-auto mt-4 mb-2\" alt>");
            builder.OpenElement(12, "h4");
            builder.AddAttribute(13, "class", "text-center text-white mt-3");
            // Rendered as text content, so the stored message appears as plain text rather than as
            // markup.
            builder.AddContent(14, MessageText);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
