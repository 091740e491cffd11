/*
 * Drives the app's first run against a language server started inside the test. One test goes
 * through the welcome pages: language choice, pack download, name, birth date and place, ending
 * with a saved person and a computed chart. The others cover a refused language code, and the
 * place page's checks on an unknown city, a city left under another country, and its custom-place
 * form. Each test builds an AppTest pointed at that server, so pack downloads go over real HTTP.
 */
using Bunit;
using KundaliSuperApp.Views.Misc;
using KundaliSuperApp.Views.Welcome;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace KundaliSuperApp.Tests.App
{
    /// <summary>
    /// xUnit makes a new instance of this class for each test and runs InitializeAsync before it
    /// and DisposeAsync after it, so every test gets its own server and port.
    /// </summary>
    public class FirstRunTests : IAsyncLifetime
    {
        // A language server on a free port, answering as the language server does: a pack for "en",
        // a refusal for any other code.
        private WebApplication server;
        private string serverUrl;

        private static readonly (string, string, string, string)[] Rows =
        {
            ("cnvt", "General", "hi", "Namaste"),
            ("cnvt", "General", "proceed", "Proceed"),
            ("cnvt", "errors", "invalidPlace", "Unknown place"),
        };

        public async Task InitializeAsync()
        {
            // The pack is written with AppTest.WritePackFile into a temporary file only to get its
            // bytes; the file is removed once they are read, and the server serves those bytes.
            string packFile = Path.Combine(Path.GetTempPath(), "kd-pack-" + Guid.NewGuid().ToString("N") + ".sql");
            AppTest.WritePackFile(packFile, Rows);
            byte[] pack = await File.ReadAllBytesAsync(packFile);
            File.Delete(packFile);

            var builder = WebApplication.CreateSlimBuilder();
            // Port 0 lets the operating system pick a free port, so the real address can only be
            // read from IServerAddressesFeature after StartAsync.
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            server = builder.Build();
            // The reply carries result and either data, the pack's bytes in Base64, or error; that
            // error text is what DownloadOfRefusedCodeShowsServerError expects on the message
            // page.
            server.MapGet("/api/language/{code}", (string code) => code == "en"
                ? Results.Json(new { result = true, data = Convert.ToBase64String(pack) })
                : Results.Json(new { result = false, error = "No language pack for " + code }));
            await server.StartAsync();
            // The first bound address becomes the server URL handed to each AppTest.
            serverUrl = server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        }

        public async Task DisposeAsync()
        {
            await server.DisposeAsync();
        }

        [Fact]
        public void FirstRunFromWelcomeToSavedPersonWithChart()
        {
            using var ctx = new AppTest(serverUrl);
            // With no language set and no person saved, the start page is the welcome index.
            Assert.Equal("/welcome/index", Program.StartUrl(ctx.Global));

            // The language: no pack yet, so it is downloaded, then set.
            ctx.Render<Views.Welcome.Index>().Find("#proceed").Click();
            Assert.Equal("/misc/downloading?mode=welcome&lang=en", ctx.Location);
            // The download runs asynchronously, so WaitForAssertion re-checks after each render
            // until the app reaches the name page or the wait times out.
            ctx.Render<Downloading>().WaitForAssertion(() => Assert.Equal("/welcome/name", ctx.Location));
            // Gen reads the downloaded pack: this is the General/hi row of Rows.
            Assert.Equal("Namaste", ctx.Global.Preds.Gen("General", "hi"));

            var name = ctx.Render<Name>();
            name.Find("#personName").Change("Asha");
            name.Find("#genFemale").Change("on");
            name.Find("#proceed").Click();
            Assert.Equal("/welcome/birthdate", ctx.Location);

            // A culture whose AM/PM designators are not "AM"/"PM" keeps the afternoon.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // The culture is switched only while the birth-date page is rendered and submitted;
            // the date and time strings stay in day-month-year form with English AM/PM.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("ko-KR");
            var birth = ctx.Render<BirthDate>();
            birth.Find("#dtBirthDate").Change("15-08-1990");
            birth.Find("#dtBirthTime").Change("02:30:00 PM");
            birth.Find("input[value=Proceed]").Click();
            System.Globalization.CultureInfo.CurrentCulture = culture;
            Assert.Equal("/welcome/place", ctx.Location);

            var place = ctx.Render<Place>();
            place.Find("#country-select").Input("Ind");
            // Find returns the first li, the first suggestion for the typed text.
            place.Find("li").Click();
            place.Find("#city-select").Input("Del");
            place.Find("li").Click();
            place.Find("input[value=Proceed]").Click();
            Assert.Equal("/", ctx.Location);

            var person = Assert.Single(ctx.Db.PersonsMgr.GetAll());
            Assert.Equal(("Asha", Models.PersonsManager.Gender.Woman, new DateTime(1990, 8, 15, 14, 30, 0), 5.5m),
                (person.Name, person.Gender, person.DateOfBirth, person.GmtDiff));
            // The chart's place is Delhi, kept as 28.61 N 77.21 E: 28° 36.6', not 28° 61'.
            var birthData = ctx.Global.AstroPerson.Person.BirthData;
            // Minutes are the decimal part times 60: 0.61 x 60 = 36.6 and 0.21 x 60 = 12.6;
            // rounding to one place absorbs floating-point error.
            Assert.Equal((28, 36.6, 77, 12.6), (birthData.LatDeg, Math.Round(birthData.LatMT, 1), birthData.LongDeg, Math.Round(birthData.LongMT, 1)));
            Assert.NotNull(ctx.Global.AstroPerson.BaseAstro);

            Assert.Equal("/", Program.StartUrl(ctx.Global));
            // Views.Index is rendered inside Blazored's CascadingBlazoredModal so the modal
            // service it cascades is available to it.
            var home = ctx.Render<Blazored.Modal.CascadingBlazoredModal>(p => p.AddChildContent<Views.Index>());
            Assert.Contains("Asha", home.Markup);
        }

        [Fact]
        public void DownloadOfRefusedCodeShowsServerError()
        {
            using var ctx = new AppTest(serverUrl);
            // Navigating straight to the download page skips the welcome index; the server refuses
            // any code but en.
            ctx.NavigateTo("/misc/downloading?mode=welcome&lang=xx");
            ctx.Render<Downloading>().WaitForAssertion(() => Assert.Equal("/misc/message", ctx.Location));
            Assert.Contains("No language pack for xx", ctx.Render<Message>().Markup);
            // A refused download leaves no pack file in the app data folder.
            Assert.False(File.Exists(Path.Combine(ctx.AppData, "xx.sql")));
        }

        [Fact]
        public void PlaceRejectsUnknownCityAndSavesACustomPlaceOnItsSides()
        {
            using var ctx = new AppTest(serverUrl);
            // The pack, the language and the WelcomeData entries are set directly, so Place can be
            // rendered on its own without the name and birth-date pages.
            ctx.WritePack("en", Rows);
            ctx.Global.SetLang("en");
            ctx.Global.WelcomeData["personName"] = "Asha";
            ctx.Global.WelcomeData["gender"] = "False";
            ctx.Global.WelcomeData["dateOfBirth"] = "19900815023000PM";

            var place = ctx.Render<Place>();
            place.Find("#country-select").Input("India");
            place.Find("li").Click();
            place.Find("#city-select").Input("Atlantis");
            // The message comes from the errors/invalidPlace row of Rows.
            Assert.Equal("Unknown place", place.Find(".err-msg").TextContent);
            place.Find("input[value=Proceed]").Click();
            // A city picked in India does not stay for Nepal.
            place.Find("#city-select").Input("Del");
            place.Find("li").Click();
            place.Find("#country-select").Input("Nep");
            place.Find("li").Click();
            place.Find("input[value=Proceed]").Click();
            // Neither the unknown city nor Delhi left under Nepal saves a person.
            Assert.Empty(ctx.Db.PersonsMgr.GetAll());

            place.Find(".advance-birth").Click();
            AppTest.EnterTaiohae(place);
            // Index 1 is the latitude minutes box that EnterTaiohae fills.
            Assert.Equal("54", place.FindAll("input.form-control.mx-2")[1].GetAttribute("value"));
            place.Find("input[value=Proceed]").Click();
            place.Find("input[value=Proceed]").Click();
            var person = Assert.Single(ctx.Db.PersonsMgr.GetAll());
            // Each value is the whole part plus minutes over 60, negative for south, west and
            // behind GMT: 8 + 54/60 = 8.9, 140 + 6/60 = 140.1, 9 + 30/60 = 9.5.
            Assert.Equal((-8.9m, -140.1m, -9.5m), (person.Latitude, person.Longitude, person.GmtDiff));
        }
    }
}
