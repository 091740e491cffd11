/*
 * Renders a footer bar as one fixed block of HTML: three icon links in a row, with the middle one
 * drawn larger inside a round, shadowed border. No parameter or state changes the output, so every
 * render produces the same markup.
 */
using System.Net.Http;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Components
{
    public class Footer : BaseComponent
    {
        /// <summary>
        /// The string keeps its embedded line breaks and spaces between the icon divs, and all
        /// three links point to "#".
        /// </summary>
        const string Markup =
            "<div class=\"footer fixed-bottom bg-light\"><div class=\"d-flex justify-content-evenly\">" +
            "<div class=\"p-1 align-self-center\"><a href=\"#\"><img src=\"img/multiple-users-silhouette.png\" width=\"20\"></a></div>\r\n        " +
            "<div class=\"p-1 \"><a href=\"#\" class=\"shadow rounded-circle border border-light d-block p-2\"><img src=\"img/check-list.png\" width=\"30\" class=\"position-relative top-10\"></a></div>\r\n        " +
            "<div class=\"p-1 align-self-center\"><a href=\"#\"><img src=\"img/language.png\" width=\"20\"></a></div>" +
            "</div></div>";

        [Inject] private Encrypto Encrypter { get; set; }
        [Inject] private Globals Global { get; set; }
        [Inject] private NavManager Nav { get; set; }
        [Inject] private Database Db { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }
        [Inject] private HttpClient HttpClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A single sequence number is enough because the whole footer is one static markup
            // frame.
            builder.AddMarkupContent(0, Markup);
        }
    }
}
