/*
 * Shows a loading screen while a language file is fetched and saved, then moves on to the next
 * page. After the first render it reads the localized wait message from the language JSON and
 * re-renders so the message appears. It then calls DownloadLang, which checks that the target path
 * stays inside app data, asks API.GetLanguage for the file and writes it as "<code>.sql". On
 * success it records the language and navigates by Mode. On a server refusal or any exception it
 * puts the text into Global.Data and opens the message page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using System.Threading.Tasks;
using System;
using Microsoft.Maui.Storage;
using System.IO;
using SQLite;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Web;
using KundaliSuperApp.Views.Layouts;

namespace KundaliSuperApp.Views.Misc
{
	[Layout(typeof(EmptyLayout))]
	[Route("/misc/downloading")]
	public class Downloading : BaseComponent
	{
		[Inject] private Encrypto Encrypter { get; set; }
		[Inject] private Globals Global { get; set; }
		[Inject] private NavManager Nav { get; set; }
		[Inject] private Database Db { get; set; }
		[Inject] private IJSRuntime JSRunTime { get; set; }
		[Inject] private HttpClient HttpClient { get; set; }
		[Inject] private NavigationManager Navigation { get; set; }

		[Parameter, SupplyParameterFromQuery]
		public string Mode { get; set; }
		[Parameter, SupplyParameterFromQuery]
		public string Lang { get; set; }
		public string LanguageMsg { get; set; }
		protected override async Task OnAfterRenderAsync(bool firstrender)
		{
			if (firstrender)
			{
				// A code that the language JSON does not know shows no message; the server decides.
				var json = await Global.LoadLangJson();
				// Lang is null when the query string lacks it, and "" is then used as the key;
				// either missing level of the JSON yields a null message rather than an exception.
				LanguageMsg = json[Lang ?? ""]?["downloadmsg"]?.ToString();
				this.StateHasChanged();
				// DownloadLang runs on the component's dispatcher, so it may navigate. Its own
				// try/catch turns every failure into a move to the message page.
				await InvokeAsync(() => DownloadLang(Lang));
			}
		}
		private async Task DownloadLang(string langCode)
		{
			try
			{
				// The trim-then-append leaves exactly one trailing separator, so the prefix check
				// below matches only paths inside the folder, not a sibling folder whose name
				// merely starts with the same text.
				string baseDir = Path.TrimEndingDirectorySeparator(Path.GetFullPath(FileSystem.Current.AppDataDirectory)) + Path.DirectorySeparatorChar;
				// Example: with baseDir "/data/app/" and code "en" this is "/data/app/en.sql". A
				// code such as "../x" resolves outside baseDir and fails the check, and the catch
				// below shows that as a message.
				string langPath = Path.GetFullPath(Path.Combine(baseDir, langCode + ".sql"));
				if (!langPath.StartsWith(baseDir, StringComparison.Ordinal))
					throw new ArgumentException("Invalid language code.", nameof(langCode));
				JObject jsonRslt = await API.GetLanguage(langCode);
				// A missing "result" key or a non-boolean value throws here and ends in the catch
				// branch.
				if ((bool)jsonRslt["result"])
				{
					// The payload becomes raw bytes, and WriteAllBytes replaces any earlier file
					// for the same code.
					byte[] langData = jsonRslt["data"].ToObject<byte[]>();
					File.WriteAllBytes(langPath, langData);
					// This runs only after the write succeeds, so a failed write leaves the
					// current language setting untouched.
					this.Global.SetLang(Lang);
					// Only the exact value "welcome" continues onboarding; null or any other Mode
					// goes to the home page.
					if (Mode == "welcome")
						Navigation.NavigateTo("/welcome/name", false, false);
					else
						Navigation.NavigateTo("/", false, false);
					await base.OnParametersSetAsync();
				}
				else
				{
					this.Global.Data = new();
					// The message page reads its text from this fresh Global.Data entry.
					this.Global.Data["message"] = jsonRslt["error"];
					Navigation.NavigateTo("/misc/message");
				}
			}
			catch (Exception ex)
			{
				this.Global.Data = new();
				this.Global.Data["message"] = ex.Message;
				Navigation.NavigateTo("/misc/message");
			}
		}

		/// <summary>
		/// Draws the logo, a spinner and a heading bound to LanguageMsg, which is null until the
		/// language JSON has been read.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "page");
			builder.AddAttribute(2, "class", "bg-1");
			builder.AddAttribute(3, "b-laiulbeym3");
			builder.OpenElement(4, "div");
			builder.AddAttribute(5, "class", "page-content mx-3 bg-1");
			builder.AddAttribute(6, "b-laiulbeym3");
			builder.OpenElement(7, "div");
			builder.AddAttribute(8, "class", "container");
			builder.AddAttribute(9, "b-laiulbeym3");
			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "class", "row");
			builder.AddAttribute(12, "b-laiulbeym3");
			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", "login-area align-items-center");
			builder.AddAttribute(15, "b-laiulbeym3");
			builder.AddMarkupContent(16, "<img src=\"img/welcome.png\" width=\"120\" class=\"d-block mx-auto mt-4 mb-2\" alt b-laiulbeym3>\r\n                    <div class=\"custom-loader\" b-laiulbeym3></div>\r\n                    ");
			builder.OpenElement(17, "h4");
			builder.AddAttribute(18, "class", "text-center text-white mt-3");
			builder.AddAttribute(19, "b-laiulbeym3");
			builder.AddContent(20, LanguageMsg);
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
