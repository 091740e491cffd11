/*
 * Shows every interface language listed in the language JSON as a radio choice, then sends the
 * user on once one is picked. OnInitializedAsync loads the JSON, and BuildRenderTree draws nothing
 * until it arrives. Clicking a choice only sets Language, which re-renders the page with that
 * code's own title and button text. The proceed button calls ChoseLang, which either sets the
 * language and goes to the name page or sends the code to the download page in welcome mode.
 */
using System.Linq;
using System.Threading.Tasks;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;

namespace KundaliSuperApp.Views.Welcome
{
    /// <summary>
    /// The first page of the first run: the interface language. A pack already in app data is
    /// set at once; any other code goes to the download page.
    /// </summary>
    [Layout(typeof(Views.Layouts.EmptyLayout))]
    [Route("/welcome/index")]
    public class Index : BaseComponent
    {
        [Inject] private Globals Global { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        /// <summary>
        /// The language JSON, keyed by language code; each entry is read here for its "name",
        /// "changeLang" and "proceed" texts. It stays null until OnInitializedAsync finishes.
        /// </summary>
        private JObject data;
        /// <summary>
        /// The selected code. "en" is preselected, so its title and button text show before any
        /// click.
        /// </summary>
        public string Language { get; set; } = "en";

        protected override async Task OnInitializedAsync()
        {
            // Every code in the language JSON is offered, each under its own name.
            data = await Global.LoadLangJson();
        }

        public void ChoseLang()
        {
            if (Global.IsLangValid(Language))
            {
                Global.SetLang(Language);
                Navigation.NavigateTo("/welcome/name");
            }
            else
            {
                Navigation.NavigateTo("/misc/downloading?mode=welcome&lang=" + Language);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Blazor renders once before the await in OnInitializedAsync completes, so this first
            // render produces an empty page.
            if (data is null)
            {
                return;
            }
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "page");
            builder.AddAttribute(2, "class", "bg-1");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container login-area");
            builder.AddMarkupContent(5, "<img src=\"img/welcome.png\" width=\"120\" class=\"d-block mx-auto mt-4 mb-2\" alt>");
            builder.OpenElement(6, "h4");
            builder.AddAttribute(7, "class", "wel-title text-white text-center");
            // Texts come from the selected code's entry in the JSON rather than from a language
            // pack, so they change as the user picks. A missing entry or key gives null and an
            // empty heading.
            builder.AddContent(8, data[Language]?["changeLang"]?.ToString());
            builder.CloseElement();
            builder.OpenElement(9, "ul");
            builder.AddAttribute(10, "class", "wel-ul2");
            foreach (var lang in data.Properties().Select(p => p.Name))
            {
                builder.OpenElement(11, "li");
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "form-check lang-chk");
                // The whole row is clickable. A foreach gives each pass its own lang, so each
                // handler sets its own code, and the re-render moves the checked mark.
                builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { Language = lang; }));
                builder.OpenElement(15, "input");
                builder.AddAttribute(16, "class", "form-check-input");
                builder.AddAttribute(17, "type", "radio");
                builder.AddAttribute(18, "name", "langInte");
                builder.AddAttribute(19, "id", "inte_" + lang);
                builder.AddAttribute(20, "checked", Language == lang);
                builder.CloseElement();
                builder.OpenElement(21, "label");
                builder.AddAttribute(22, "class", "form-check-label text-white");
                builder.AddAttribute(23, "for", "inte_" + lang);
                // Falls back to the code itself when its entry has no "name".
                builder.AddContent(24, data[lang]?["name"]?.ToString() ?? lang);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenElement(25, "input");
            builder.AddAttribute(26, "type", "button");
            builder.AddAttribute(27, "id", "proceed");
            builder.AddAttribute(28, "class", "btn mt-3 text-white next-btn w-100");
            builder.AddAttribute(29, "value", data[Language]?["proceed"]?.ToString());
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ChoseLang));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
