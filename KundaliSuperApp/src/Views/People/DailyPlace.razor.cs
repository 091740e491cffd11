/*
 * Lets the user pick the place used for daily readings, either by searching a country and then a
 * city in the city database or by typing coordinates and a timezone offset by hand, then stores
 * that place and moves on to a daily page. Keystrokes in the search boxes fill Results, and a
 * click on a result runs SelectIt, which either fixes the country (and its ISO3 code that scopes
 * the city search) or copies the city's latitude, longitude and offset. The hand-entry form edits
 * the same Lat, Lng and Timezone fields through degree, minute and sign properties. ProceedCity
 * validates the place, writes the settings, computes today's chart into Global.AstroToday and
 * navigates by the Topic query value. EntryMode decides which of the two layouts BuildRenderTree
 * draws.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.People;
/// <summary>
/// Reached at /people/dailyplace; the topic value in that address's query string fills Topic.
/// </summary>
[Route("/people/dailyplace")]
public class DailyPlace: BaseComponent
{


    [Inject] private Encrypto Encrypter { get; set; } = default!;
    [Inject] private Globals Global { get; set; } = default!;
    [Inject] private NavManager Nav { get; set; } = default!;
    [Inject] private Database Db { get; set; } = default!;
    [Inject] private IJSRuntime JSRunTime { get; set; } = default!;
    [Inject] private HttpClient HttpClient { get; set; } = default!;
    [Inject] private NavigationManager Navigation { get; set; } = default!;
    public enum Mode { ChooseCity = 2, CustomPlace };
    /// <summary>
    /// Starts on the search layout; ShowAdvanced switches to the hand-entry form, and ChooseCity,
    /// BackCustom and SaveCustom switch back.
    /// </summary>
    public Mode EntryMode { get; set; } = Mode.ChooseCity;
    /// <summary>
    /// Set false by IsValid when no listed city was chosen, and set back to true by each new
    /// country or city search.
    /// </summary>
    public bool IsValidPlace = true;
    public string ErrorMsg { get; set; } = string.Empty;
    /// <summary>
    /// True after a country search and false after a city search, so SelectIt knows whether the
    /// shown Results hold countries or cities.
    /// </summary>
    private bool CountryMode { get; set; }
    public string Country { get; set; }
    /// <summary>
    /// Filled only when a country is picked from the list; it narrows FindCities to that country,
    /// and ProceedCity saves the country name only when it is set.
    /// </summary>
    public string CountryISO3 { get; set; }
    public string City { get; set; }
    /// <summary>
    /// Id of the city picked from the list; it stays 0 until SelectIt runs in city mode, and
    /// IsValid rejects 0.
    /// </summary>
    public int CityId { get; set; }
    /// <summary>
    /// Display form "City (Country)", or empty unless both parts are set. A picked City already
    /// carries its region, so a city X in region Y of country Z reads "X (Y) (Z)". Assignments to
    /// it are ignored.
    /// </summary>
    public string Place
    {
        get
        {
            if (!string.IsNullOrEmpty(Country) && !string.IsNullOrEmpty(City))
            {
                return City + " (" + Country + ")";
            }

            return "";
        }
        set { }
    }

    /// <summary>
    /// Latitude and longitude in decimal degrees, with north and east positive; the custom form
    /// reads and writes them through the degree, minute and N/E properties below.
    /// </summary>
    public decimal Lat { get; set; }
    public decimal Lng { get; set; }
    /// <summary>
    /// Offset from GMT in hours, with minutes kept as the fraction, so five hours thirty is 5.5; it
    /// is negative when the minus radio is chosen.
    /// </summary>
    public decimal Timezone { get; set; }
    /// <summary>
    /// Created anew in OnParametersSet; every country and city lookup on this page goes through it.
    /// </summary>
    public CityDb CityDb { get; set; }
    /// <summary>
    /// Pairs of (id, display text) for the open result list; each search replaces it and SelectIt
    /// empties it, which closes the list.
    /// </summary>
    public List<(int, string)> Results { get; set; } = new();

    /// <summary>
    /// Read from the query string; ProceedCity maps it to a daily page, and anything unknown or
    /// missing goes to the root.
    /// </summary>
    [Parameter]
    [SupplyParameterFromQuery]
    public string Topic { get; set; }


    #region Custom Input Form

    public int CustomTimezoneHour
    {
        // Whole hours without sign, so -5.5 reads 5; the sign is shown by CustomTzPosNeg.
        get => (int)decimal.Truncate(Math.Abs(Timezone));
        // Replaces the whole hours but keeps the fraction and the sign: with Timezone -5.5,
        // setting 4 gives -5.5 - (-5) + (-4) = -4.5.
        set => Timezone = Timezone - decimal.Truncate(Timezone) + (Timezone < 0 ? -value : value);
    }

    public int CustomTimezoneMinute
    {
        // Turns the fraction back into minutes: 5.75 gives 60 * 0.75 = 45, and Abs drops the sign,
        // so -5.75 also reads 45.
        get => (int)Math.Abs(Math.Round(60 * (Timezone - decimal.Truncate(Timezone)), 2));
        // Minutes are stored as a fraction of an hour rounded to two places and added to the
        // whole hours with the offset's sign, so hour 5 and minute 30 give 5 + 0.50 = 5.5, or -5.5.
        set => Timezone = decimal.Truncate(Timezone) + Math.Round(((Timezone < 0 ? -value : value) / 60m), 2);
    }

    public int CustomLatDegree
    {
        // Whole degrees without sign, so -27.70 reads 27; the hemisphere is shown by CustomLatN.
        get => (int)decimal.Truncate(Math.Abs(Lat));

        // Replaces the whole degrees while keeping the minutes fraction and the sign: with Lat
        // -27.70, setting 30 gives -27.70 - (-27) + (-30) = -30.70.
        set => Lat = Lat - decimal.Truncate(Lat) + (Lat < 0 ? -value : value);
    }

    public int CustomLatMinute
    {
        // Rounds to whole minutes, so a city value such as 27.717 reads 60 * 0.717 = 43.02, shown
        // as 43.
        get => (int)Math.Abs(Math.Round(60 * (Lat - decimal.Truncate(Lat))));
        // Latitude minutes become a fraction of a degree rounded to two places, so 27 degrees 42
        // minutes gives 27 + 0.70 = 27.70, which reads back as 60 * 0.70 = 42. South keeps its sign.
        set => Lat = decimal.Truncate(Lat) + Math.Round(((Lat < 0 ? -value : value) / 60m), 2);
    }

    public int CustomLngDegree
    {
        get => (int)decimal.Truncate(Math.Abs(Lng));
        // Same scheme as latitude: with Lng 85.33, setting 86 gives 85.33 - 85 + 86 = 86.33.
        set => Lng = Lng - decimal.Truncate(Lng) + (Lng < 0 ? -value : value);
    }

    public int CustomLngMinute
    {
        get => (int)Math.Abs(Math.Round(60 * (Lng - decimal.Truncate(Lng))));
        // 85 degrees 20 minutes stores 85 + round(20 / 60, 2) = 85.33; the getter reads back
        // round(60 * 0.33) = round(19.8) = 20.
        set => Lng = decimal.Truncate(Lng) + Math.Round(((Lng < 0 ? -value : value) / 60m), 2);
    }

    public bool CustomLatN
    {
        // True only for a strictly positive latitude, so 0 or any south value checks the S radio
        // instead.
        get => Lat > 0;
        // Moves the value to the chosen hemisphere without changing its size: 27.70 set to false
        // becomes -27.70, and setting true twice leaves it positive.
        set => Lat = value ? Math.Abs(Lat) : -Math.Abs(Lat);
    }

    public bool CustomLngE
    {
        // Same rule for longitude: only a positive value counts as east, so 0 shows W checked.
        get => Lng > 0;
        set => Lng = value ? Math.Abs(Lng) : -Math.Abs(Lng);
    }

    public bool CustomTzPosNeg
    {
        // Sign of the offset for the +/- radios; a zero offset shows the minus radio checked.
        get => Timezone > 0;
        set => Timezone = value ? Math.Abs(Timezone) : -Math.Abs(Timezone);
    }


    #endregion


    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs the JavaScript function setDateRollers once, after the first render, when the
        // page's elements exist in the browser; later renders skip it.
        if (firstRender)
        {
            await JSRunTime.InvokeVoidAsync("setDateRollers");
        }
    }

    protected override void OnParametersSet()
    {
        // Each time parameters arrive, including a new Topic, TestNull runs and a fresh CityDb is
        // built; if either throws, navigation goes to /welcome/index.
        try
        {
            TestNull();
            CityDb = new CityDb();
        }
        catch
        {
            Navigation.NavigateTo("/welcome/index", forceLoad: false, replace: false);
        }
    }

    /// <summary>
    /// Handles a click on a result row, with id and term taken from that Results entry. In country
    /// mode the term is the country name, whose ISO3 code then scopes city searches, and City is
    /// blanked so a city from the previous country is not kept. In city mode the term becomes City
    /// and the city record supplies Lat, Lng and Timezone, which the custom form properties later
    /// show. Either way the list is emptied.
    /// </summary>
    public void SelectIt(int id, string term)
    {
        if (CountryMode)
        {
            Country = term;
            CountryISO3 = CityDb.GetCountry(term).Iso3;
            Results = new List<(int, string)>();
            City = "";
        }
        else
        {
            City = term;
            CityId = id;
            Results = new List<(int, string)>();
            var city = CityDb.GetCity(id);
            Lat = city.Lat;
            Lng = city.Lng;
            Timezone = city.TimeZone;
        }
        // Asks for a re-render so the closed list and the filled fields appear.
        StateHasChanged();
    }

    /// <summary>
    /// Wired to the city box's oninput, so it runs on every keystroke with the box's current text.
    /// The error is cleared first so that only this search can set a new one.
    /// </summary>
    public void GetCities(ChangeEventArgs e)
    {
        ErrorMsg = string.Empty;
        GetCities(e.Value.ToString());
        IsValidPlace = true;
    }

    /// <summary>
    /// Marks the list as cities for SelectIt and rebuilds Results. An empty term leaves the list
    /// empty with no error, and a term with no match sets the noCity message. Each row shows name
    /// and admin region, so a city X in region Y shows as "X (Y)", and that text becomes City when
    /// clicked.
    /// </summary>
    private void GetCities(string e)
    {
        var term = e.ToString();
        CountryMode = false; 
        Results = new List<(int, string)>();
        if (term != "")
        {
            // CountryISO3 limits the search to the chosen country.
            var cities = CityDb.FindCities(term, CountryISO3);
            if (cities != null && cities.Count > 0)
            {
                foreach (var i in cities)
                {
                    Results.Add((i.Id, i.CityName + " (" + i.Admin + ")"));
                }
            }
            else
            {
                ErrorMsg = Gen("user", "noCity");
            }
        }

        StateHasChanged();
    }

    /// <summary>
    /// Country-box counterpart of GetCities, also run on every keystroke.
    /// </summary>
    public void GetCountries(ChangeEventArgs e)
    {
        ErrorMsg = string.Empty;
        GetCountries(e.Value.ToString());
        IsValidPlace = true;
    }

    /// <summary>
    /// Marks the list as countries for SelectIt; rows carry the country id and name, and SelectIt
    /// later looks that name up with GetCountry. A term with no match sets the noCountry message,
    /// and an empty term just clears the list.
    /// </summary>
    private void GetCountries(string e)
    {
        CountryMode = true;
        var term = e;
        Results = new List<(int, string)>();
        if (term != "")
        {
            var countries = CityDb.FindCountries(term);
            if (countries != null && countries.Count > 0)
            {
                foreach (var i in countries)
                {
                    Results.Add((i.Id, i.CountryName));
                }
            }
            else
            {
                ErrorMsg = Gen("user", "noCountry");
            }
        }

        StateHasChanged();
    }

    public void ShowAdvanced()
    {
        // Shows the hand-entry form; the current Lat, Lng, Timezone, City and Country carry over
        // into its inputs.
        EntryMode = Mode.CustomPlace;
    }

    #region Custom Input Form

    /*
    *Validation method
    */
    public bool IsValid()
    {
        
        // The country must resolve in the database by name; if it does not, Country is blanked,
        // which also hides the city box in RenderChooseCity until a country is chosen again.
        if (CityDb.GetCountry(Country) == null)
        {
            ErrorMsg = Gen("user", "invalidCountry");
            Country = "";
            return false;
        }

        // A place needs both names and a city chosen from the list; typing a city name without
        // clicking a result leaves CityId at 0 and fails here.
        if (string.IsNullOrEmpty(Place) || CityId == 0)
        {
            ErrorMsg = Gen("errors", "invalidPlace");
            IsValidPlace = false;
            return false;
        }
        if (string.IsNullOrEmpty(CustomLatDegree.ToString()))
        {
            return false;
        }
        if (string.IsNullOrEmpty(CustomLatMinute.ToString()))
        {
            return false;
        }
        if (string.IsNullOrEmpty(CustomLngDegree.ToString()))
        {
            return false;
        }
        if (string.IsNullOrEmpty(CustomLngMinute.ToString()))
        {
            return false;
        }
        if (string.IsNullOrEmpty(CustomTimezoneHour.ToString()))
        {
            return false;
        }
        if (string.IsNullOrEmpty(CustomTimezoneMinute.ToString()))
        {
            return false;
        }

        // Success clears any message left by an earlier failed attempt.
        ErrorMsg = string.Empty;
        return true;
    }
    #endregion


    public void ChooseCity()
    {
        // Returns to the search layout and keeps every entered value.
        EntryMode = Mode.ChooseCity;
    }

    public void ProceedCity()
    {
        // Nothing is saved and nothing navigates unless IsValid passes; on failure its message
        // appears when the button's event re-renders the page.
        if (IsValid())
        {
            // Writes the chosen place to the settings under the daily keys.
            Db.SettingsMgr.Update("dailyLong", this.Lng);
            Db.SettingsMgr.Update("dailyLat", this.Lat);
            Db.SettingsMgr.Update("dailyCity", this.City);
            Db.SettingsMgr.Update("dailyTzone", this.Timezone);
            // The country name is written only when a country was picked from the list (its ISO3
            // code is known); otherwise the stored value is kept. The home page reads it as a name.
            if(!string.IsNullOrEmpty(CountryISO3))
                Db.SettingsMgr.Update("dailyCountry", this.Country);
            // Builds a person for the chosen place with the current moment as the birth time,
            // copying name and gender from Global.Person, so CalcPerson yields the chart for now
            // at this place; the result goes to Global.AstroToday for the daily pages.
            PersonsManager.Person thisPerson = new ();
            thisPerson.Name = Global.Person.Name;
            thisPerson.Longitude = this.Lng;
            thisPerson.Latitude = this.Lat;
            thisPerson.City = this.City;
            thisPerson.Country = this.Country;
            thisPerson.DateOfBirth = DateTime.Now;
            thisPerson.DateUpdated = DateTime.Now;
            thisPerson.Gender = Global.Person.Gender;
            thisPerson.GmtDiff = this.Timezone;
            Global.AstroToday = Global.CalcPerson(thisPerson);

            // Topic picks the page, so topic=hora goes to /daily/dailyhora; each case returns
            // right after navigating.
            switch (this.Topic)
            {
                case "panchang":
                    Navigation.NavigateTo("/daily/panchang",forceLoad: false, replace: false);
                    return;
                case "rashifala":
                    Navigation.NavigateTo("/daily/rashifala",forceLoad: false, replace: false);
                    return;
                case "lucky":
                    Navigation.NavigateTo("/daily/lucky",forceLoad: false, replace: false);
                    return;
                case "chogadia":
                    Navigation.NavigateTo("/daily/chogadia",forceLoad: false, replace: false);
                    return;
                case "hora":
                    Navigation.NavigateTo("/daily/dailyhora",forceLoad: false, replace: false);
                    return;
                case "luckmeter":
                    Navigation.NavigateTo("/daily/luckmeter",forceLoad: false, replace: false);
                    return;
                case "rahukaal":
                    Navigation.NavigateTo("/daily/rahukaal",forceLoad: false, replace: false);
                    return;
                // Any other or missing topic goes to the root page.
                default: //just safety
                    Navigation.NavigateTo("/",forceLoad: false, replace: false);
                    break;
            }
        }
        
    }
    /*
    *BackCustom Button
    */
    public void BackCustom()
    {
        // Leaves the custom form; the values typed there stay in the fields.
        EntryMode = Mode.ChooseCity;
    }

    /*
    *SaveCustom Button
    */
    public void SaveCustom()
    {
        // Returns to the search layout with the typed coordinates, offset, city and country kept,
        // so Proceed there uses them.
        EntryMode = Mode.ChooseCity;
    }

    #region Layout

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Draws one of the two layouts by EntryMode; any other value draws nothing.
        if (EntryMode == Mode.ChooseCity)
        {
            RenderChooseCity(builder);
        }
        else if (EntryMode == Mode.CustomPlace)
        {
            RenderCustomPlace(builder);
        }
    }

    private void RenderChooseCity(RenderTreeBuilder builder)
    {
        // Sequence numbers here are fixed literals; each helper call is wrapped in OpenRegion so
        // the helper can number its own frames from 0 without clashing with this method's numbers.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "con-detail-container mx-0 mt-3 mx-4");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "mb-2");
        builder.AddContent(4, Gen("daily", "selCurCity"));
        builder.CloseElement();

        builder.OpenRegion(5);
        RenderSearchInput(builder, "input-group mb-3", "country-select", "Country Name in English", Country, (string value) => Country = value, GetCountries);
        builder.CloseRegion();

        // The city box appears only once Country has a value, whether from a pick, from the box's
        // change binding or carried over from the custom form.
        if (!string.IsNullOrEmpty(Country))
        {
            builder.OpenRegion(6);
            RenderSearchInput(builder, "input-group mb-2", "city-select", "City Name in English", City, (string value) => City = value, GetCities);
            builder.CloseRegion();
        }

        if (!string.IsNullOrEmpty(ErrorMsg))
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "input-group mb-2");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "err-msg");
            builder.AddContent(11, ErrorMsg);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "input-group mb-2");
        if (Results.Count > 0)
        {
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "city-list");
            builder.OpenElement(16, "ul");
            builder.AddAttribute(17, "class", "city-list-ul");
            foreach (var result in Results)
            {
                builder.OpenElement(18, "li");
                // foreach gives each pass its own result variable, so each row's lambda calls
                // SelectIt with that row's own id and text.
                builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectIt(result.Item1, result.Item2)));
                builder.AddMarkupContent(20, "<img src=\"img/location.png\" alt=\"image\">");
                builder.OpenElement(21, "span");
                builder.AddContent(22, result.Item2);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            // With no results an empty list container is still drawn, so the block keeps its
            // place.
            builder.AddMarkupContent(23, "<div class=\"city-list\"></div>");
        }
        builder.CloseElement();

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "text-end");
        builder.OpenElement(26, "input");
        builder.AddAttribute(27, "type", "button");
        builder.AddAttribute(28, "class", "btn btn-link btn-sm text-decoration-none advance-birth me-1");
        builder.AddAttribute(29, "value", Gen("advanced"));
        builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowAdvanced));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "mt-2 ");
        builder.OpenRegion(33);
        // Proceed runs ProceedCity, which validates, saves and navigates.
        RenderButton(builder, Gen("proceed"), ProceedCity);
        builder.CloseRegion();
        builder.CloseElement();

        builder.CloseElement();
    }

    private void RenderCustomPlace(RenderTreeBuilder builder)
    {
        // Hand-entry layout: city and country text rows, then degree and minute inputs with sign
        // radios for latitude, longitude and offset, each bound to the custom input properties so
        // edits go straight into City, Country, Lat, Lng and Timezone. Its two buttons only switch
        // back to the search layout.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "con-detail-container mx-0 mt-3 mx-4");
        // The buttons inside are type button, so clicks run their handlers and do not submit this
        // form.
        builder.OpenElement(2, "form");
        builder.AddAttribute(3, "action", "#");
        builder.AddAttribute(4, "method", "post");
        builder.AddAttribute(5, "class", "m-4");

        builder.OpenElement(6, "h6");
        builder.AddAttribute(7, "class", "wel-title");
        builder.AddContent(8, Gen("welcome", "enterCoords"));
        builder.CloseElement();

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "mb-3");
        builder.AddContent(11, Gen("welcome", "coordDesc"));
        builder.CloseElement();

        builder.OpenRegion(12);
        RenderLabel(builder, Gen("OnlyPlace"), false);
        builder.CloseRegion();
        builder.OpenRegion(13);
        RenderTextRow(builder, Gen("OnlyPlace"), City, (string value) => City = value);
        builder.CloseRegion();

        builder.OpenRegion(14);
        RenderLabel(builder, Gen("Cont"), false);
        builder.CloseRegion();
        builder.OpenRegion(15);
        RenderTextRow(builder, Gen("Cont"), Country, (string value) => Country = value);
        builder.CloseRegion();

        builder.OpenRegion(16);
        RenderLabel(builder, Gen("Lat"), false);
        builder.CloseRegion();
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "d-flex align-items-center");
        builder.OpenRegion(19);
        RenderIntInput(builder, Gen("Degrees"), CustomLatDegree, (int value) => CustomLatDegree = value);
        builder.CloseRegion();
        builder.OpenRegion(20);
        RenderIntInput(builder, Gen("minutes"), CustomLatMinute, (int value) => CustomLatMinute = value);
        builder.CloseRegion();
        builder.OpenRegion(21);
        RenderRadio(builder, "form-check mx-1", CustomLatN, () => CustomLatN = true, "latns", "latn", "form-check-label me-2 d-flex align-items-center", "N");
        builder.CloseRegion();
        builder.OpenRegion(22);
        RenderRadio(builder, "form-check mx-1", !CustomLatN, () => CustomLatN = false, "latns", "lats", "form-check-label d-flex align-items-center", "S");
        builder.CloseRegion();
        builder.CloseElement();

        builder.OpenRegion(23);
        RenderLabel(builder, Gen("Long"), true);
        builder.CloseRegion();
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "d-flex align-items-center");
        builder.OpenRegion(26);
        RenderIntInput(builder, Gen("Degrees"), CustomLngDegree, (int value) => CustomLngDegree = value);
        builder.CloseRegion();
        builder.OpenRegion(27);
        RenderIntInput(builder, Gen("minutes"), CustomLngMinute, (int value) => CustomLngMinute = value);
        builder.CloseRegion();
        builder.OpenRegion(28);
        RenderRadio(builder, "form-check mx-1", CustomLngE, () => CustomLngE = true, "lngEw", "lnge", "form-check-label me-2 d-flex align-items-center", "E");
        builder.CloseRegion();
        builder.OpenRegion(29);
        RenderRadio(builder, "form-check mx-1", !CustomLngE, () => CustomLngE = false, "lngEw", "lngw", "form-check-label d-flex align-items-center", "W");
        builder.CloseRegion();
        builder.CloseElement();

        builder.OpenRegion(30);
        RenderLabel(builder, Gen("timezone"), true);
        builder.CloseRegion();
        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "d-flex align-items-center");
        builder.OpenRegion(33);
        RenderRadio(builder, "form-check mx-2", CustomTzPosNeg, () => CustomTzPosNeg = true, "tzposneg", "tzplus", "form-check-label me-2 d-flex align-items-center", "+");
        builder.CloseRegion();
        builder.OpenRegion(34);
        RenderRadio(builder, "form-check mx-2", !CustomTzPosNeg, () => CustomTzPosNeg = false, "tzposneg", "tzneg", "form-check-label d-flex align-items-center", "-");
        builder.CloseRegion();
        builder.OpenRegion(35);
        RenderIntInput(builder, Gen("hour"), CustomTimezoneHour, (int value) => CustomTimezoneHour = value);
        builder.CloseRegion();
        builder.OpenRegion(36);
        RenderIntInput(builder, Gen("minute"), CustomTimezoneMinute, (int value) => CustomTimezoneMinute = value);
        builder.CloseRegion();
        builder.CloseElement();

        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "mt-2");
        // Shows any message left over from the search layout.
        if (!string.IsNullOrEmpty(ErrorMsg))
        {
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "err-msg");
            builder.AddContent(41, ErrorMsg);
            builder.CloseElement();
        }
        builder.OpenRegion(42);
        RenderButton(builder, Gen("proceed"), SaveCustom);
        builder.CloseRegion();
        builder.OpenRegion(43);
        RenderButton(builder, Gen("back"), BackCustom);
        builder.CloseRegion();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderSearchInput(RenderTreeBuilder builder, string groupClass, string id, string placeholder, string value, Action<string> setValue, Action<ChangeEventArgs> onInput)
    {
        // Search box that calls onInput on every keystroke and writes its value back through
        // setValue when the change event fires, the same pair that @bind produces;
        // SetUpdatesAttributeName tells the renderer that onchange updates value.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", groupClass);
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "type", "text");
        builder.AddAttribute(4, "lang", "en");
        builder.AddAttribute(5, "class", "form-control rounded-2 py-2 ps-3 pe-5");
        builder.AddAttribute(6, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, onInput));
        builder.AddAttribute(7, "id", id);
        builder.AddAttribute(8, "placeholder", placeholder);
        builder.AddAttribute(9, "required");
        builder.AddAttribute(10, "value", BindConverter.FormatValue(value));
        builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.AddMarkupContent(12, "<span class=\"input-icons\"><img src=\"img/search.png\" width=\"20\" alt></span>");
        builder.CloseElement();
    }

    private void RenderLabel(RenderTreeBuilder builder, string text, bool emptyClass)
    {
        // Both attributes are added without a value, so for, and class when asked for, appear as
        // bare attributes.
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "for");
        if (emptyClass)
        {
            builder.AddAttribute(2, "class");
        }
        builder.AddContent(3, text);
        builder.CloseElement();
    }

    private void RenderTextRow(RenderTreeBuilder builder, string placeholder, string value, Action<string> setValue)
    {
        // Text input that shows the given string; its change event writes the new text through
        // setValue.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex align-items-center");
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "type", "text");
        builder.AddAttribute(4, "class", "form-control mx-6 mb-3");
        builder.AddAttribute(5, "placeholder", placeholder);
        builder.AddAttribute(6, "value", BindConverter.FormatValue(value));
        builder.AddAttribute(7, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderIntInput(RenderTreeBuilder builder, string placeholder, int value, Action<int> setValue)
    {
        // Text input for a whole number; BindConverter formats the int, and the binder converts
        // the typed text back to int before calling setValue, which runs the matching Custom
        // property setter.
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "text");
        builder.AddAttribute(2, "class", "form-control mx-2 mb-3");
        builder.AddAttribute(3, "placeholder", placeholder);
        builder.AddAttribute(4, "value", BindConverter.FormatValue(value));
        builder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
    }

    private void RenderRadio(RenderTreeBuilder builder, string wrapperClass, bool isChecked, Action onSelect, string name, string id, string labelClass, string text)
    {
        // The checked state comes from isChecked, and choosing the radio runs onSelect, which sets
        // the matching sign property. Radios that share a name form one group, so the browser
        // shows only one of them checked.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", wrapperClass);
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "class", "form-check-input mb-3");
        builder.AddAttribute(4, "type", "radio");
        builder.AddAttribute(5, "checked", isChecked);
        builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onSelect));
        builder.AddAttribute(7, "name", name);
        builder.AddAttribute(8, "id", id);
        builder.CloseElement();
        builder.OpenElement(9, "label");
        builder.AddAttribute(10, "class", labelClass);
        builder.AddAttribute(11, "for", id);
        builder.AddContent(12, text);
        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderButton(RenderTreeBuilder builder, string text, Action onClick)
    {
        // type button keeps the input from submitting any surrounding form, so only onClick runs.
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddAttribute(2, "type", "button");
        builder.AddAttribute(3, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
        builder.AddAttribute(4, "value", text);
        builder.CloseElement();
    }

    #endregion
}
