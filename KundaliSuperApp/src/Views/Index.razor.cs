/*
 * Renders the home screen as a greeting plus tile sections for horoscope, daily astrology,
 * matching and yearly charts, followed by a row of external links, all built by hand in
 * BuildRenderTree. RenderSection and RenderLink emit the repeated markup. Each one is wrapped in
 * its own render region so it can reuse low sequence numbers. Most tiles navigate through
 * Navigate, which shows an interstitial ad first. Daily tiles go through DailyAstro, which reads
 * the saved daily place from settings, computes a chart for the current moment into
 * Global.AstroToday, then routes by topic. Each time parameters are set, the component may also
 * pop up a one-off review modal.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Microsoft.Maui.ApplicationModel;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.Extensions.DependencyInjection;

namespace KundaliSuperApp.Views;

[Route("/")]
public class Index : BaseComponent
{
    [Inject] Encrypto Encrypter { get; set; } = null!;

    [Inject] Globals Global { get; set; } = null!;

    [Inject] NavManager Nav { get; set; } = null!;

    /// <summary>
    /// Source of SettingsMgr, which GoDaily reads for the saved daily place.
    /// </summary>
    [Inject] Database Db { get; set; } = null!;

    [Inject] IJSRuntime JSRunTime { get; set; } = null!;

    [Inject] HttpClient HttpClient { get; set; } = null!;

    [Inject] NavigationManager Navigation { get; set; } = null!;

    [CascadingParameter] public IModalService Modal { get; set; } // Cascading modal service

    /// <summary>
    /// One clickable box in a section. ClickOnColumn moves the click handler from the inner item
    /// box to the outer grid column; only the panchang tile sets it.
    /// </summary>
    private readonly record struct Tile(string Title, Action OnClick, bool ClickOnColumn = false);

    /// <summary>
    /// Called on every parameter update. ShowReviewRequest's own flags keep the modal from
    /// reappearing, and its return value is ignored here.
    /// </summary>
    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        ShowReviewRequest();
    }

    /// <summary>
    /// Any exception from TestNull or GoDaily falls back to the welcome page. That includes a
    /// FormatException from decimal.Parse and a null Global.Person.
    /// </summary>
    public void DailyAstro(string topic)
    {
        try
        {
            TestNull();
            GoDaily(topic);
        }
        catch
        {
            Navigation.NavigateTo("/welcome/index", false);
        }
    }


    /// <summary>
    /// All five place settings must be non-empty, otherwise the user is sent to pick a place and
    /// the topic is carried in the query string. With a complete place, a person is built with the
    /// current time as birth time, so the chart describes "now" at that place. Example: saved tzone
    /// "5.5" gives GmtDiff 5.5m. decimal.Parse uses the current culture.
    /// </summary>
    private void GoDaily(string topic)
    {
        var lat = Db.SettingsMgr.Get("dailyLat", "");
        var lon = Db.SettingsMgr.Get("dailyLong", "");
        var city = Db.SettingsMgr.Get("dailyCity", "");
        var tzone = Db.SettingsMgr.Get("dailyTzone", "");
        var country = Db.SettingsMgr.Get("dailyCountry", "");
        if (city.Value == "" || lat.Value == "" || lon.Value == "" || tzone.Value == "" || country.Value == "")
        {
            Navigation.NavigateTo("/people/dailyplace?topic=" + topic, false);
        }
        else
        {
            // Name and gender come from the active person. Only the place and time come from the
            // daily settings.
            var person = new KundaliSuperApp.Models.PersonsManager.Person();
            person.Name = Global.Person.Name;
            person.Longitude = decimal.Parse(lon.Value);
            person.Latitude = decimal.Parse(lat.Value);
            person.City = city.Value;
            person.Country = country.Value;
            person.DateOfBirth = DateTime.Now;
            person.DateUpdated = DateTime.Now;
            person.Gender = Global.Person.Gender;
            person.GmtDiff = decimal.Parse(tzone.Value);
            // Computed before navigating so the daily pages can read today's chart from Global.
            Global.AstroToday = Global.CalcPerson(person);
            Global.Ads.ShowInterstitialAd();
            // Topic strings must match the ones passed by the daily tiles. "hora" maps to the
            // dailyhora route. An unmatched topic, such as "none", still computes the chart and
            // shows the ad but stays on this page.
            switch (topic)
            {
                case "panchang":
                    Navigation.NavigateTo("/daily/panchang", false);
                    break;
                case "rashifala":
                    Navigation.NavigateTo("/daily/rashifala", false);
                    break;
                case "lucky":
                    Navigation.NavigateTo("/daily/lucky", false);
                    break;
                case "chogadia":
                    Navigation.NavigateTo("/daily/chogadia", false);
                    break;
                case "hora":
                    Navigation.NavigateTo("/daily/dailyhora", false);
                    break;

                case "rahukaal":
                    Navigation.NavigateTo("/daily/rahukaal", false);
                    break;

                case "luckmeter":
                    Navigation.NavigateTo("/daily/luckmeter", false);
                    break;

            }
        }
    }

    public void GotoPersons()
    {
        Navigation.NavigateTo("/people/persons", false);
    }

    /// <summary>
    /// Shows the review modal only when it was never opted out of, has not been shown yet, and
    /// RunCount is above 1, so the first run never shows it. It returns true only in the case where
    /// it showed the modal.
    /// </summary>
    public bool ShowReviewRequest()
    {
        bool result = false;
        if (!Global.NeverShowReviewRequest)
        {
            if (!Global.ReviewRequestShown)
            {
                if (Global.RunCount > 1)
                {
                    // No close button, no header and no background cancel, so the modal can only
                    // be left through the RateUs component's own controls.
                    var options = new ModalOptions()
                    {
                        Position = ModalPosition.Middle,
                        HideCloseButton = true,
                        HideHeader= true,
                        Class = "modal-review",
                        DisableBackgroundCancel = true,

                    };
                    Modal.Show<RateUs>(string.Empty, options);
                    // Set right after showing so later OnParametersSet calls skip the modal.
                    Global.ReviewRequestShown = true;
                    result = true;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Used by every non-daily tile, so each such tap triggers an interstitial ad before
    /// navigating.
    /// </summary>
    public void Navigate(string url)
    {
        Global.Ads.ShowInterstitialAd();   
        Navigation.NavigateTo(url, false);

    }

    /// <summary>
    /// Opens an external page in the system-preferred browser. Failures are logged and swallowed so
    /// a tap never surfaces an exception. Elrevan and Feedback follow the same pattern.
    /// </summary>
    public async Task Obralin()
    {
        try
        {
            var uri = new Uri("https://www.obralin.example");
            await Browser.Default.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }
        catch (Exception ex)
        {
            LogError(ex);
        }
    }

    public async Task Elrevan()
    {
        try
        {
            var uri = new Uri("https://www.elrevan.example");
            await Browser.Default.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }
        catch (Exception ex)
        {
            LogError(ex);
        }
    }

    public async Task Feedback()
    {
        try
        {
            var uri = new Uri("https://valtevia.example/contactus");
            await Browser.Default.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }
        catch (Exception ex)
        {
            LogError(ex);
        }
    }

    /// <summary>
    /// Sequence numbers here are fixed literals, as the render-tree diff expects. Repeated blocks
    /// are wrapped in OpenRegion so the helpers can restart their own numbering at 0 without
    /// colliding with this method's numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Greeting with the current person
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "welcome-area mt-3 mb-2 py-2 border-bottom ");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "title-area d-flex align-items-center");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "small ms-2 me-auto main-title");
        builder.OpenElement(6, "h2");
        builder.AddAttribute(7, "class", "h3 mb-0");
        // The heading and the change-person button both lead to the persons list.
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GotoPersons));
        builder.AddMarkupContent(9, "<span class=\"wlc-title-style\"></span>");
        builder.AddContent(10, Gen("hi"));
        builder.AddContent(11, " ");
        // Null-conditional, so the greeting renders without a name when no person is set.
        builder.AddContent(12, Global.Person?.Name);
        builder.AddContent(13, "!");
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "small me-2 see-all");
        builder.OpenElement(16, "input");
        builder.AddAttribute(17, "type", "button");
        builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GotoPersons));
        builder.AddAttribute(19, "class", "btn btn-primary change-per mt-1 w-auto");
        builder.AddAttribute(20, "value", Gen("changePerson"));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenRegion(21);
        RenderSection(builder, "kundli-area side-space", Gen("horoscope"),
            new Tile(Gen("horoscope"), () => Navigate("/horoscope/lagnakundli")),
            new Tile(Gen("dashas"), () => Navigate("/horoscope/dashas/vimshottari")),
            new Tile(Gen("analysis"), () => Navigate("/horoscope/predictions")),
            new Tile(Gen("housePreds"), () => Navigate("/horoscope/houses/index")),
            new Tile(Gen("aspects"), () => Navigate("/horoscope/predictions/aspects")),
            new Tile(Gen("yogas"), () => Navigate("/horoscope/predictions/yogas")),
            new Tile(Gen("Nakshatra"), () => Navigate("/horoscope/predictions/nakshatra")),
            new Tile(Gen("Gemstones"), () => Navigate("/gemstones/intro")),
            new Tile(Gen("rudraksha"), () => Navigate("/horoscope/predictions/rudraksha")));
        builder.CloseRegion();

        builder.OpenRegion(22);
        // Daily tiles bypass Navigate. DailyAstro shows the ad only after a complete saved place
        // is found.
        RenderSection(builder, "daily-astrology-area side-space", Gen("dailyAstro"),
            new Tile(Gen("panchang"), () => DailyAstro("panchang"), true),
            new Tile(Gen("rashifala"), () => DailyAstro("rashifala")),
            new Tile(Gen("topics", "daily.chogadia"), () => DailyAstro("chogadia")),
            new Tile(Gen("topics", "daily.horas"), () => DailyAstro("hora")),
            new Tile(Gen("Gen", "Rahukaal"), () => DailyAstro("rahukaal")),
            new Tile(Gen("luck", "luckMeter"), () => DailyAstro("luckmeter")),
            new Tile(Gen("Gen", "changePlace"), () => Navigation.NavigateTo("/people/dailyplace?topic=none", false)));
        builder.CloseRegion();

        builder.OpenRegion(23);
        RenderSection(builder, "horoscope-matching side-space", Gen("kundliMatch"),
            new Tile(Gen("kundliMatch"), () => Navigate("/matching/index/kundli")),
            new Tile(Gen("sunsignMatch"), () => Navigate("/matching/index/sunsigns")));
        builder.CloseRegion();

        builder.OpenRegion(24);
        RenderSection(builder, "varshaphala-matching side-space", Gen("yearlyHoroscope"),
            new Tile(Gen("yearlyHoroscope"), () => Navigate("/varshaphala/tripataka")),
            new Tile(Gen("Predictions"), () => Navigate("/varshaphala/kundlipreds")));
        builder.CloseRegion();

        // External links
        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "important-link side-space  ");
        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "title-area d-flex");
        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "small ms-2 me-auto main-title");
        builder.AddMarkupContent(31, "<img src=\"img/record.png\" width=\"14\" class=\"me-1\" alt=\"\">\n");
        builder.AddContent(32, Gen("mainPage", "importantLinks"));
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "item-area");
        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "container");
        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "row");
        builder.OpenRegion(39);
        // Each link gets its own region because RenderLink numbers from 0 on every call.
        RenderLink(builder, "img/img1.png", "Obralin.example", Obralin, Gen("mainPage", "bigAstroSite"));
        builder.CloseRegion();
        builder.OpenRegion(40);
        RenderLink(builder, "img/img2.png", "Elrevan.example", Elrevan, Gen("mainPage", "buySoftware"));
        builder.CloseRegion();
        builder.OpenRegion(41);
        RenderLink(builder, "img/img3.png", "Feedback", Feedback, Gen("mainPage", "suggestion"));
        builder.CloseRegion();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Emits a heading and a responsive grid, two columns on small screens and four from md up,
    /// with one column per tile. params allows any tile count. With none, only the heading and an
    /// empty row render.
    /// </summary>
    private void RenderSection(RenderTreeBuilder builder, string areaClass, string heading, params Tile[] tiles)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", areaClass);
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "title-area d-flex");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "small ms-2 me-auto main-title");
        builder.AddMarkupContent(6, "<img src=\"img/record.png\" width=\"14\" class=\"me-1\">");
        builder.AddContent(7, heading);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "item-area");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "container");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "row");
        foreach (var tile in tiles)
        {
            // Sequence numbers repeat on every loop pass. This is the usual pattern for loops in a
            // render tree, matching elements by position.
            builder.OpenElement(14, "div");
            // Attributes must be added straight after OpenElement and before any child content.
            // That is why the conditional onclick sits before the class attribute and uses its own
            // sequence number on each element.
            if (tile.ClickOnColumn)
            {
                builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, tile.OnClick));
            }
            builder.AddAttribute(16, "class", "col-6 col-md-3 col-lg-3");
            builder.OpenElement(17, "div");
            if (!tile.ClickOnColumn)
            {
                builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, tile.OnClick));
            }
            builder.AddAttribute(19, "class", "item-con border");
            builder.AddMarkupContent(20, "<img src=\"img/imgbox2.png\">\n");
            builder.OpenElement(21, "span");
            builder.AddAttribute(22, "class", "item-title");
            builder.AddContent(23, tile.Title);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        // Closes, in order, the row, container, item-area and section divs opened above the loop.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders one external link column with an icon, an underlined clickable title and a subtitle.
    /// onClick is an async method, which the EventCallback awaits before re-rendering.
    /// </summary>
    private void RenderLink(RenderTreeBuilder builder, string image, string text, Func<Task> onClick, string subtitle)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12 col-md-3 col-lg-3 ");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "d-flex flex-row gap-2 align-items-baseline ");
        // The image path is concatenated into raw markup, so it must already be a valid attribute
        // value.
        builder.AddMarkupContent(4, "<img src=\"" + image + "\" width=\"20\" alt=\"image\">\n");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "text-custom ");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "text-decoration-underline fw-600");
        builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddContent(10, text);
        builder.CloseElement();
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "main-sub-title text-dark");
        builder.AddContent(13, subtitle);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
