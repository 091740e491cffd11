/*
 * Shows a modal dialog asking the user to rate the app, with a row of five star images and three
 * buttons. Yes opens the store page, then sets Global.NeverShowReviewRequest and closes the modal.
 * Never sets the same flag and closes, and No only closes. Each handler closes through the
 * cascaded BlazoredModalInstance, so the component has to be shown through the Blazored modal
 * service for those calls to have an instance.
 */
using Blazored.Modal;

using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Microsoft.JSInterop;

using Newtonsoft.Json;

using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace KundaliSuperApp.Views.Components
{
    public class RateUs : BaseComponent
    {
        /// <summary>
        /// One star image, repeated five times in the markup built in BuildRenderTree.
        /// </summary>
        private const string StarImage = "<img src=\"/img/yellow-star.png\" width=\"35\" class=\"me-1\" alt=\"imge\">";

        [Inject] private Encrypto Encrypter { get; set; }
        [Inject] private Globals Global { get; set; }
        [Inject] private NavManager Nav { get; set; }
        [Inject] private Database Db { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }
        [Inject] private HttpClient HttpClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        /// <summary>
        /// Supplied by the Blazored modal host when this component is shown as a modal. All three
        /// button handlers call CloseAsync on it.
        /// </summary>
        [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;
        /// <summary>
        /// The store page is opened before the flag is set. If OpenAsync throws, the failure is
        /// logged and the choice is still recorded and the modal closed.
        /// </summary>
        private async Task YesClicked()
        {
            try
            {
                await Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=YOUR_APP_ID"));
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            Global.NeverShowReviewRequest = true;
            await BlazoredModal.CloseAsync();
        }
        /// <summary>
        /// Closes the dialog without touching Global.NeverShowReviewRequest, so that flag keeps its
        /// earlier value.
        /// </summary>
        private async Task NoClicked()
        {
            await BlazoredModal.CloseAsync();
        }
        /// <summary>
        /// Records the refusal the same way Yes records acceptance, but without opening any page.
        /// </summary>
        private async Task NeverClicked()
        {
            Global.NeverShowReviewRequest = true;
            await BlazoredModal.CloseAsync();
        }

        /// <summary>
        /// Text comes from Gen lookups with "rateus" keys and the shared yes/no/never keys. Each
        /// button is wired to one of the three handlers above.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container py-3");

            builder.OpenElement(2, "p");
            builder.AddAttribute(3, "class", "text-center");
            builder.AddContent(4, Gen("rateus", "weneedsupport"));
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n\r\n    ");

            builder.OpenElement(6, "h4");
            builder.AddAttribute(7, "class", "text-center");
            builder.AddContent(8, Gen("rateus", "reviewnow"));
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n    ");

            // Builds the five stars as one static markup string under a single sequence number,
            // since nothing in it changes between renders.
            builder.AddMarkupContent(10, "<div class=\"star-img text-center mb-2\">" + StarImage
                + "\r\n        " + StarImage
                + "\r\n        " + StarImage
                + "\r\n        " + StarImage
                + "\r\n        " + StarImage + "</div>\r\n    ");

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "review-opn-btn text-center mt-4");

            builder.OpenElement(13, "button");
            builder.AddAttribute(14, "type", "button");
            builder.AddAttribute(15, "class", "btn-review");
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, YesClicked));
            builder.AddMarkupContent(17, "<img src=\"/img/yes.png\" width=\"20\" class=\"me-1\" alt=\"imge\">");
            builder.AddContent(18, Gen("yes"));
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n        ");

            builder.OpenElement(20, "button");
            builder.AddAttribute(21, "type", "button");
            builder.AddAttribute(22, "class", "btn-review");
            builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NoClicked));
            builder.AddMarkupContent(24, "<img src=\"/img/no.png\" width=\"20\" class=\"me-1\" alt=\"imge\">");
            builder.AddContent(25, Gen("no"));
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n        ");

            builder.OpenElement(27, "button");
            builder.AddAttribute(28, "type", "button");
            builder.AddAttribute(29, "class", "btn-review");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NeverClicked));
            builder.AddMarkupContent(31, "<img src=\"/img/never.png\" width=\"20\" class=\"me-1\" alt=\"imge\">");
            builder.AddContent(32, Gen("never"));
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
