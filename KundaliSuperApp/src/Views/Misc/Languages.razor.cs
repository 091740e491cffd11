/*
 * Shows a language picker page: a fixed list of language codes is drawn as radio options, and
 * clicking one assigns the Language property. That assignment looks up the "proceed", "changeLang"
 * and, for codes other than "en" and "hi", "partialLang" strings in the JSON loaded through
 * Global, then asks for a re-render. On start the JSON is loaded, TestNull runs and the current
 * language comes from Global.GetLang; any exception in that sequence sends the user to
 * /welcome/index. The Proceed button either stores the chosen language and goes to the root page,
 * or opens the downloading page with the code as a query value.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace KundaliSuperApp.Views.Misc
{
    [Route("/misc/languages")]
    public class Languages:BaseComponent
    {
        [Inject] private Classes.Encrypto Encrypter { get; set; }
        [Inject] private Classes.Globals Global { get; set; }
        [Inject] private Models.NavManager Nav { get; set; }
        [Inject] private Models.Database Db { get; set; }
        [Inject] private Microsoft.JSInterop.IJSRuntime JSRunTime { get; set; }
        [Inject] private System.Net.Http.HttpClient HttpClient { get; set; }

        [Inject] private NavigationManager Navigation { get; set; }
        /// <summary>
        /// Language JSON keyed by code, for example data["ta"]["proceed"]; it must be loaded before
        /// Language is assigned, because the setter indexes it.
        /// </summary>
        private Newtonsoft.Json.Linq.JObject data;
        private string _language;
        /// <summary>
        /// Assigning a code refreshes every label and re-renders. For example, clicking "ta" sets
        /// Proceed and ChangeLang from data["ta"], and sets LangInfo from
        /// data["ta"]["partialLang"], while "en" leaves LangInfo empty.
        /// </summary>
        public string Language
        {
            get { return _language; }
            set
            {
                _language = value;

                UpdateText();
                
                if (_language != "en" && _language != "hi")
                {
                    LangInfo = data[_language]["partialLang"].ToString();
                }
                else
                {
                    LangInfo = "";
                }
                StateHasChanged();

            }
        }

        /// <summary>
        /// Starts empty, so the info line renders blank until a language is set.
        /// </summary>
        public string LangInfo { get; set; } = "";
        public string ChangeLang { get; set; }
        public string Proceed { get; set; }

        /// <summary>
        /// Array order is the on-screen order, and each code is used directly as a key into data.
        /// </summary>
        private static readonly (string Code, string Label)[] LanguageOptions =
        {
            ("en", "English"),
            ("hi", "हिंदी"),
            ("as", "অসমীয়া"),
            ("bn", "বাংলা"),
            ("gu", "ગુજરાતી"),
            ("kn", "ಕನ್ನಡ"),
            ("ml", "മലയാളം"),
            ("mr", "मराठी"),
            ("ne", "नेपाली"),
            ("or", "ଓଡ଼ିଆ"),
            ("si", "සිංහල"),
            ("ta", "தமிழ்"),
            ("te", "తెలుగు"),
            ("ru", "Русский"),
        };

        /// <summary>
        /// Reads the strings for the current _language; every code here needs "proceed" and
        /// "changeLang" entries, and codes other than "en" and "hi" also need "partialLang".
        /// </summary>
        private void UpdateText()
        {
            Proceed = data[_language]["proceed"].ToString();
            ChangeLang = data[_language]["changeLang"].ToString();
            

            if (_language != "en" && _language != "hi")
            {
                LangInfo = data[_language]["partialLang"].ToString();
            }
            else
            {
                LangInfo = "";
            }
        }
        protected override async Task OnInitializedAsync()
        {

            // Loaded before TestNull and the Language assignment, since the setter reads data
            // right away.
            data = await Global.LoadLangJson();
            try
            {
                TestNull();
                // Goes through the property rather than the field, so the labels and LangInfo are
                // filled for the stored language.
                Language = Global.GetLang();
                

                //languages json
                data = await Global.LoadLangJson();
                
                
                Proceed = data[_language]["proceed"].ToString();
                
                
            }
            catch
            {
                // Reached when any step above throws, for example a missing language entry or a
                // failure inside TestNull or GetLang.
                Navigation.NavigateTo("/welcome/index",false,false);
            }
        }
        /// <summary>
        /// Global.IsLangValid decides the route: a valid code is saved with SetLang before the app
        /// returns to "/", otherwise nothing is saved here.
        /// </summary>
        public void  ChoseLang()
        {

            if (Global.IsLangValid(_language))
            {
                Global.SetLang(_language);
                Navigation.NavigateTo("/",false,false);
            }
            else
            {
                // For example, "ml" becomes "/misc/downloading?lang=ml".
                Navigation.NavigateTo("/misc/downloading?lang=" + _language, false, false);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "con-detail-container mx-0");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container");

            builder.OpenElement(4, "h3");
            builder.AddAttribute(5, "class", "text-center mt-3 mb-4");
            builder.AddContent(6, ChangeLang);
            builder.CloseElement();

            builder.OpenElement(7, "ul");
            builder.AddAttribute(8, "class", "wel-ul2 card-columns");
            builder.AddAttribute(9, "style", "column-count: 2;");
            // Each option renders through the same helper, so one radio group holds all 14
            // entries.
            foreach (var option in LanguageOptions)
            {
                RenderLanguageOption(builder, option.Code, option.Label);
            }
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "text-center mt-3");
            builder.AddContent(12, LangInfo);
            builder.CloseElement();

            builder.OpenElement(13, "input");
            builder.AddAttribute(14, "type", "button");
            builder.AddAttribute(15, "value", Proceed);
            builder.AddAttribute(16, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
            // The button's text is Proceed, and clicking it runs ChoseLang with whichever language
            // was last clicked.
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ChoseLang()));
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The click handler sits on the wrapping div, so clicking the label or the surrounding
        /// area also selects the language. The shared name "langInte" groups the radios, and
        /// "checked" is recomputed on each render from Language.
        /// </summary>
        private void RenderLanguageOption(RenderTreeBuilder builder, string code, string label)
        {
            builder.OpenElement(0, "li");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "form-check lang-chk");
            // The lambda captures this call's code parameter, so each option sets its own code.
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { Language = code; }));

            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "class", "form-check-input");
            builder.AddAttribute(6, "type", "radio");
            builder.AddAttribute(7, "name", "langInte");
            // The id and the label's "for" share the "inte_" prefix plus code, which ties each
            // label to its radio.
            builder.AddAttribute(8, "id", "inte_" + code);
            builder.AddAttribute(9, "checked", Language == code);
            builder.CloseElement();

            builder.OpenElement(10, "label");
            builder.AddAttribute(11, "class", "form-check-label");
            builder.AddAttribute(12, "for", "inte_" + code);
            builder.AddContent(13, label);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
