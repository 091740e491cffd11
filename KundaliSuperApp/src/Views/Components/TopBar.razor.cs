/*
 * Renders the app header: a home link, the localized title, a language link and a settings icon.
 * The settings icon toggles a sidebar menu. ShowSettings decides whether the overlay and sidebar
 * are rendered at all, and SidebarWidth goes into the sidebar's inline style. Each sidebar item
 * first calls ToggleSettings to close the menu. It then either navigates within the app through
 * NavigationManager or hands an external web address to the MAUI Launcher. Clicking the overlay
 * also calls ToggleSettings, which closes the menu.
 */
using System;
using System.Net.Http;

using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Components
{

    public class TopBar : BaseComponent
    {
        [Inject] private Encrypto Encrypter { get; set; }
        [Inject] private Globals Global { get; set; }
        [Inject] private NavManager Nav { get; set; }
        [Inject] private Database Db { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }
        [Inject] private HttpClient HttpClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        /// <summary>
        /// Read by BuildRenderTree; while false, neither the overlay nor the sidebar is emitted.
        /// </summary>
        public bool ShowSettings { get; set; } = false;
        /// <summary>
        /// Kept in step with ShowSettings by ToggleSettings: 300 when open, 0 when closed.
        /// </summary>
        public int SidebarWidth { get; set; } = 0;
        /// <summary>
        /// Navigates to the "/misc/nav" route.
        /// </summary>
        public void OpenNav()
        {
            Navigation.NavigateTo("/misc/nav");
        }
        /// <summary>
        /// Flips the menu state. Example: from closed, ShowSettings becomes true and SidebarWidth
        /// becomes 300. A second call sets them back to false and 0.
        /// </summary>
        public void ToggleSettings()
        {
            ShowSettings = !ShowSettings;
            if (ShowSettings)
            {
                SidebarWidth = 300;
            }
            else
            {
                SidebarWidth = 0;
            }
        }

        /// <summary>
        /// The sidebar items exist only while ShowSettings is true, so calling ToggleSettings here
        /// closes the menu before navigating home.
        /// </summary>
        public void LoadHome()
        {
            ToggleSettings();
            Navigation.NavigateTo("/");
        }

        public void LoadSettings()
        {
            ToggleSettings();
            Navigation.NavigateTo("/misc/settings");
        }

        /// <summary>
        /// Closes the menu first, then asks the platform launcher to open an external web page. The
        /// returned task is not awaited, and the empty catch discards anything thrown from the try
        /// block.
        /// </summary>
        public void LoadObralin()
        {
            try
            {
                ToggleSettings();
                Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Uri("https://www.vendor-site.example"));
            }
            catch { }
        }

        /// <summary>
        /// Same pattern as LoadObralin: close the menu, then launch the store listing without
        /// awaiting.
        /// </summary>
        public void LoadPlayStore()
        {
            try
            {
                ToggleSettings();
                Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID"));
            }
            catch { }
        }

        /// <summary>
        /// Same pattern as LoadObralin: close the menu, then launch the store page without
        /// awaiting.
        /// </summary>
        public void LoadRating()
        {
            try
            {
                ToggleSettings();
                Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=YOUR_APP_ID"));
            }
            catch { }
        }

        /// <summary>
        /// Same pattern as LoadObralin: close the menu, then launch the contact page without
        /// awaiting.
        /// </summary>
        public void LoadFeedback()
        {
            try
            {
                ToggleSettings();
                Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Uri("https://www.vendor-site.example/contact"));
            }
            catch { }
        }

        /// <summary>
        /// The header part always renders with sequence numbers 0–15. The settings icon's onclick
        /// is bound to ToggleSettings, which opens the sidebar.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "header shadow-sm py-1");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "d-flex justify-content-around");
            // The home and language links are plain anchors in static markup, so they navigate by
            // href rather than through a handler.
            builder.AddMarkupContent(4, "<div class=\"p-2 align-self-center\"><a href=\"#\"><img src=\"img/home.png\" width=\"30\"></a></div>\r\n        ");

            builder.OpenElement(5, "h4");
            builder.AddAttribute(6, "class", "p-2 align-self-center mb-0 fw-bold main-title");
            builder.AddContent(7, Gen("appTitle"));
            builder.CloseElement();
            builder.AddMarkupContent(8, "\r\n        ");

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "p-2 align-self-center");
            builder.AddMarkupContent(11, "<a href=\"/misc/languages\" class=\"lang-con\"><img src=\"img/language.png\" width=\"30\"></a>\r\n            ");
            builder.OpenElement(12, "img");
            builder.AddAttribute(13, "src", "img/settings.png");
            builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleSettings));
            builder.AddAttribute(15, "width", "30");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // Numbers 16–52 belong only to this conditional block, so opening or closing the menu
            // adds or removes it as one region without disturbing the header.
            if (ShowSettings)
            {
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "overlay bg-effect");
                builder.AddAttribute(18, "id", "overlayId");
                // The full-screen overlay sits behind the sidebar; clicking it calls
                // ToggleSettings, which closes the menu.
                builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleSettings));
                builder.CloseElement();

                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "sidenav");
                // The width is written only while this block renders, which is when ShowSettings
                // is true, so the emitted style is width:300px.
                builder.AddAttribute(22, "style", "width:" + SidebarWidth + "px");
                builder.AddMarkupContent(23, "<div><span><img src=\"img/Kundli--Side-Bar-page.jpg\" class=\"w-100 mb-2\"></span></div>\r\n        ");

                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "sideLink");
                builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadHome));
                // Each item's label is fixed English markup, unlike the header title, which comes
                // from Gen.
                builder.AddMarkupContent(27, "<img src=\"img/home.png\" width=\"17\">Home");
                builder.CloseElement();
                builder.AddMarkupContent(28, "\r\n        ");

                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "sideLink");
                builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadSettings));
                builder.AddMarkupContent(32, "<img src=\"img/settings.png\" width=\"17\">Settings");
                builder.CloseElement();
                builder.AddMarkupContent(33, "\r\n        ");

                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "sideLink");
                builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadObralin));
                builder.AddMarkupContent(37, "<img src=\"img/web.png\" width=\"17\">Obralin Website");
                builder.CloseElement();
                builder.AddMarkupContent(38, "\r\n        ");

                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "class", "sideLink");
                builder.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadPlayStore));
                builder.AddMarkupContent(42, "<img src=\"img/application.png\" width=\"17\">Other Apps");
                builder.CloseElement();
                builder.AddMarkupContent(43, "\r\n        ");

                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "sideLink");
                builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadRating));
                builder.AddMarkupContent(47, "<img src=\"img/rating.png\" width=\"17\">Rate Us");
                builder.CloseElement();
                builder.AddMarkupContent(48, "\r\n        ");

                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "sideLink");
                builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadFeedback));
                builder.AddMarkupContent(52, "<img src=\"img/feedback.png\" width=\"17\">Send Feedback");
                builder.CloseElement();

                builder.CloseElement();
            }
        }
    }
}
