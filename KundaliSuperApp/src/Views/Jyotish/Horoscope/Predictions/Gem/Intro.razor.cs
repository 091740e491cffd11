/*
 * Serves the /gemstones/intro page. When parameters are set, it runs TestNull and then reads the
 * introduction text through Val. The render tree draws a nav bar, a heading, that text and a list
 * of links to five gemstone topic pages. Any exception during setup sends the user to
 * /welcome/index instead. Introduction stays null until Calculate succeeds, and rendering checks
 * it to decide whether to draw anything past the nav bar.
 */
using System.Net.Http;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Predictions.Gem
{
    [Microsoft.AspNetCore.Components.Route("/gemstones/intro")]
    public class Intro : BaseComponent 
    {
		/// <summary>
		/// Each entry pairs a link target with the key whose text, looked up through Val, becomes
		/// the link label, and the list renders in this order.
		/// </summary>
		private static readonly (string Href, string Key)[] Links =
		{
			("/gemstones/luck", "Luck"),
			("/gemstones/health", "Body"),
			("/gemstones/mind", "Mind"),
			("/gemstones/family", "Family"),
			("/gemstones/income", "Income")
		};

		[Inject]
		private Encrypto Encrypter { get; set; }

		[Inject]
		private Globals Global { get; set; }

		[Inject]
		private NavManager Nav { get; set; }

		[Inject]
		private Database Db { get; set; }

		[Inject]
		private IJSRuntime JSRunTime { get; set; }

		[Inject]
		private HttpClient HttpClient { get; set; }

		[Inject]
		private NavigationManager Navigation { get; set; }

		public string Introduction { get; set; }

        protected override void OnParametersSet()
        {
            try
            {
                TestNull();
                Calculate();
            }
            catch
            {
                // This catches every exception from TestNull or Calculate, so a throwing TestNull
                // skips Calculate entirely. The navigation happens without a full page reload.
                Navigation.NavigateTo("/welcome/index", forceLoad: false, replace: false);
            }
        }

        private void Calculate()
        {
			Introduction = Val(Langs.Preds.AstroTopic.Gemstone, "Gen", "Introduction");
        }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<NavBar>(0);
			builder.AddComponentParameter(1, "Section", NavManager.Sections.Gemstones);
			builder.AddComponentParameter(2, "Topic", "gemPreds.intro");
			builder.CloseComponent();
			// Navigation away may be pending, so only the nav bar is drawn until the text is read.
			if (Introduction == null)
				return;
			builder.AddMarkupContent(3, "\r\n\r\n");

			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "con-detail-container con-text mt-3");

			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "pre-item-title d-flex align-items-center");
			builder.AddContent(8, Val(Langs.Preds.AstroTopic.Gemstone, "Gen", "GemHead"));
			builder.CloseElement();
			builder.AddMarkupContent(9, "\r\n    ");

			builder.OpenElement(10, "p");
			// Newlines become <br /> and the text is emitted as raw markup, so any HTML in the
			// translated introduction is rendered as-is.
			builder.AddContent(11, (MarkupString)Introduction.Replace("\n", "<br />"));
			builder.CloseElement();
			builder.AddMarkupContent(12, "\r\n    ");

			builder.OpenElement(13, "p");
			builder.OpenElement(14, "ul");
			// Sequence numbers 15 to 19 repeat on each iteration, which Blazor accepts inside a
			// loop body. The whitespace separator goes only before the second and later items.
			for (int i = 0; i < Links.Length; i++)
			{
				if (i > 0)
				{
					builder.AddMarkupContent(15, "\r\n            ");
				}
				builder.OpenElement(16, "li");
				builder.OpenElement(17, "a");
				builder.AddAttribute(18, "href", Links[i].Href);
				builder.AddContent(19, Val(Langs.Preds.AstroTopic.Gemstone, "Gen", Links[i].Key));
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();

			builder.CloseElement();
		}
    }
}
