/*
 * Renders a title bar for the current topic with an "all topics" button and previous/next arrows
 * that step through the ordered entries of Nav.TopicKeyList. Each entry's Key is compared with the
 * Topic parameter, and its Value is the route passed to NavigationManager. OnParametersSet works
 * out which arrows to show from the matched position, and BuildRenderTree reads those flags.
 * GoPrev and GoNext show an interstitial ad before they move to the neighbouring entry's route.
 * The Section parameter also writes into the shared NavManager, so other code reading Nav.Section
 * sees the section this bar was last given.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Microsoft.JSInterop;

using Newtonsoft.Json;

using System.Linq;
using System.Net.Http;

namespace KundaliSuperApp.Views.Components
{
    public class NavBar : BaseComponent
    {
        [Inject] private Encrypto Encrypter { get; set; }
        [Inject] private Globals Global { get; set; }
        [Inject] private NavManager Nav { get; set; }
        [Inject] private Database Db { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }
        [Inject] private HttpClient HttpClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        /// <summary>
        /// Must equal one of the keys in Nav.TopicKeyList exactly, because the comparisons use
        /// plain string equality; otherwise the arrows do nothing.
        /// </summary>
        [Parameter] public string Topic { get; set; } = "";
        private NavManager.Sections _section = NavManager.Sections.Horoscope;
        /// <summary>
        /// The setter copies the value into Nav.Section. The shared NavManager changes only when
        /// this parameter is set, not from the field's Horoscope default.
        /// </summary>
        [Parameter]
        public NavManager.Sections Section
        {
            get => _section;
            set
            {
                _section = value;
                Nav.Section = _section;
            }
        }

        /// <summary>
        /// Both flags start true, so both arrows show until a matching key is found. If Topic is
        /// absent from the list, the flags keep whatever values they last had.
        /// </summary>
        public bool ShowPrev { get; set; } = true;
        public bool ShowNext { get; set; } = true;
        /// <summary>
        /// Sets the arrow flags from the position of Topic among N entries. Example: with 4 entries
        /// and Topic at index 0, ShowPrev is false and ShowNext is true. At index 3, ShowPrev is
        /// true and ShowNext is false. With a single entry, both are false.
        /// </summary>
        protected override void OnParametersSet()
        {
            // The loop does not stop at a match, so if a key is repeated, the last occurrence
            // decides the flags.
            for (int i = 0; i < Nav.TopicKeyList.Count; i++)
            {
                if (Nav.TopicKeyList.ElementAt(i).Key == Topic)
                {
                    if (i > 0)
                    {
                        ShowPrev = true;
                    }
                    else
                    {
                        ShowPrev = false;
                    }

                    if (i < Nav.TopicKeyList.Count - 1)
                    {
                        ShowNext = true;
                    }
                    else
                    {
                        ShowNext = false;
                    }
                }
            }
        }
        /// <summary>
        /// The ad is requested on every click, before the position check, even when there is no
        /// earlier topic. On a match at index i &gt; 0, it navigates to the Value of entry i - 1.
        /// The flag change only matters if this component renders again.
        /// </summary>
        public void GoPrev()
        {
            Global.Ads.ShowInterstitialAd();
            for (int i = 0; i < Nav.TopicKeyList.Count; i++)
            {
                var ele = Nav.TopicKeyList.ElementAt(i);
                if (ele.Key == Topic)
                {
                    if (i > 0)
                    {
                        Navigation.NavigateTo(Nav.TopicKeyList.ElementAt(i - 1).Value);
                        ShowPrev = true;

                    }
                    else
                    {
                        ShowPrev = false;

                    }
                }
            }
        }

        /// <summary>
        /// Example: with Topic at index 1 of 4 entries, it navigates to the Value of entry 2. At
        /// the last index, it only clears ShowNext. As in GoPrev, the ad is requested first.
        /// </summary>
        public void GoNext()
        {
            Global.Ads.ShowInterstitialAd();
            for (int i = 0; i < Nav.TopicKeyList.Count; i++)
            {
                var ele = Nav.TopicKeyList.ElementAt(i);
                if (ele.Key == Topic)
                {
                    if (i < Nav.TopicKeyList.Count - 1)
                    {
                        var tobj = Nav.TopicKeyList.ElementAt(i + 1);
                        Navigation.NavigateTo(tobj.Value);
                        ShowNext = true;
                    }
                    else
                    {
                        ShowNext = false;
                    }
                    // Stops after the first match, so with a repeated key, the earliest occurrence
                    // is the one used.
                    return;
                }
            }
        }

        /// <summary>
        /// Bound to the "all topics" button; it opens the topic list page.
        /// </summary>
        public void GoNav()
        {
            Navigation.NavigateTo("misc/navigator");
        }

        /// <summary>
        /// Sequence numbers are fixed per source position. Each arrow block keeps its own numbers
        /// (14–18 and 19–23), so the diff can tell which arrow was added or removed when ShowPrev
        /// or ShowNext changes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "dropdown-center con-detail-main-title d-flex align-items-center justify-content-between py-2");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "mx-2 con-detail-sec-title");
            builder.AddContent(4, Topics(Topic));
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n\r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "pe-1 con-detail-sec-buttons");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "btn btn-primary text-white change-per mt-0 me-2 px-3");
            builder.AddAttribute(10, "type", "button");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoNav));
            // Button text comes from Gen("allTopics"); the arrow icon after it is static markup.
            builder.AddContent(12, Gen("allTopics"));
            builder.AddMarkupContent(13, " <img src=\"img/arrow-down.png\" style=\"width:11px\">");
            builder.CloseElement();

            if (ShowPrev)
            {
                builder.OpenElement(14, "img");
                builder.AddAttribute(15, "src", "img/previous.png");
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoPrev));
                builder.AddAttribute(17, "class", "btn border-0 p-1");
                builder.AddAttribute(18, "width", "35");
                builder.CloseElement();
            }

            if (ShowNext)
            {
                builder.OpenElement(19, "img");
                builder.AddAttribute(20, "src", "img/forwardd.png");
                builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoNext));
                builder.AddAttribute(22, "class", "btn border-0 p-1");
                builder.AddAttribute(23, "width", "35");
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
