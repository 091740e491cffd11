

/*
 * Edits a stored person's birth details in a Blazor page reached by person id, and builds its
 * markup by hand in BuildRenderTree. OnParametersSet loads the person into editable properties.
 * EntryMode switches the one component between three screens: the main form, a country-then-city
 * search, and manual entry of place, coordinates and time zone. The search screen uses Results for
 * both country and city lookups, and CountryMode tells SelectIt which kind is listed; picking a
 * city fills Lat, Lng and Timezone. Add validates, saves a new Person with the same id through
 * Db.PersonsMgr.Update, refreshes Global when that person is the current one, and returns to the
 * person list.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using static KundaliSuperApp.Models.PersonsManager;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.People
{
    /// <summary>
    /// The int constraint lets only whole-number segments reach this page. The segment fills
    /// PersonId, which Calculate uses to load the person each time parameters are set.
    /// </summary>
    [Route("/people/editperson/{personId:int}")]
    public class EditPerson : BaseComponent
    {
        /// <summary>
        /// The four validity flags start true and only IsValid sets them false. Each adds the
        /// not-valid class to its input on the next render. The input's oninput handler sets the
        /// flag back to true, and for the place flag GetCities does it.
        /// </summary>
        private bool isValidName = true;

        private bool isValidTime = true;

        private bool isValidDate = true;

        private bool isValidPlace = true;

        /// <summary>
        /// The person as loaded in Calculate. Add saves a separately built Person, so this object
        /// keeps the loaded values after a save.
        /// </summary>
        public Person Person;

        [Inject]
        private Encrypto Encrypter { get; set; }

        [Inject]
        private Globals Global { get; set; }

        [Inject]
        private NavManager Nav { get; set; }

        [Inject]
        private Database Db { get; set; }

        [Inject]
        private IJSRuntime JSRunTime { get; set; } = null!;

        [Inject]
        private HttpClient HttpClient { get; set; } = null!;

        [Inject]
        private NavigationManager Navigation { get; set; }

        /// <summary>
        /// Picks which of the three screens BuildRenderTree draws. It starts at the main form. The
        /// Back buttons and the manual screen's Proceed return to the main form at once; Proceed on
        /// the search screen returns only after IsCityCountryValid passes.
        /// </summary>
        public Mode EntryMode { get; set; } = Mode.AddPerson;

        /// <summary>
        /// Country name as typed or picked. Place and IsCityCountryValid read it, and GetCountry
        /// uses it to recover the country code.
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// Country code passed to FindCities so that city searches stay within one country.
        /// Calculate sets it only when the stored country name is found. SelectIt sets it to
        /// whatever GetCountry returns for the picked name, which is null when nothing is found.
        /// </summary>
        public string CountryISO3 { get; set; }
        /// <summary>
        /// Whether the city search box is drawn on the search screen. Typing in the country box
        /// hides it, and picking a country or opening the screen through ChooseCity shows it.
        /// </summary>
        public bool ShowCity { get; set; } = false;

        public string City { get; set; }

        /// <summary>
        /// Id of the city picked from search hits. Calculate does not set it, so it is 0 after
        /// loading. A 0 makes IsCityCountryValid fail, so leaving the search screen by Proceed
        /// needs a city picked there.
        /// </summary>
        public int CityId { get; set; }

        /// <summary>
        /// The place text is built only when both City and Country are non-empty: City Paris with
        /// Country France gives "Paris (France)". Otherwise it is empty, and IsValid rejects that.
        /// The setter discards its value, so the place box's binder cannot change it.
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
        /// The saved date of birth is rebuilt in Add from the date part of BirthDate and the time
        /// part of BirthTime.
        /// </summary>
        public DateTime BirthDate { get; set; }

        public DateTime BirthTime { get; set; }

        /// <summary>
        /// Latitude and longitude in signed decimal degrees. Negative means south or west, as
        /// CustomLatN and CustomLngE read it.
        /// </summary>
        public decimal Lat { get; set; }

        public decimal Lng { get; set; }

        /// <summary>
        /// Offset from GMT in decimal hours, where 5.5 means five hours thirty minutes. It is read
        /// from GmtDiff and written back to it, and picking a city replaces it with that city's
        /// TimeZone.
        /// </summary>
        public decimal Timezone { get; set; }

        /// <summary>
        /// True stands for Gender.Man, as set in Calculate and by the male radio button.
        /// </summary>
        public bool Gender { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Search hits drawn as a clickable list. It holds countries or cities, as CountryMode
        /// says. Each search or pick replaces it with a new list rather than clearing the old one.
        /// </summary>
        public List<(int Id, string Name)> Results { get; set; } = new List<(int Id, string Name)>();

        /// <summary>
        /// True after a country search and false after a city search, so SelectIt knows whether a
        /// clicked Id and Name belong to a country or to a city.
        /// </summary>
        bool CountryMode { get; set; } = false;

        /// <summary>
        /// Message drawn under the active screen when non-empty. Each validation or lookup failure
        /// overwrites it, so only one message shows at a time.
        /// </summary>
        public string ErrorMsg { get; set; }

        /// <summary>
        /// Filled by the router from the route segment.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public int PersonId { get; set; } = default!;

        (string Country, string City, int CityId) CityBkup;

        /// <summary>
        /// Created anew in each Calculate. It serves every country and city lookup made by the
        /// search handlers and validation.
        /// </summary>
        public CityDb CityDb { get; set; }

        /// <summary>
        /// Screens of this component. BuildRenderTree tests them in this order and draws nothing
        /// for any other value.
        /// </summary>
        public enum Mode
        {
            AddPerson = 1,
            ChooseCity = 2,
            CustomPlace = 3,
        }

        /// <summary>
        /// Runs whenever parameters are set, including a new PersonId on the same instance. The
        /// form then reloads from storage, and unsaved edits are lost. Any exception thrown by
        /// TestNull or Calculate sends the user to the welcome page.
        /// </summary>
        protected override void OnParametersSet()
        {
            try
            {
                TestNull();
                Calculate();
            }
            catch { Navigation.NavigateTo("/welcome/index"); }
        }

        /// <summary>
        /// Copies the stored person into the editable properties. If Get returns null, reading
        /// Person.Name throws, and the catch navigates to the welcome page, keeping any properties
        /// already set.
        /// </summary>
        private void Calculate()
        {
            try
            {
                CityDb = new CityDb();
                Person = Db.PersonsMgr.Get(PersonId);
                Name = Person.Name;
                Gender = Person.Gender == KundaliSuperApp.Models.PersonsManager.Gender.Man;
                City = Person.City;
                Country = Person.Country;
                // Looked up from the stored country name to recover CountryISO3, which the city
                // search needs before any country is picked again.
                CityDb.Country country = CityDb.GetCountry(this.Country);
                // Both take the full stored value. The date input shows only BirthDate's date, and
                // the time input shows only BirthTime's time.
                BirthDate = Person.DateOfBirth;
                BirthTime = Person.DateOfBirth;
                Lat = Person.Latitude;
                Lng = Person.Longitude;
                Timezone = Person.GmtDiff;
                if (country != null)
                {
                    CountryISO3 = country?.Iso3;
                }
            }
            catch
            {
                Navigation.NavigateTo("/welcome/index");
            }
        }

        /// <summary>
        /// Date shown as dd-MM-yyyy. The setter expects the same order, split on hyphens:
        /// "25-12-1990" gives day 25, month 12 and year 1990. Fewer than three parts, or parts that
        /// are not numbers, make the setter throw.
        /// </summary>
        public string DispBirthDate
        {
            get
            {
                return this.BirthDate.ToString("dd-MM-yyyy");
            }

            set
            {
                var tab = value.Split('-');
                this.BirthDate = new DateTime(Convert.ToInt32(tab[2]), Convert.ToInt32(tab[1]), Convert.ToInt32(tab[0]));
            }
        }

        public string DispBirthTime
        {
            get
            {
                // Shown on a 12-hour clock with seconds and a marker, such as "02:05:09 PM".
                return this.BirthTime.ToString("hh:mm:ss tt");
            }

            set
            {
                // "02:05:09 PM" splits into "02", "05" and "09 PM", so the third part carries both
                // the seconds and the AM/PM marker.
                var tab = value.Split(':');
                int hour = Convert.ToInt32(tab[0]);
                // With a marker present, 12 becomes 0 first. Then 12 AM is midnight, and 12 PM is
                // 0 plus the 12 hours added below. 02 PM gives 2 here and 14 after the addition.
                if (tab[2].Contains("AM") || tab[2].Contains("PM"))
                {
                    hour %= 12;
                }

                // Seconds are the first two characters of the third part, and the date comes from
                // BirthDate. Add later takes only the hour, minute and second from this value.
                this.BirthTime = new DateTime(this.BirthDate.Year, this.BirthDate.Month, this.BirthDate.Day, hour, Convert.ToInt32(tab[1]), Convert.ToInt32(tab[2].Substring(0, 2)));
                if (tab[2].Contains("PM"))
                {
                    this.BirthTime = this.BirthTime.AddHours(12);
                }
            }
        }

        public int CustomTimezoneHour
        {
            get
            {
                // Whole hours of the offset without sign: 5.5 and -5.5 both give 5.
                return Math.Abs((int)decimal.Truncate(this.Timezone));
            }

            set
            {
                // Replaces the whole hours and keeps the fraction and the sign. From 5.5, setting
                // 6 gives 5.5 - 5 + 6 = 6.5. From -3.5, setting 4 gives -0.5 - 4 = -4.5.
                Timezone = Timezone - decimal.Truncate(Timezone) + (Timezone < 0 ? -value : value);
            }
        }

        public int CustomTimezoneMinute
        {
            get
            {
                // Minutes of the offset without sign. For 5.75 the fraction 0.75 times 60 gives
                // 45. For -3.5 it gives -30, shown as 30.
                return Math.Abs((int)Math.Round((60 * (Timezone - decimal.Truncate(Timezone))), 2));
            }

            set
            {
                // Rebuilds the offset from its whole hours and the minutes with the offset's sign.
                // The minutes become a fraction rounded to two places: 30 gives 0.5 and 45 gives
                // 0.75.
                Timezone = decimal.Truncate(Timezone) + Math.Round((decimal)(Timezone < 0 ? -value : value) / 60, 2);
            }
        }

        //
        // Summary:
        //     Gets or sets the degree for latitude.
        //
        // Value:
        //     The degree for latitude.
        public int CustomLatDegree
        {
            get
            {
                // Whole degrees without sign; 12.5 gives 12 and -33.87 gives 33.
                return Math.Abs((int)decimal.Truncate(this.Lat));
            }

            set
            {
                // Replaces the whole degrees and keeps the fractional part and hemisphere. From
                // 12.5, setting 20 gives 20.5. From -33.5, setting 34 gives -0.5 - 34 = -34.5.
                Lat = Lat - decimal.Truncate(Lat) + (Lat < 0 ? -value : value);
            }
        }

        //
        // Summary:
        //     Gets or sets the minutes for latitude.
        //
        // Value:
        //     The minutes for latitude.
        public int CustomLatMinute
        {
            get
            {
                // The fraction times 60, rounded and unsigned, so 28.5 and -28.5 give 30 minutes.
                var temp1 = (this.Lat - decimal.Truncate(Lat));
                temp1 *= 60;
                return Math.Abs((int)Math.Round(temp1));
            }

            set
            {
                // Minutes become a fraction of a degree, rounded to five places: 15 gives 0.25 and
                // 20 gives 0.33333. The fraction takes the hemisphere's sign and is added to the
                // whole degrees.
                decimal tmp = Math.Round((decimal)(Lat < 0 ? -value : value) / 60, 5);
                this.Lat = decimal.Truncate(Lat) + tmp;
            }
        }

        //
        // Summary:
        //     Gets or sets the degree for longitude.
        //
        // Value:
        //     The degree for longitude.
        public int CustomLngDegree
        {
            get
            {
                return Math.Abs((int)decimal.Truncate(this.Lng));
            }

            set
            {
                // Same rule as for latitude degrees: from -77.25, setting 78 gives -78.25.
                Lng = Lng - decimal.Truncate(Lng) + (Lng < 0 ? -value : value);
            }
        }

        //
        // Summary:
        //     Gets or sets the minutes for longitude.
        //
        // Value:
        //     The minutes for longitude.
        public int CustomLngMinute
        {
            get
            {
                // Same calculation as CustomLatMinute: 77.75 gives 0.75 times 60, which is 45, and
                // -77.75 gives 45 as well.
                var temp1 = (this.Lng - decimal.Truncate(Lng));
                temp1 *= 60;
                return Math.Abs((int)Math.Round(temp1));
            }

            set
            {
                // Same rule as for latitude. For example, with 77 degrees set, 30 minutes makes
                // the longitude 77.5, or -77.5 west.
                decimal tmp = Math.Round((decimal)(Lng < 0 ? -value : value) / 60, 5);
                Lng = decimal.Truncate(Lng) + tmp;
            }
        }

        public bool CustomLatN
        {
            get
            {
                // North means strictly above zero, so the N radio is checked only for a positive
                // latitude.
                return this.Lat > 0;
            }

            set
            {
                // Keeps the size and sets only the sign: 12.5 with false becomes -12.5, and -12.5
                // with true becomes 12.5.
                Lat = value ? Math.Abs(Lat) : -Math.Abs(Lat);
            }
        }

        //
        // Summary:
        //     Gets or sets a value indictating of longitude is east.
        //
        // Value:
        //     True if longitude is east.
        public bool CustomLngE
        {
            get
            {
                return this.Lng > 0;
            }

            set
            {
                // Keeps the size and sets only the sign, as for latitude: 77.5 with false becomes
                // -77.5.
                Lng = value ? Math.Abs(Lng) : -Math.Abs(Lng);
            }
        }

        public bool CustomTzPosNeg
        {
            get
            {
                // True only for an offset above zero. The setter keeps the hours and minutes and
                // flips only the sign, so 5.5 with false becomes -5.5.
                return Timezone > 0;
            }

            set
            {
                Timezone = value ? Math.Abs(Timezone) : -Math.Abs(Timezone);
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Runs once, after the first render. EntryMode starts as AddPerson, so the main
                // form with the dtBirthDate and dtBirthTime inputs is on the page when
                // setDateRollers is invoked.
                await this.JSRunTime.InvokeVoidAsync("setDateRollers");
            }
        }

        /// <summary>
        /// Handles a click on a search hit. In country mode it stores the picked name and its code,
        /// empties the list and shows the city box. In city mode it stores the city name and id and
        /// copies the city's coordinates and time zone, which overwrites any values entered on the
        /// manual screen. StateHasChanged asks for a render with the new values.
        /// </summary>
        public void SelectIt(int id, string term)
        {
            if (CountryMode)
            {
                this.Country = term;
                CityDb.Country country = CityDb.GetCountry(term);
                CountryISO3 = country?.Iso3;
                Results = new List<(int Id, string Name)>();
                ShowCity = true;
            }
            else
            {
                this.City = term;
                this.CityId = id;
                Results = new List<(int Id, string Name)>();
                // GetCity is given the id that came with the clicked hit, and Lat, Lng and
                // Timezone take the values it returns.
                CityDb.City place = CityDb.GetCity(id);
                Lat = place.Lat;
                Lng = place.Lng;
                this.Timezone = place.TimeZone;
            }

            StateHasChanged();
        }

        public void GetCities(ChangeEventArgs e)
        {
            // Typing in the city box removes an earlier place error and its not-valid mark before
            // the new search runs.
            isValidPlace = true;
            ErrorMsg = string.Empty;
            GetCities(e.Value.ToString());
        }
        /// <summary>
        /// Rebuilds Results from FindCities for the typed text within CountryISO3 and labels each
        /// hit as "Name (Admin)". Empty text gives an empty list and no message. No hits set the
        /// noCity message; with hits, ErrorMsg stays as the public overload left it, which is
        /// empty.
        /// </summary>
        private void GetCities(string search)
        {
            string place = search.ToString();
            // Set before the list is filled, so a click on any hit is treated as a city.
            CountryMode = false;
            Results = new List<(int Id, string Name)>();
            if (place != "")
            {
                var cities = CityDb.FindCities(place, CountryISO3);
                if (cities != null && cities.Count > 0)
                {
                    foreach (var city in cities)
                    {
                        this.Results.Add(new(city.Id, city.CityName + " (" + city.Admin + ")"));
                    }
                }
                else
                {
                    ErrorMsg = Gen("user", "noCity");
                }
            }

            this.StateHasChanged();
        }

        /// <summary>
        /// Typing in the country box hides the city box until a country is picked again. That way
        /// the city search is not shown beside a country that has not been selected, and a city
        /// picked for the earlier country is dropped.
        /// </summary>
        public void GetCountries(ChangeEventArgs e)
        {
            ShowCity = false;
            CityId = 0;
            GetCountries(e.Value.ToString());
        }
        /// <summary>
        /// Same pattern as the city search, but over FindCountries and with no country filter. Here
        /// each path sets ErrorMsg: it is cleared for empty text or when there are hits, and set to
        /// noCountry when nothing matches.
        /// </summary>
        private void GetCountries(string country)
        {
            // Marks Results as countries for SelectIt.
            CountryMode = true;
            Results = new List<(int Id, string Name)>();
            if (country != "")
            {
                var countries = CityDb.FindCountries(country);
                if (countries != null && countries.Count > 0)
                {
                    ErrorMsg = string.Empty;
                    foreach (var countr in countries)
                    {
                        this.Results.Add(new(countr.Id, countr.CountryName));
                    }
                }
                else
                {
                    ErrorMsg = Gen("user", "noCountry");
                }
            }
            else
            {
                ErrorMsg = string.Empty;
            }

            this.StateHasChanged();
        }

        public void ShowAdvanced()
        {
            // The manual screen's inputs write City, Country, Lat, Lng and Timezone directly, so
            // those properties already hold the edits when it is left.
            EntryMode = Mode.CustomPlace;
        }

        public void Add()
        {
            // Saves only when IsValid passes. Otherwise the flag and message set by IsValid appear
            // on the next render, and the page stays open.
            if (IsValid())
            {
                // A new Person, so only the fields set below are passed to Update; the Person
                // loaded in Calculate is not changed.
                Person newper = new Person();
                newper.Name = this.Name;
                newper.Longitude = Lng;
                newper.Latitude = Lat;
                newper.City = this.City;
                newper.Country = this.Country;
                // Date from BirthDate and time from BirthTime: 25-12-1990 with 02:05:09 PM gives
                // 1990-12-25 14:05:09. Milliseconds are not carried over.
                newper.DateOfBirth = new System.DateTime(this.BirthDate.Year, this.BirthDate.Month, this.BirthDate.Day, this.BirthTime.Hour, this.BirthTime.Minute, this.BirthTime.Second);
                newper.DateUpdated = DateTime.Now;
                // True is written as 1 and false as 0. Calculate reads true only for Gender.Man,
                // so a save followed by a reload keeps the choice only while Gender.Man is 1.
                newper.Gender = (Gender)(Gender ? 1 : 0);
                newper.GmtDiff = this.Timezone;
                // Carries the route id, so Update receives the same id the person was loaded with.
                newper.Id = PersonId;
                Db.PersonsMgr.Update(newper);
                // Only when the edited person is the current one does the saved person replace
                // Global.Person and get recalculated.
                if (Global.Person?.Id == PersonId)
                {
                    this.Global.Person = newper;
                    Global.CalcPerson();
                    this.StateHasChanged();
                }
                // Returns to the person list without a full page load and without replacing the
                // history entry. Each save that passes validation leaves this page.
                Navigation.NavigateTo("/people/persons", false, false);
            }
        }

        /// <summary>
        /// Checks in a fixed order and stops at the first failure, setting that field's flag and
        /// ErrorMsg. Place fails when either City or Country is empty, since the Place getter then
        /// returns an empty string.
        /// </summary>
        public bool IsValid()
        {
            if (string.IsNullOrEmpty(Name))
            {
                isValidName = false;
                ErrorMsg = Gen("user", "enterName");
                return false;
            }

            if (string.IsNullOrEmpty(DispBirthDate))
            {
                isValidDate = false;
                ErrorMsg = Gen("user", "enterDate");
                return false;
            }

            if (string.IsNullOrEmpty(DispBirthTime))
            {
                isValidTime = false;
                ErrorMsg = Gen("user", "enterTime");
                return false;
            }

            if (string.IsNullOrEmpty(Place))
            {
                ErrorMsg = Gen("user", "enterPlace");
                isValidPlace = false;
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

            // Cleared only when every check passes.
            ErrorMsg = string.Empty;
            return true;
        }

        public void ChooseCity()
        {
            // Saves Country, City and CityId before the search screen changes them, so BackCity
            // can put them back.
            CityBkup = (Country, City, CityId);
            // Shows the city box at once, beside whichever country is already set.
            ShowCity = true;
            EntryMode = Mode.ChooseCity;
        }

        public void ProceedCity()
        {
            // Leaves the search screen only when the country is known and a city was picked.
            // Otherwise the message from IsCityCountryValid shows, and the screen stays.
            if (IsCityCountryValid())
            {
                EntryMode = Mode.AddPerson;
            }
        }

        /// <summary>
        /// Checks the current country name through GetCountry first, so a typed name that is not
        /// found fails even with a city picked. CityId 0 fails next.
        /// </summary>
        bool IsCityCountryValid()
        {
            string selcountry = Country;
            if (CityDb.GetCountry(selcountry) == null)
            {
                ErrorMsg = Gen("user", "invalidCountry");
                return false;
            }
            else if (CityId == 0)
            {
                ErrorMsg = Gen("errors", "invalidPlace");
                return false;
            }

            return true;
        }

        public void BackCustom()
        {
            // Back and Proceed on the manual screen both only return to the main form, because its
            // binders have already written each change into the properties.
            EntryMode = Mode.AddPerson;
        }

        public void SaveCustom()
        {
            EntryMode = Mode.AddPerson;
        }

        public void BackCity()
        {
            // Restores the Country, City and CityId saved by ChooseCity, then returns to the main
            // form.
            Country = CityBkup.Country;
            City = CityBkup.City;
            CityId = CityBkup.CityId;
            EntryMode = Mode.AddPerson;
        }

        /// <summary>
        /// Hand-written render tree with one branch for each Mode. Sequence numbers are fixed
        /// literals tied to source positions, and each branch uses its own range, starting at 0,
        /// 120 and 180. The renderer's diff matches elements between renders by these numbers, so
        /// they must stay constant and must not be computed at run time.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (EntryMode == Mode.AddPerson)
            {
                // Main form: gender radios, name, date, time and place inputs, an Advanced link,
                // the error line and the Proceed button.
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "con-detail-container mx-0 mt-3");
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "add-form-sec");
                builder.OpenElement(4, "form");
                builder.AddAttribute(5, "action", "#");
                builder.AddAttribute(6, "method", "post");
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "container-fluid");

                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "gender d-flex justify-content-center mb-1 mt-3");
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "form-check");
                builder.OpenElement(13, "input");
                builder.AddAttribute(14, "class", "form-check-input");
                // checked follows Gender on each render, and the onchange handler sets Gender when
                // this radio is picked.
                builder.AddAttribute(15, "checked", Gender);
                builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => { Gender = true; }));
                builder.AddAttribute(17, "type", "radio");
                builder.AddAttribute(18, "name", "gender");
                builder.AddAttribute(19, "id", "optMale");
                builder.CloseElement();
                builder.OpenElement(20, "label");
                builder.AddAttribute(21, "class", "form-check-label me-3 d-flex align-items-center");
                builder.AddAttribute(22, "for", "optMale");
                builder.AddMarkupContent(23, "<img src=\"img/man.png\" width=\"16\">");
                builder.AddContent(24, Gen("Male"));
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "form-check");
                builder.OpenElement(27, "input");
                builder.AddAttribute(28, "class", "form-check-input");
                builder.AddAttribute(29, "type", "radio");
                builder.AddAttribute(30, "name", "gender");
                builder.AddAttribute(31, "id", "optFemale");
                builder.AddAttribute(32, "checked", !Gender);
                builder.AddAttribute(33, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => { Gender = false; }));
                builder.CloseElement();
                builder.OpenElement(34, "label");
                builder.AddAttribute(35, "class", "form-check-label d-flex align-items-center");
                builder.AddAttribute(36, "for", "optFemale");
                builder.AddMarkupContent(37, "<img src=\"img/girl.png\" width=\"16\">");
                builder.AddContent(38, Gen("Female"));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "class", "row my-3");

                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "col-12");
                builder.OpenElement(43, "label");
                builder.AddAttribute(44, "for");
                builder.AddAttribute(45, "class", "d-flex align-items-center ");
                builder.AddMarkupContent(46, "<img src=\"img/user-o.png\" class=\"mx-1\" width=\"14\" alt>");
                builder.AddContent(47, Gen("Name"));
                builder.CloseElement();
                builder.OpenElement(48, "input");
                builder.AddAttribute(49, "type", "text");
                // Adds not-valid while isValidName is false. Typing clears the flag and the
                // message through oninput, while the name itself is bound on change.
                builder.AddAttribute(50, "class", "form-control mb-3 " + (isValidName ? "" : "not-valid"));
                builder.AddAttribute(51, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, () =>
                {
                    isValidName = true;
                    ErrorMsg = string.Empty;
                }));
                builder.AddAttribute(52, "placeholder", "Name");
                // value and onchange make a two-way binding. SetUpdatesAttributeName tells the
                // renderer that onchange updates the value attribute.
                builder.AddAttribute(53, "value", BindConverter.FormatValue(Name));
                builder.AddAttribute(54, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Name = value, Name));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(55, "div");
                builder.AddAttribute(56, "class", "col-6");
                builder.OpenElement(57, "label");
                builder.AddAttribute(58, "for");
                builder.AddAttribute(59, "class", "d-flex align-items-center ");
                builder.AddMarkupContent(60, "<img src=\"img/calendar-o.png\" class=\"mx-1\" width=\"14\" alt>");
                builder.AddContent(61, Gen("dob"));
                builder.CloseElement();
                builder.OpenElement(62, "input");
                // Readonly, so the user cannot type here. Its value reaches the component through
                // the change event and is parsed by the DispBirthDate setter.
                builder.AddAttribute(63, "readonly");
                builder.AddAttribute(64, "class", "form-control text-center mb-3 " + (isValidDate ? "" : "not-valid"));
                builder.AddAttribute(65, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, () =>
                {
                    isValidDate = true;
                    ErrorMsg = string.Empty;
                }));
                builder.AddAttribute(66, "type", "text");
                builder.AddAttribute(67, "id", "dtBirthDate");
                builder.AddAttribute(68, "placeholder", "Select Date");
                builder.AddAttribute(69, "value", BindConverter.FormatValue(DispBirthDate));
                builder.AddAttribute(70, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => DispBirthDate = value, DispBirthDate));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(71, "div");
                builder.AddAttribute(72, "class", "col-6");
                builder.OpenElement(73, "label");
                builder.AddAttribute(74, "for");
                builder.AddAttribute(75, "class", "d-flex align-items-center ");
                builder.AddMarkupContent(76, "<img src=\"img/time-o.png\" class=\"mx-1\" width=\"14\" alt>");
                builder.AddContent(77, Gen("tim"));
                builder.CloseElement();
                builder.OpenElement(78, "input");
                builder.AddAttribute(79, "readonly");
                builder.AddAttribute(80, "class", "form-control text-center mb-3 " + (isValidTime ? "" : "not-valid"));
                builder.AddAttribute(81, "type", "text");
                builder.AddAttribute(82, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, () =>
                {
                    isValidTime = true;
                    ErrorMsg = string.Empty;
                }));
                builder.AddAttribute(83, "id", "dtBirthTime");
                builder.AddAttribute(84, "placeholder", "Select Time");
                builder.AddAttribute(85, "value", BindConverter.FormatValue(DispBirthTime));
                // Same binding as the date input, with the DispBirthTime setter parsing the
                // 12-hour text on change.
                builder.AddAttribute(86, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => DispBirthTime = value, DispBirthTime));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(87, "div");
                builder.AddAttribute(88, "class", "col-12");
                builder.OpenElement(89, "label");
                builder.AddAttribute(90, "for");
                builder.AddAttribute(91, "class", "d-flex align-items-center ");
                builder.AddMarkupContent(92, "<img src=\"img/pin-o.png\" class=\"mx-1\" width=\"14\" alt>");
                builder.AddContent(93, Gen("Pob"));
                builder.CloseElement();
                builder.OpenElement(94, "input");
                // Clicking the readonly place box opens the search screen instead of editing text.
                // The box shows the Place built from City and Country.
                builder.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ChooseCity));
                builder.AddAttribute(96, "readonly");
                builder.AddAttribute(97, "class", "form-control text-center mb-3 " + (isValidPlace ? "" : "not-valid"));
                builder.AddAttribute(98, "type", "text");
                builder.AddAttribute(99, "id", "txtPlace");
                builder.AddAttribute(100, "placeholder", Gen("selectPlace"));
                builder.AddAttribute(101, "value", BindConverter.FormatValue(Place));
                builder.AddAttribute(102, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Place = value, Place));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.OpenElement(103, "div");
                builder.AddAttribute(104, "class", "text-end");
                builder.OpenElement(105, "input");
                builder.AddAttribute(106, "type", "button");
                builder.AddAttribute(107, "class", "btn btn-link btn-sm text-decoration-none advance-birth me-1");
                builder.AddAttribute(108, "data-bs-toggle", "modal");
                builder.AddAttribute(109, "value", Gen("advanced"));
                // The Advanced button opens the manual entry screen through ShowAdvanced.
                builder.AddAttribute(110, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowAdvanced));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();

                // Error line drawn only when a message is set.
                if (!string.IsNullOrEmpty(ErrorMsg))
                {
                    builder.OpenElement(111, "div");
                    builder.AddAttribute(112, "class", "err-msg");
                    builder.AddContent(113, ErrorMsg);
                    builder.CloseElement();
                }

                builder.OpenElement(114, "input");
                builder.AddAttribute(115, "type", "button");
                // Proceed calls Add, which validates, saves and navigates.
                builder.AddAttribute(116, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Add));
                builder.AddAttribute(117, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(118, "value", Gen("proceed"));
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            else if (EntryMode == Mode.ChooseCity)
            {
                // Search screen: a country box, a city box once a country is picked, the list of
                // hits, a hint while fields are empty, the error line, and Proceed and Back.
                builder.OpenElement(120, "div");
                builder.AddAttribute(121, "class", "con-detail-container mx-0 mt-3 mx-4");

                builder.OpenElement(122, "div");
                builder.AddAttribute(123, "class", "input-group mb-3");
                builder.OpenElement(124, "input");
                builder.AddAttribute(125, "type", "text");
                builder.AddAttribute(126, "class", "form-control rounded-2 py-2 ps-3 pe-5");
                // Each keystroke runs GetCountries, which hides the city box, clears CityId and
                // searches countries. The Country property itself is bound on change.
                builder.AddAttribute(127, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, GetCountries));
                builder.AddAttribute(128, "id", "country-select");
                builder.AddAttribute(129, "placeholder", "Country Name in English");
                builder.AddAttribute(130, "required");
                builder.AddAttribute(131, "value", BindConverter.FormatValue(Country));
                builder.AddAttribute(132, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Country = value, Country));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(133, "<span class=\"input-icons\"><img src=\"img/search.png\" width=\"20\" alt></span>");
                builder.CloseElement();

                if (ShowCity)
                {
                    builder.OpenElement(134, "div");
                    builder.AddAttribute(135, "class", "input-group mb-2");
                    builder.OpenElement(136, "input");
                    builder.AddAttribute(137, "type", "text");
                    builder.AddAttribute(138, "class", "form-control rounded-2 py-2 ps-3 pe-5");
                    // Each keystroke runs GetCities, which searches within CountryISO3.
                    builder.AddAttribute(139, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, GetCities));
                    builder.AddAttribute(140, "placeholder", "City Name in English");
                    builder.AddAttribute(141, "id", "city-select");
                    builder.AddAttribute(142, "required");
                    builder.AddAttribute(143, "value", BindConverter.FormatValue(City));
                    builder.AddAttribute(144, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => City = value, City));
                    builder.SetUpdatesAttributeName("value");
                    builder.CloseElement();
                    builder.AddMarkupContent(145, "<span class=\"input-icons\"><img src=\"img/search.png\" width=\"20\" alt></span>");
                    builder.CloseElement();
                }

                builder.OpenElement(146, "div");
                builder.AddAttribute(147, "class", "input-group mb-2");
                if (Results.Count > 0)
                {
                    builder.OpenElement(148, "div");
                    builder.AddAttribute(149, "class", "city-list");
                    builder.OpenElement(150, "ul");
                    builder.AddAttribute(151, "class", "city-list-ul");
                    // Each item's click handler keeps its own result, because a foreach variable
                    // is new on each pass. Items share sequence numbers because they come from one
                    // source position.
                    foreach (var result in Results)
                    {
                        builder.OpenElement(152, "li");
                        builder.AddAttribute(153, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectIt(result.Id, result.Name)));
                        builder.AddMarkupContent(154, "<img src=\"img/location.png\" alt=\"image\">");
                        builder.OpenElement(155, "span");
                        builder.AddContent(156, result.Name);
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                    builder.CloseElement();
                }

                // Hint shown while no country is entered, or while the city box is shown and no
                // city is entered.
                if (string.IsNullOrEmpty(Country) || (ShowCity && string.IsNullOrEmpty(City)))
                {
                    builder.OpenElement(157, "div");
                    builder.AddAttribute(158, "class", "city-list");
                    builder.OpenElement(159, "span");
                    builder.AddContent(160, Gen("getSuggestions"));
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();

                if (!string.IsNullOrEmpty(ErrorMsg))
                {
                    builder.OpenElement(161, "div");
                    builder.AddAttribute(162, "class", "err-msg");
                    builder.AddContent(163, ErrorMsg);
                    builder.CloseElement();
                }

                builder.OpenElement(164, "div");
                builder.AddAttribute(165, "class", "mt-2 ");
                builder.OpenElement(166, "input");
                // Proceed leaves only after IsCityCountryValid passes. Back restores the values
                // saved on entry.
                builder.AddAttribute(167, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ProceedCity));
                builder.AddAttribute(168, "type", "button");
                builder.AddAttribute(169, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(170, "value", Gen("proceed"));
                builder.CloseElement();
                builder.OpenElement(171, "input");
                builder.AddAttribute(172, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BackCity));
                builder.AddAttribute(173, "type", "button");
                builder.AddAttribute(174, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(175, "value", Gen("back"));
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }
            else if (EntryMode == Mode.CustomPlace)
            {
                // Manual entry screen: place and country as text, latitude and longitude as
                // degrees, minutes and hemisphere, and the time zone as sign, hours and minutes.
                builder.OpenElement(180, "form");
                builder.AddAttribute(181, "action", "#");
                builder.AddAttribute(182, "method", "post");
                builder.AddAttribute(183, "class", "m-4");

                builder.OpenElement(184, "h6");
                builder.AddAttribute(185, "class", "wel-title");
                builder.AddContent(186, Gen("welcome", "enterCoords"));
                builder.CloseElement();
                builder.OpenElement(187, "div");
                builder.AddAttribute(188, "class", "mb-3");
                builder.AddContent(189, Gen("welcome", "coordDesc"));
                builder.CloseElement();

                builder.OpenElement(190, "label");
                builder.AddAttribute(191, "for");
                builder.AddContent(192, Gen("OnlyPlace"));
                builder.CloseElement();
                builder.OpenElement(193, "div");
                builder.AddAttribute(194, "class", "d-flex align-items-center");
                builder.OpenElement(195, "input");
                builder.AddAttribute(196, "type", "text");
                builder.AddAttribute(197, "class", "form-control mx-6 mb-3");
                builder.AddAttribute(198, "placeholder", Gen("OnlyPlace"));
                // City and Country are written directly here without a city id, and Place is
                // rebuilt from them on the next render.
                builder.AddAttribute(199, "value", BindConverter.FormatValue(City));
                builder.AddAttribute(200, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => City = value, City));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(201, "label");
                builder.AddAttribute(202, "for");
                builder.AddContent(203, Gen("Cont"));
                builder.CloseElement();
                builder.OpenElement(204, "div");
                builder.AddAttribute(205, "class", "d-flex align-items-center");
                builder.OpenElement(206, "input");
                builder.AddAttribute(207, "type", "text");
                builder.AddAttribute(208, "class", "form-control mx-6 mb-3");
                builder.AddAttribute(209, "placeholder", Gen("Cont"));
                builder.AddAttribute(210, "value", BindConverter.FormatValue(Country));
                builder.AddAttribute(211, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Country = value, Country));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(212, "label");
                builder.AddAttribute(213, "for");
                builder.AddContent(214, Gen("Lat"));
                builder.CloseElement();
                builder.OpenElement(215, "div");
                builder.AddAttribute(216, "class", "d-flex align-items-center");
                builder.OpenElement(217, "input");
                builder.AddAttribute(218, "type", "text");
                builder.AddAttribute(219, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(220, "placeholder", Gen("Degrees"));
                builder.AddAttribute(221, "value", BindConverter.FormatValue(CustomLatDegree));
                // Degrees and minutes bind as int through CreateBinder. Each setter rebuilds Lat
                // from the part that changed and keeps the rest.
                builder.AddAttribute(222, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => CustomLatDegree = value, CustomLatDegree));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.OpenElement(223, "input");
                builder.AddAttribute(224, "type", "text");
                builder.AddAttribute(225, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(226, "placeholder", Gen("minutes"));
                builder.AddAttribute(227, "value", BindConverter.FormatValue(CustomLatMinute));
                builder.AddAttribute(228, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => CustomLatMinute = value, CustomLatMinute));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.OpenElement(229, "div");
                builder.AddAttribute(230, "class", "form-check mx-1");
                builder.OpenElement(231, "input");
                builder.AddAttribute(232, "class", "form-check-input mb-3");
                builder.AddAttribute(233, "type", "radio");
                // N is checked only when Lat is above 0. Picking either hemisphere flips the sign
                // of Lat and keeps its size.
                builder.AddAttribute(234, "checked", CustomLatN);
                builder.AddAttribute(235, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => { CustomLatN = true; }));
                builder.AddAttribute(236, "name", "latns");
                builder.AddAttribute(237, "id", "latn");
                builder.CloseElement();
                builder.AddMarkupContent(238, "<label class=\"form-check-label me-2 d-flex align-items-center\" for=\"latn\">\r\n                    N\r\n                </label>");
                builder.CloseElement();
                builder.OpenElement(239, "div");
                builder.AddAttribute(240, "class", "form-check mx-1");
                builder.OpenElement(241, "input");
                builder.AddAttribute(242, "class", "form-check-input mb-3");
                builder.AddAttribute(243, "type", "radio");
                builder.AddAttribute(244, "checked", !CustomLatN);
                builder.AddAttribute(245, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => { CustomLatN = false; }));
                builder.AddAttribute(246, "name", "latns");
                builder.AddAttribute(247, "id", "lats");
                builder.CloseElement();
                builder.AddMarkupContent(248, "<label class=\"form-check-label d-flex align-items-center\" for=\"lats\">\r\n                    S\r\n                </label>");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(249, "label");
                builder.AddAttribute(250, "for");
                builder.AddAttribute(251, "class");
                builder.AddContent(252, Gen("Long"));
                builder.CloseElement();
                builder.OpenElement(253, "div");
                builder.AddAttribute(254, "class", "d-flex align-items-center");
                builder.OpenElement(255, "input");
                builder.AddAttribute(256, "type", "text");
                builder.AddAttribute(257, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(258, "placeholder", Gen("Degrees"));
                builder.AddAttribute(259, "value", BindConverter.FormatValue(CustomLngDegree));
                // Longitude uses the same degree and minute rules as latitude, applied to Lng.
                builder.AddAttribute(260, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => CustomLngDegree = value, CustomLngDegree));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.OpenElement(261, "input");
                builder.AddAttribute(262, "type", "text");
                builder.AddAttribute(263, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(264, "placeholder", Gen("minutes"));
                builder.AddAttribute(265, "value", BindConverter.FormatValue(CustomLngMinute));
                builder.AddAttribute(266, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => CustomLngMinute = value, CustomLngMinute));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.OpenElement(267, "div");
                builder.AddAttribute(268, "class", "form-check mx-1");
                builder.OpenElement(269, "input");
                builder.AddAttribute(270, "class", "form-check-input mb-3");
                builder.AddAttribute(271, "type", "radio");
                // E is checked only when Lng is above 0. Picking E or W flips the sign of Lng and
                // keeps its size.
                builder.AddAttribute(272, "checked", CustomLngE);
                builder.AddAttribute(273, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => { CustomLngE = true; }));
                builder.AddAttribute(274, "name", "lngEw");
                builder.AddAttribute(275, "id", "lnge");
                builder.CloseElement();
                builder.AddMarkupContent(276, "<label class=\"form-check-label me-2 d-flex align-items-center\" for=\"lnge\">\r\n                    E\r\n                </label>");
                builder.CloseElement();
                builder.OpenElement(277, "div");
                builder.AddAttribute(278, "class", "form-check mx-1");
                builder.OpenElement(279, "input");
                builder.AddAttribute(280, "class", "form-check-input mb-3");
                builder.AddAttribute(281, "checked", !CustomLngE);
                builder.AddAttribute(282, "type", "radio");
                builder.AddAttribute(283, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => { CustomLngE = false; }));
                builder.AddAttribute(284, "name", "lngEw");
                builder.AddAttribute(285, "id", "lngw");
                builder.CloseElement();
                builder.AddMarkupContent(286, "<label class=\"form-check-label d-flex align-items-center\" for=\"lngw\">\r\n                    W\r\n                </label>");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(287, "label");
                builder.AddAttribute(288, "for");
                builder.AddAttribute(289, "class");
                builder.AddContent(290, Gen("timezone"));
                builder.CloseElement();
                builder.OpenElement(291, "div");
                builder.AddAttribute(292, "class", "d-flex align-items-center");
                builder.OpenElement(293, "div");
                builder.AddAttribute(294, "class", "form-check mx-2");
                builder.OpenElement(295, "input");
                builder.AddAttribute(296, "class", "form-check-input mb-3");
                builder.AddAttribute(297, "type", "radio");
                // Plus is checked only for an offset above 0. The radios set the sign of Timezone,
                // and the hour and minute boxes edit its size.
                builder.AddAttribute(298, "checked", CustomTzPosNeg);
                builder.AddAttribute(299, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => { CustomTzPosNeg = true; }));
                builder.AddAttribute(300, "name", "tzposneg");
                builder.AddAttribute(301, "id", "tzplus");
                builder.CloseElement();
                builder.AddMarkupContent(302, "<label class=\"form-check-label me-2 d-flex align-items-center\" for=\"tzplus\">\r\n                    +\r\n                </label>");
                builder.CloseElement();
                builder.OpenElement(303, "div");
                builder.AddAttribute(304, "class", "form-check mx-2");
                builder.OpenElement(305, "input");
                builder.AddAttribute(306, "class", "form-check-input mb-3");
                builder.AddAttribute(307, "type", "radio");
                builder.AddAttribute(308, "checked", !CustomTzPosNeg);
                builder.AddAttribute(309, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => { CustomTzPosNeg = false; }));
                builder.AddAttribute(310, "name", "tzposneg");
                builder.AddAttribute(311, "id", "tzneg");
                builder.CloseElement();
                builder.AddMarkupContent(312, "<label class=\"form-check-label d-flex align-items-center\" for=\"tzneg\">\r\n                    -\r\n                </label>");
                builder.CloseElement();
                builder.OpenElement(313, "input");
                builder.AddAttribute(314, "type", "text");
                builder.AddAttribute(315, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(316, "placeholder", Gen("hour"));
                builder.AddAttribute(317, "value", BindConverter.FormatValue(CustomTimezoneHour));
                builder.AddAttribute(318, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => CustomTimezoneHour = value, CustomTimezoneHour));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.OpenElement(319, "input");
                builder.AddAttribute(320, "type", "text");
                builder.AddAttribute(321, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(322, "placeholder", Gen("minute"));
                builder.AddAttribute(323, "value", BindConverter.FormatValue(CustomTimezoneMinute));
                builder.AddAttribute(324, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => CustomTimezoneMinute = value, CustomTimezoneMinute));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(325, "div");
                builder.AddAttribute(326, "class", "mt-2");
                builder.OpenElement(327, "input");
                // Proceed and Back both call methods that only switch to the main form.
                builder.AddAttribute(328, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveCustom));
                builder.AddAttribute(329, "type", "button");
                builder.AddAttribute(330, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(331, "value", Gen("proceed"));
                builder.CloseElement();
                builder.OpenElement(332, "input");
                builder.AddAttribute(333, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BackCustom));
                builder.AddAttribute(334, "type", "button");
                builder.AddAttribute(335, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(336, "value", Gen("back"));
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }
        }
    }
}
