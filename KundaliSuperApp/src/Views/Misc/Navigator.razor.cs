/*
 * Lists topic groups taken from Nav.CurrentTopics as headings, each followed by a list of
 * clickable topic names. Clicking a topic first calls Global.Ads.ShowInterstitialAd and then
 * navigates to that topic's URL. Group keys and topic names both pass through Topics before
 * display, and the URL values are used as they are.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace KundaliSuperApp.Views.Misc
{
    [Route("/misc/navigator")]
    public class Navigator : BaseComponent
    {
        [Inject] private Classes.Encrypto Encrypter { get; set; }
        [Inject] private Classes.Globals Global { get; set; }
        [Inject] private Models.NavManager Nav { get; set; }
        [Inject] private Models.Database Db { get; set; }
        [Inject] private Microsoft.JSInterop.IJSRuntime JSRunTime { get; set; }
        [Inject] private System.Net.Http.HttpClient HttpClient { get; set; }

        [Inject] private NavigationManager Navigation { get; set; }


        /// <summary>
        /// Shared by every topic entry; the ad call comes first, so it is made before the page
        /// changes.
        /// </summary>
        public void ClickUrl(string url)
        {
            Global.Ads.ShowInterstitialAd();
            Navigation.NavigateTo(url);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "con-detail-container mx-0");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "id", "catModal");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "modal-content ");
            builder.AddMarkupContent(6, "<div class=\"cat-modal-top border-0 px-2 pt-2 pb-0 text-center\"><div class=\"cat-modal-title\"><img src=\"img/esoteric.png\" width=\"18\" alt> Click to View Topic <img src=\"img/esoteric.png\" width=\"18\" alt></div></div>");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "modal-body pt-0 px-2 pt-1 pb-5");
            builder.AddAttribute(9, "id", "cat-body");
            // CurrentTopics maps a group name to a dictionary of topic name to URL, and both
            // levels are walked in the dictionaries' enumeration order.
            foreach (KeyValuePair<string, Dictionary<string, string>> group in Nav.CurrentTopics)
            {
                builder.OpenElement(10, "div");
                // The group key is shown through Topics, not as the raw key.
                builder.AddContent(11, Topics(group.Key));
                builder.CloseElement();

                builder.OpenElement(12, "ul");
                foreach (KeyValuePair<string, string> topic in group.Value)
                {
                    // These per-iteration locals are what the click lambda captures, so each item
                    // navigates to its own URL.
                    string url = topic.Value;
                    string name = topic.Key;
                    builder.OpenElement(13, "li");
                    // Navigation comes from the li's onclick handler; the anchor's href of "#"
                    // only makes the entry look like a link.
                    builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClickUrl(url)));
                    builder.OpenElement(15, "a");
                    builder.AddAttribute(16, "href", "#");
                    builder.AddContent(17, Topics(name));
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            // Placed once after all groups, inside the modal body.
            builder.AddMarkupContent(18, "<div id=\"scroll-up\" class=\"justify-content-end\"><img src=\"img/d-arrow.png\" width=\"25\" alt></div>");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
