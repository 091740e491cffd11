/*
 * Blazor page for the birth-place step of the welcome flow. EntryMode switches between two views.
 * The search view looks up a country and then a city in that country. The manual view takes city,
 * country, coordinates and offset by hand. Picking a city from CityDb fills Lat, Lng and Timezone,
 * and the manual view edits the same three values through degree, minute and sign properties that
 * split and rebuild them. Calculate has to run before any search, since it creates the CityDb and
 * loads the name, gender and birth date from Global.WelcomeData. ProceedCity combines all of this
 * into a Person, stores it through Db, makes it Global.Person and navigates to the root page.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Welcome
{
    [Microsoft.AspNetCore.Components.Layout(typeof(Views.Layouts.EmptyLayout))]
    [Microsoft.AspNetCore.Components.Route("/welcome/place")]
    public class Place : BaseComponent
    {
        [Microsoft.AspNetCore.Components.Inject]
        private Classes.Encrypto Encrypter { get; set; }

        /// <summary>
        /// Supplies the welcome values read in Calculate and receives the saved Person in
        /// ProceedCity.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject]
        private Classes.Globals Global { get; set; }

        [Microsoft.AspNetCore.Components.Inject]
        private Models.NavManager Nav { get; set; }

        /// <summary>
        /// The finished Person is stored through its PersonsMgr.Insert.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject]
        private Models.Database Db { get; set; }

        [Microsoft.AspNetCore.Components.Inject]
        private IJSRuntime JSRunTime { get; set; }

        [Microsoft.AspNetCore.Components.Inject]
        private HttpClient HttpClient { get; set; }

        /// <summary>
        /// Used to leave the page, forward to the root after saving or back to the birth-date step.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject]
        private Microsoft.AspNetCore.Components.NavigationManager Navigation { get; set; }

        /// <summary>
        /// Copied from Global.WelcomeData by Calculate and carried into the saved Person;
        /// ProceedCity parses Gender as a bool and DateOfBirth as a formatted date string.
        /// </summary>
        public string PersonName { get; set; }
        public string Gender { get; set; }
        public string DateOfBirth { get; set; }
        /// <summary>
        /// Created fresh by Calculate; every country and city search and lookup goes through it.
        /// </summary>
        public Models.CityDb CityDb { get; set; }
        /// <summary>
        /// Offset in hours as a decimal, such as 5.5 for five and a half hours; the sign is carried
        /// by the value itself, and it is saved as the person's GmtDiff.
        /// </summary>
        public decimal Timezone { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Set when a country is picked and passed to FindCities, so city searches stay within that
        /// country.
        /// </summary>
        public string CountryISO3 { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Entries shown in the pick list, countries or cities depending on PlaceMode; each search
        /// and each pick replaces it with a new list.
        /// </summary>
        public List<(int oqId, string name)> Results { get; set; } = new List<(int oqId, string name)>();
        public int CityId { get; set; }

        /// <summary>
        /// Chooses which of the two views BuildRenderTree draws.
        /// </summary>
        public enum Mode { ChooseCity = 1, CustomPlace = 2 };
        public Mode EntryMode { get; set; } = Mode.ChooseCity;

        public enum CityCountryMode { CountryMode = 1, CityMode = 2 };
        /// <summary>
        /// Starts at the enum's default of zero, which matches neither member, so the city input
        /// stays hidden until GetCountries sets CountryMode and a country pick moves on to
        /// CityMode.
        /// </summary>
        private CityCountryMode PlaceMode { get; set; }

        /// <summary>
        /// Derived from City and Country alone, so the setter has no effect: "Pune" with "India"
        /// gives "Pune (India)", and a blank City gives "" whatever Country holds.
        /// </summary>
        public string Location
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(City))
                {
                    if (!string.IsNullOrWhiteSpace(Country))
                    {
                        return City + " (" + Country + ")";
                    }
                    return City;
                }
                return "";
            }
            set
            { }
        }
        /// <summary>
        /// Decimal degrees, positive for north and east; ProceedCity refuses the place while both
        /// are exactly zero.
        /// </summary>
        public decimal Lat { get; set; }
        public decimal Lng { get; set; }

        /// <summary>
        /// Shown only in the search view, and only when not empty.
        /// </summary>
        public string ErrorMsg { get; set; }

        /// <summary>
        /// Whole hours of the offset without sign; the setter keeps the fraction and current sign,
        /// so with Timezone -5.5, setting 3 gives -5.5 - (-5) + (-3) = -3.5.
        /// </summary>
        public int CustomTimezoneHour
        {
            get => Math.Abs((int)decimal.Truncate(Timezone));
            set { Timezone = Timezone - decimal.Truncate(Timezone) + (Timezone < 0 ? -value : value); }
        }

        public int CustomTimezoneMinute
        {
            // The fractional part times sixty, rounded to two places, then cut to an integer and
            // made positive: 5.75 gives 45, and -3.5 gives 30.
            get => Math.Abs((int)Math.Round(60m * (Timezone - decimal.Truncate(Timezone)), 2));
            // Rebuilds the offset from the whole hours plus minutes rounded to two decimals, with
            // the offset's sign: 45 minutes with hour 5 gives 5.75, or -5.75.
            set { Timezone = decimal.Truncate(Timezone) + Math.Round(((decimal)(Timezone < 0 ? -value : value)) / 60m, 2); }
        }

        /// <summary>
        /// Same split as the hour property: setting 30 on a Lat of 28.5 gives 28.5 - 28 + 30 =
        /// 30.5, and on -28.5 gives -30.5.
        /// </summary>
        public int CustomLatDegree
        {
            get => Math.Abs((int)decimal.Truncate(Lat));
            set { Lat = Lat - decimal.Truncate(Lat) + (Lat < 0 ? -value : value); }
        }

        public int CustomLatMinute
        {
            get
            {
                // Unsigned, like the degree getter; the hemisphere is held by CustomLatN.
                decimal myMin = Lat - decimal.Truncate(Lat);
                myMin *= 60;
                // Rounded to the nearest whole minute, so 28.5 degrees shows as 30.
                return Math.Abs((int)Math.Round(myMin));
            }
            set
            {
                // Minutes become a fraction rounded to five decimals on top of the whole degrees,
                // with the hemisphere's sign, so 30 minutes with 28 degrees gives 28.5, or -28.5.
                decimal myMin = Math.Round(((decimal)(Lat < 0 ? -value : value)) / 60m, 5);
                Lat = decimal.Truncate(Lat) + myMin;
            }
        }

        /// <summary>
        /// Works as CustomLatDegree does, on Lng.
        /// </summary>
        public int CustomLngDegree
        {
            get => Math.Abs((int)decimal.Truncate(Lng));
            set { Lng = Lng - decimal.Truncate(Lng) + (Lng < 0 ? -value : value); }
        }

        public int CustomLngMinute
        {
            get
            {
                // Same conversion as CustomLatMinute: 77.25 shows as 15.
                decimal myMin = Lng - decimal.Truncate(Lng);
                myMin *= 60;
                return Math.Abs((int)Math.Round(myMin));
            }
            set
            {
                // Same conversion as latitude: 15 minutes with 77 degrees gives 77.25, or -77.25.
                decimal myMin = Math.Round(((decimal)(Lng < 0 ? -value : value)) / 60m, 5);
                Lng = decimal.Truncate(Lng) + myMin;
            }
        }

        /// <summary>
        /// Read from Lat's sign; setting it only flips the sign and keeps the magnitude. As the
        /// getter tests for greater than zero, a Lat of exactly zero reads as south.
        /// </summary>
        public bool CustomLatN
        {
            get => Lat > 0;
            set { Lat = value ? Math.Abs(Lat) : -1 * Math.Abs(Lat); }
        }

        /// <summary>
        /// Same rule for Lng: zero reads as west.
        /// </summary>
        public bool CustomLngE
        {
            get => Lng > 0;
            set { Lng = value ? Math.Abs(Lng) : -1 * Math.Abs(Lng); }
        }

        /// <summary>
        /// Same rule for the offset: zero reads as negative.
        /// </summary>
        public bool CustomTzPosNeg
        {
            get => Timezone > 0;
            set { Timezone = value ? Math.Abs(Timezone) : -1 * Math.Abs(Timezone); }
        }

        /// <summary>
        /// Reloads the CityDb and welcome values each time parameters are set; any exception is
        /// logged through LogError and not rethrown.
        /// </summary>
        protected override void OnParametersSet()
        {
            try
            {
                Calculate();
            }
            catch (Exception e)
            {
                LogError(e);
            }
        }

        /// <summary>
        /// Any exception from reading these three WelcomeData keys reaches the catch in
        /// OnParametersSet.
        /// </summary>
        private void Calculate()
        {
            CityDb = new Models.CityDb();
            PersonName = Global.WelcomeData["personName"];
            Gender = Global.WelcomeData["gender"];
            DateOfBirth = Global.WelcomeData["dateOfBirth"];
            ErrorMsg = "";
        }

        /// <summary>
        /// Handles a click in the pick list, and what the pick means depends on PlaceMode. In
        /// CountryMode the term is the country name, its ISO3 code is looked up by that name and
        /// the mode moves to CityMode, which shows the city input. Otherwise the id picks a city
        /// from CityDb. Both branches empty the list so it closes after a pick.
        /// </summary>
        public void SelectIt(int id, string term)
        {
            if (PlaceMode == CityCountryMode.CountryMode)
            {
                Country = term;
                CountryISO3 = CityDb.GetCountry(term).Iso3;
                Results = new List<(int oqId, string name)>();
                PlaceMode = CityCountryMode.CityMode;
            }
            else
            {
                City = term;
                CityId = id;
                Results = new List<(int oqId, string name)>();

                // The city record's coordinates and offset replace whatever was there, including
                // values typed in the manual view.
                var Cd = CityDb.GetCity(id);

                Lat = Cd.Lat;
                Lng = Cd.Lng;
                Timezone = Cd.TimeZone;
            }
            
            StateHasChanged();
        }

        /// <summary>
        /// Runs on every keystroke in the city box, with the text typed so far, before the box
        /// commits it to City.
        /// </summary>
        public void GetCities(Microsoft.AspNetCore.Components.ChangeEventArgs e)
        {
            GetCities(e.Value.ToString());
        }

        /// <summary>
        /// Empty text only clears the list. Any other text searches the picked country's cities,
        /// listing each as "name (Admin)". No match sets the invalid-place message.
        /// </summary>
        private void GetCities(string e)
        {
            ErrorMsg = "";
            string searchTerm = e.ToString();
            Results = new List<(int oqId, string name)>();
            if (searchTerm != "")
            {
                var Sres = CityDb.FindCities(searchTerm, CountryISO3);
                if (Sres != null && Sres.Count > 0)
                {
                    foreach (var res in Sres)
                    {
                        Results.Add((res.Id, res.CityName + " (" + res.Admin + ")"));
                    }
                }
                else
                {
                    ErrorMsg = Gen("errors", "invalidPlace");
                }
            }
            StateHasChanged();
        }
        /// <summary>
        /// Keystroke handler for the country box; clears the message before searching.
        /// </summary>
        public void GetCountries(Microsoft.AspNetCore.Components.ChangeEventArgs e)
        {
            ErrorMsg = "";
            // The city picked for the earlier country is dropped, so a city must be picked again.
            City = "";
            GetCountries(e.Value.ToString());
        }

        /// <summary>
        /// Switches back to CountryMode first, which hides the city input until a country is picked
        /// again. Matching countries fill the list by name, no match sets the invalid-country
        /// message, and empty text just clears the list.
        /// </summary>
        private void GetCountries(string e)
        {
            PlaceMode = CityCountryMode.CountryMode;
            string searchTerm = e;
            Results = new List<(int oqId, string name)>();
            if (searchTerm != "")
            {
                var Sres = CityDb.FindCountries(searchTerm);
                if (Sres != null && Sres.Count > 0)
                {
                    foreach (var res in Sres)
                    {
                        Results.Add((res.Id, res.CountryName));
                    }
                }
                else
                {
                    ErrorMsg = Gen("user", "invalidCountry");
                }
            }
            StateHasChanged();
        }

        /// <summary>
        /// The manual view shows whatever City, Country, Lat, Lng and Timezone already hold, such
        /// as values filled by a city pick.
        /// </summary>
        public void ShowAdvanced()
        {
            EntryMode = Mode.CustomPlace;
        }

        /// <summary>
        /// Saves only when Location is not blank, meaning City is set, and at least one of Lat and
        /// Lng is not zero; otherwise the invalid-place message is shown. Any exception on the way,
        /// from parsing or from the insert, is shown with its message instead.
        /// </summary>
        public void ProceedCity()
        {
            ErrorMsg = "";
            try
            {
                if (!string.IsNullOrWhiteSpace(Location))
                {
                    if (Lng != 0m || Lat != 0m)
                    {
                        // Gender is held as the text of a bool: "true" (in any case) maps to Man
                        // and "false" to Woman, while other text throws into the catch.
                        bool gend = bool.Parse(Gender);
                        var person = new Models.PersonsManager.Person();
                        person.Name = PersonName ?? "";
                        person.Longitude = Lng;
                        person.Latitude = Lat;
                        person.City = City;
                        person.Country = Country;
                        // The format uses a 12-hour clock with an AM/PM designator, so a time part
                        // of "083000PM" parses as 20:30:00.
                        person.DateOfBirth = DateTime.ParseExact(DateOfBirth, "yyyyMMddhhmmsstt", System.Globalization.CultureInfo.InvariantCulture);
                        person.DateUpdated = DateTime.Now;
                        person.Gender = gend ? Models.PersonsManager.Gender.Man : Models.PersonsManager.Gender.Woman;
                        person.GmtDiff = Timezone;
                        // The Person returned by Insert, not the one built here, becomes
                        // Global.Person before Global.CalcPerson is called.
                        person = Db.PersonsMgr.Insert(person);
                        Global.Person = person;
                        Global.CalcPerson();
                        Navigation.NavigateTo("/");
                        // Returning here skips the invalid-place message below.
                        return;
                    }
                }
                ErrorMsg = Gen("errors", "invalidPlace");
            }
            catch (Exception e)
            {
                ErrorMsg = e.Message + "\nPlease take a screenshot and contact our support";
            }
        }
        /// <summary>
        /// Only switches back to the search view. The manual inputs have already written into the
        /// properties as each one changed, so leaving by this button keeps those edits.
        /// </summary>
        public void BackCustom()
        {
            EntryMode = Mode.ChooseCity;
        }
        /// <summary>
        /// Same effect as BackCustom; the values entered are already stored.
        /// </summary>
        public void SaveCustom()
        {
            EntryMode = Mode.ChooseCity;
        }
        public void BackCity()
        {
            Navigation.NavigateTo("/welcome/birthdate");
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (EntryMode == Mode.ChooseCity)
            {
                BuildChooseCity(builder);
            }
            else if (EntryMode == Mode.CustomPlace)
            {
                BuildCustomPlace(builder);
            }
        }

        private void BuildChooseCity(RenderTreeBuilder builder)
        {
            // OpenFormArea uses sequence numbers 0 to 15, so this view goes on from 20; the
            // helpers wrap their content in regions, where numbering starts again, so their inner
            // numbers cannot collide with these.
            OpenFormArea(builder, null, null);
            AddHeading(builder, 20, Gen("welcome", "selBirthPlace"), Gen("welcome", "selPlaceDesc"));
            // The country box searches on each keystroke through GetCountries and writes Country
            // on change; the city box appears only in CityMode and is bound to City in the same
            // way.
            AddSearchInput(builder, 21, "input-group", "country-select", "Country Name in English", Country, value => Country = value, GetCountries);
            if (PlaceMode == CityCountryMode.CityMode)
            {
                AddSearchInput(builder, 22, "input-group my-2", "city-select", "City Name in English", City, value => City = value, GetCities);
            }

            // This wrapper is always emitted, and the list inside it only when Results has
            // entries.
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "input-group mb-2");
            if (Results.Count > 0)
            {
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "city-list");
                builder.OpenElement(27, "ul");
                builder.AddAttribute(28, "class", "city-list-ul");
                foreach (var result in Results)
                {
                    builder.OpenElement(29, "li");
                    // Each item's handler captures that item's own id and name, so a click picks
                    // the row that was clicked.
                    builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectIt(result.oqId, result.name)));
                    builder.AddMarkupContent(31, "<img src=\"img/location.png\" alt=\"image\">");
                    builder.OpenElement(32, "span");
                    builder.AddContent(33, result.name);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "input-group");
            builder.OpenElement(36, "input");
            builder.AddAttribute(37, "type", "button");
            builder.AddAttribute(38, "value", Gen("advanced"));
            // Opens the manual view.
            builder.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowAdvanced));
            builder.AddAttribute(40, "class", "btn btn-sm text-decoration-none advance-birth me-1 text-end text-white");
            builder.CloseElement();
            builder.CloseElement();

            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "err-msg");
                builder.AddAttribute(43, "style", "color:white;");
                builder.AddContent(44, ErrorMsg);
                builder.CloseElement();
            }

            // Proceed saves through ProceedCity, and Back returns to the birth-date step.
            AddNavButtons(builder, 45, "mt-2 ", ProceedCity, BackCity);
            CloseFormArea(builder);
        }

        /// <summary>
        /// Each input writes straight into a property on change. Latitude, longitude and offset are
        /// edited as separate degree, minute and sign fields that the Custom properties fold back
        /// into Lat, Lng and Timezone. Radios in a pair share a name, so the browser keeps one
        /// checked, and each is drawn checked from the flag's current value.
        /// </summary>
        private void BuildCustomPlace(RenderTreeBuilder builder)
        {
            const string firstLabelClass = "form-check-label text-white me-2 d-flex align-items-center";
            const string secondLabelClass = "form-check-label text-white d-flex align-items-center";

            OpenFormArea(builder, "padding-bottom:0px;", "m-4");
            AddHeading(builder, 20, Gen("welcome", "enterCoords"), Gen("welcome", "coordDesc"));

            AddCaption(builder, 21, Gen("OnlyPlace"));
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "d-flex align-items-center");
            AddTextInput(builder, 24, Gen("OnlyPlace"), City, value => City = value);
            builder.CloseElement();

            AddCaption(builder, 25, Gen("Cont"));
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "d-flex align-items-center");
            AddTextInput(builder, 28, Gen("Cont"), Country, value => Country = value);
            builder.CloseElement();

            AddCaption(builder, 29, Gen("Lat"));
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "d-flex align-items-center");
            AddNumberInput(builder, 32, Gen("Degrees"), CustomLatDegree, value => CustomLatDegree = value);
            AddNumberInput(builder, 33, Gen("minutes"), CustomLatMinute, value => CustomLatMinute = value);
            AddRadio(builder, 34, "form-check mx-1", "latns", "latn", CustomLatN, () => CustomLatN = true, firstLabelClass, "N");
            AddRadio(builder, 35, "form-check mx-1", "latns", "lats", !CustomLatN, () => CustomLatN = false, secondLabelClass, "S");
            builder.CloseElement();

            AddCaption(builder, 36, Gen("Long"));
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "d-flex align-items-center");
            AddNumberInput(builder, 39, Gen("Degrees"), CustomLngDegree, value => CustomLngDegree = value);
            AddNumberInput(builder, 40, Gen("minutes"), CustomLngMinute, value => CustomLngMinute = value);
            AddRadio(builder, 41, "form-check mx-1", "lngEw", "lnge", CustomLngE, () => CustomLngE = true, firstLabelClass, "E");
            AddRadio(builder, 42, "form-check mx-1", "lngEw", "lngw", !CustomLngE, () => CustomLngE = false, secondLabelClass, "W");
            builder.CloseElement();

            AddCaption(builder, 43, Gen("timezone"));
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "d-flex align-items-center");
            AddRadio(builder, 46, "form-check mx-2", "tzposneg", "tzplus", CustomTzPosNeg, () => CustomTzPosNeg = true, firstLabelClass, "+");
            AddRadio(builder, 47, "form-check mx-2", "tzposneg", "tzneg", !CustomTzPosNeg, () => CustomTzPosNeg = false, secondLabelClass, "-");
            AddNumberInput(builder, 48, Gen("hour"), CustomTimezoneHour, value => CustomTimezoneHour = value);
            AddNumberInput(builder, 49, Gen("minute"), CustomTimezoneMinute, value => CustomTimezoneMinute = value);
            builder.CloseElement();

            // Both buttons here return to the search view, where ProceedCity does the saving.
            AddNavButtons(builder, 50, "mt-2", SaveCustom, BackCustom);
            CloseFormArea(builder);
        }

        /// <summary>
        /// Opens the nested elements that wrap both views, ending inside the form, and leaves them
        /// open for CloseFormArea. A null style or class leaves that attribute out. Attributes are
        /// added here, right after their element opens, because the builder accepts attributes only
        /// before any child content.
        /// </summary>
        private static void OpenFormArea(RenderTreeBuilder builder, string areaStyle, string formClass)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "page");
            builder.AddAttribute(2, "class", "bg-2");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "page-content mx-2");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "add-form-sec ");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "container");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "login-area");
            if (areaStyle != null)
            {
                builder.AddAttribute(11, "style", areaStyle);
            }
            builder.OpenElement(12, "form");
            builder.AddAttribute(13, "action", "#");
            builder.AddAttribute(14, "method", "post");
            if (formClass != null)
            {
                builder.AddAttribute(15, "class", formClass);
            }
        }

        /// <summary>
        /// Must follow exactly one OpenFormArea, after every element opened in between has been
        /// closed.
        /// </summary>
        private static void CloseFormArea(RenderTreeBuilder builder)
        {
            // form, login-area, container, add-form-sec, page-content, page
            for (int i = 0; i < 6; i++)
            {
                builder.CloseElement();
            }
        }

        /// <summary>
        /// The title goes into an h6 and the description is added as a caption, all inside one
        /// region at the given sequence number.
        /// </summary>
        private static void AddHeading(RenderTreeBuilder builder, int sequence, string title, string description)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h6");
            builder.AddAttribute(1, "class", "text-white wel-title");
            builder.AddContent(2, title);
            builder.CloseElement();
            AddCaption(builder, 3, description);
            builder.CloseRegion();
        }

        /// <summary>
        /// Used alone for the manual view's field labels and inside AddHeading for descriptions.
        /// </summary>
        private static void AddCaption(RenderTreeBuilder builder, int sequence, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "dim-text text-white mb-3");
            builder.AddContent(2, text);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Puts two handlers on one text box. oninput runs the search on each keystroke with the
        /// text so far, while the onchange binder writes the text into the property only when the
        /// change is committed. SetUpdatesAttributeName marks value as the attribute that onchange
        /// updates, the same pairing Blazor uses for bound inputs.
        /// </summary>
        private void AddSearchInput(RenderTreeBuilder builder, int sequence, string groupClass, string id, string placeholder, string value, Action<string> setValue, Action<ChangeEventArgs> onInput)
        {
            builder.OpenRegion(sequence);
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
            builder.CloseRegion();
        }

        /// <summary>
        /// A bound text box; the property is written on change, not on each keystroke.
        /// </summary>
        private void AddTextInput(RenderTreeBuilder builder, int sequence, string placeholder, string value, Action<string> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "text");
            builder.AddAttribute(2, "class", "form-control mx-6 mb-3");
            builder.AddAttribute(3, "placeholder", placeholder);
            builder.AddAttribute(4, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// A text box bound to an int: the binder converts the committed text to a number before
        /// calling setValue, and the current value is formatted back for display.
        /// </summary>
        private void AddNumberInput(RenderTreeBuilder builder, int sequence, string placeholder, int value, Action<int> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "text");
            builder.AddAttribute(2, "class", "form-control mx-2 mb-3");
            builder.AddAttribute(3, "placeholder", placeholder);
            builder.AddAttribute(4, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// checked comes from isChecked on each render, and choosing the radio calls onSelect,
        /// which sets the flag that renders it checked next time; the label's for attribute ties it
        /// to the input's id.
        /// </summary>
        private void AddRadio(RenderTreeBuilder builder, int sequence, string divClass, string name, string id, bool isChecked, Action onSelect, string labelClass, string label)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", divClass);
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
            builder.AddContent(12, label);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Proceed is drawn before Back, and each calls its action on click.
        /// </summary>
        private void AddNavButtons(RenderTreeBuilder builder, int sequence, string cssClass, Action onProceed, Action onBack)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            AddButton(builder, 2, Gen("proceed"), onProceed);
            AddButton(builder, 3, Gen("back"), onBack);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// An input of type button, so a click runs onClick without submitting the surrounding
        /// form.
        /// </summary>
        private void AddButton(RenderTreeBuilder builder, int sequence, string value, Action onClick)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddAttribute(2, "type", "button");
            builder.AddAttribute(3, "class", "btn mt-3 text-white next-btn w-100");
            builder.AddAttribute(4, "value", value);
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
