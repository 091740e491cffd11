/*
 * A Blazor page at /people/addperson that collects a person's name, gender, birth date, birth time
 * and birthplace, then saves them as a Person through Db.PersonsMgr and goes to /people/persons.
 * EntryMode decides which of three views BuildRenderTree draws, and all three read and write the
 * same properties: the main form, a country-then-city search backed by CityDb, and a manual entry
 * of place, latitude, longitude and timezone. In the search view each keystroke calls GetCountries
 * or GetCities to refill Results. SelectIt then fixes the country and its ISO3 code first, and
 * after that the city with its coordinates and offset. The Custom* properties split the signed
 * decimals Lat, Lng and Timezone into unsigned whole and minute parts plus a sign radio, and the
 * Disp* properties convert the birth date and time to and from text. Add saves only when IsValid
 * passes, and IsValid stops at the first missing field and puts that field's message in ErrorMsg.
 */
using Microsoft.AspNetCore.Components;

using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;

using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http;

using static KundaliSuperApp.Models.CityDb;
using static KundaliSuperApp.Models.PersonsManager;

namespace KundaliSuperApp.Views.People
{
    /// <summary>
    /// The page's markup is built in code in BuildRenderTree, so every element, binding and handler
    /// of the three views is declared there.
    /// </summary>
    [Route("/people/addperson")]

    public class AddPerson : BaseComponent
    {
        /// <summary>
        /// Step of the place search. CountryMode lists countries, and CityMode also shows the city
        /// box and makes SelectIt treat a clicked item as a city.
        /// </summary>
        public enum CityCountryMode
        {
            CountryMode = 1,
            CityMode = 2
        };

        /// <summary>
        /// Selects the view BuildRenderTree draws. ChooseCity returns to AddPerson through Back, or
        /// through Proceed once IsCityCountryValid passes. CustomPlace returns through either of
        /// its buttons.
        /// </summary>
        public enum Mode
        {
            AddPerson = 1,
            ChooseCity = 2,
            CustomPlace = 3

        };

        [Inject]
        Encrypto Encrypter { get; set; }

        [Inject]
        Globals Global { get; set; }

        [Inject]
        NavManager Nav { get; set; }
        [Inject]
        Database Db { get; set; }

        [Inject]
        IJSRuntime JSRunTime { get; set; }

        [Inject]
        HttpClient HttpClient { get; set; }

        /// <summary>
        /// Used for the move to /people/persons after a save and for the move to /welcome/index
        /// when setup in OnParametersSet throws.
        /// </summary>
        [Inject] NavigationManager Navigation { get; set; }

        /// <summary>
        /// The page opens on the main form, and ChooseCity and ShowAdvanced move it away from
        /// there.
        /// </summary>
        public Mode EntryMode { get; set; } = Mode.AddPerson;

        /// <summary>
        /// Starts at 0, which is neither member. GetCountries sets CountryMode before any list is
        /// filled, and the city box renders only in CityMode, so SelectIt never runs while the
        /// value is still 0.
        /// </summary>
        CityCountryMode PlaceMode { get; set; }

        /// <summary>
        /// Each of these four flags adds the not-valid class to its input while false. IsValid sets
        /// a flag to false, and the flag goes back to true on the next input event for that field:
        /// the oninput handlers reset name, date and time, and GetCities or GetCountries reset the
        /// place.
        /// </summary>
        bool isValidName { get; set; } = true;
        bool isValidTime { get; set; } = true;
        bool isValidDate { get; set; } = true;
        bool isValidPlace { get; set; } = true;

        /// <summary>
        /// Shown in the err-msg box. On the main form the box is always rendered; in the search
        /// view it appears only when the text is non-empty.
        /// </summary>
        string ErrorMsg { get; set; } = string.Empty;

        /// <summary>
        /// Country At Birth
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Set only by SelectIt when a country is picked. FindCities receives it, so the city
        /// search is limited to that country.
        /// </summary>
        public string CountryISO3 { get; set; }

        /// <summary>
        /// City/Town At Birth
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Stays 0 until a city is picked from the list, and is 0 again when the country box is
        /// edited. IsCityCountryValid treats 0 as no city chosen.
        /// </summary>
        public int CityId { get; set; }

        /// <summary>
        /// Gives the text of the read-only place box and is the value IsValid checks for a place.
        /// It is empty unless both City and Country have text, e.g. City "Pune (Maharashtra)" and
        /// Country "India" give "Pune (Maharashtra) (India)". The setter discards what it is given,
        /// so the box's change binder stores nothing.
        /// </summary>
        public string Place
        {
            get
            {
                if (!string.IsNullOrEmpty(Country) && !string.IsNullOrEmpty(City))
                {
                    return $"{City} ({Country})";
                }
                return "";
            }
            set
            {
            }
        }

        /// <summary>
        /// Only the year, month and day are used when saving. Add takes the time of day from
        /// BirthTime.
        /// </summary>
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Only the hour, minute and second are used when saving. The date part is whatever date
        /// was current when the value was built.
        /// </summary>
        public DateTime BirthTime { get; set; }

        /// <summary>
        /// Latitude of the City
        /// </summary>
        public decimal Lat { get; set; }

        /// <summary>
        /// Longitude of the City
        /// </summary>
        public decimal Lng { get; set; }

        /// <summary>
        /// Timezone in hours (GMT diff.) ¦ it will be negative for North America really
        /// </summary>
        public decimal Timezone { get; set; }

        /// <summary>
        /// Male(TRUE)Or Female(FALSE)
        /// </summary>
        public bool Gender { get; set; }

        /// <summary>
        /// Name of the Person
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Replaced with a new instance each time OnParametersSet runs, and used for every country
        /// and city lookup on the page.
        /// </summary>
        public CityDb CityDb { get; set; }

        /// <summary>
        /// The suggestion list. Each entry's id is a country id in CountryMode or a city id in
        /// CityMode, and each label is the text shown and passed to SelectIt. It gets a new empty
        /// list before every search and after every pick.
        /// </summary>
        public List<(int, string)> Results { get; set; } = new();

        /// <summary>
        /// The text in the date box, in day-month-year order with dashes, e.g. 5 March 1990 is
        /// shown as "05-03-1990".
        /// </summary>
        public string DispBirthDate
        {
            get => BirthDate.ToString("dd-MM-yyyy");
            set
            {
                // Splits on dashes and reads the parts in reverse, so "05-03-1990" becomes year
                // 1990, month 3, day 5. Text with fewer than three parts throws
                // IndexOutOfRangeException, and non-numeric parts throw FormatException from
                // Convert.ToInt32.
                var arrInp = value.Split('-');
                BirthDate = new DateTime(Convert.ToInt32(arrInp[2]), Convert.ToInt32(arrInp[1]), Convert.ToInt32(arrInp[0]));
            }
        }

        public string DispBirthTime
        {
            // A 12-hour clock with an AM/PM marker, e.g. 14:30 is shown as "02:30:00 PM".
            get => BirthTime.ToString("hh:mm:ss tt");
            set
            {

                // The seconds part also carries the marker, e.g. "02:30:00 PM" gives the parts
                // "02", "30" and "00 PM". Its first two characters are taken as the seconds, and
                // the hour is first read as written.
                var arrInp = value.Split(':');
                BirthTime = new DateTime(BirthDate.Year, BirthDate.Month, BirthDate.Day, Convert.ToInt32(arrInp[0]), Convert.ToInt32(arrInp[1]), Convert.ToInt32(arrInp[2].Substring(0, 2)));
                // Turns the 12-hour reading into 24-hour time: "02:30:00 PM" starts at 02:30 and
                // gets 12 hours added, giving 14:30. "12:15:00 AM" starts at 12:15 and loses 12
                // hours, giving 00:15. "12:15:00 PM" fits neither test and stays 12:15.
                if (arrInp[2].Contains("PM") && BirthTime.Hour < 12)
                    BirthTime = BirthTime.AddHours(12);
                else if (arrInp[2].Contains("AM") && BirthTime.Hour == 12)
                    BirthTime = BirthTime.AddHours(-12);
            }
        }

        /// <summary>
        /// Whole hours of the offset without the sign. The sign is held by Timezone itself and
        /// shown by the +/- radios.
        /// </summary>
        public int CustomTimezoneHour
        {
            get => Math.Abs((int)decimal.Truncate(Timezone));
            // Keeps the fraction and the sign and swaps only the whole hours, e.g. 5.75 with 6
            // entered gives 5.75 - 5 + 6 = 6.75, and -3.5 with 4 entered gives -3.5 + 3 - 4 =
            // -4.5.
            set => Timezone = Timezone - decimal.Truncate(Timezone) + (Timezone < 0 ? -value : value);
        }

        public int CustomTimezoneMinute
        {
            // The fraction times 60 is cast to int after rounding to two places, so 5.5 reads as
            // 30, -3.5 reads as 30 and 5.17 (10.2 minutes) reads as 10.
            get => Math.Abs((int)Math.Round((60 * (Timezone - decimal.Truncate(Timezone))), 2));

            set
            {
                // Stored to two decimal places, so 10 minutes becomes 0.17 and reads back as 10.
                // The minutes take the offset's sign.
                decimal roundMin = Math.Round((decimal)(Timezone < 0 ? -value : value) / 60, 2);
                Timezone = decimal.Truncate(Timezone) + roundMin;
            }
        }

        /// <summary>
        /// Whole degrees of latitude without the sign. The N/S radios show and set the sign.
        /// </summary>
        public int CustomLatDegree
        {
            get => Math.Abs((int)decimal.Truncate(Lat));
            // Swaps only the whole degrees and keeps the fraction and sign, e.g. -33.86667 with 34
            // entered gives -33.86667 + 33 - 34 = -34.86667. When Lat is 0 the new degrees are
            // stored positive.
            set => Lat = Lat - decimal.Truncate(Lat) + (Lat < 0 ? -value : value);
        }

        public int CustomLatMinute
        {
            get
            {
                // Example: -33.8688 leaves a fraction of -0.8688, times 60 gives -52.128, which
                // rounds to -52 and is shown as 52.
                var currLat = Lat - decimal.Truncate(Lat);
                currLat = 60 * currLat;
                // Math.Round on a decimal rounds halves to the nearest even number. Unsigned, like
                // the degrees.
                return Math.Abs((int)Math.Round(currLat));
            }
            set
            {
                // Example: Lat -33.8688 with 52 entered uses -52 / 60 = -0.866666…, which rounds
                // to -0.86667 at five places, so Lat becomes -33 - 0.86667 = -33.86667 and reads
                // back as 52.
                decimal roundMin = Math.Round((decimal)(Lat < 0 ? -value : value) / 60, 5);
                // Added to the whole degrees with the hemisphere's sign, which the N/S radio sets.
                Lat = decimal.Truncate(Lat) + roundMin;
            }
        }

        /// <summary>
        /// Same splitting as CustomLatDegree, with the E/W radios holding the sign.
        /// </summary>
        public int CustomLngDegree
        {
            get => Math.Abs((int)decimal.Truncate(Lng));
            set => Lng = Lng - decimal.Truncate(Lng) + (Lng < 0 ? -value : value);
        }

        public int CustomLngMinute
        {
            get
            {
                // Example: 151.2093 leaves 0.2093, times 60 gives 12.558, which rounds to 13.
                var currLng = Lng - decimal.Truncate(Lng);
                currLng = 60 * currLng;
                return Math.Abs((int)Math.Round(currLng));
            }
            set
            {
                // Same rule as latitude: five places and the sign that the E/W radio sets.
                decimal roundMin = Math.Round((decimal)(Lng < 0 ? -value : value) / 60, 5);
                Lng = decimal.Truncate(Lng) + roundMin;
            }
        }

        /// <summary>
        /// Flips only the sign of the current Lat, and 0 reads as not north, so S is checked while
        /// Lat is 0. A 0 value cannot take a sign, so the hemisphere must be chosen after some
        /// degrees or minutes are entered. If S is chosen first, the degrees typed afterwards land
        /// positive.
        /// </summary>
        public bool CustomLatN
        {
            get => Lat > 0;
            set
            {
                Lat = value ? Math.Abs(Lat) : -Math.Abs(Lat);
            }
        }

        /// <summary>
        /// Same rule as CustomLatN: a sign is applied to the current Lng only when Lng is non-zero,
        /// and 0 shows W checked.
        /// </summary>
        public bool CustomLngE
        {
            get => Lng > 0;
            set
            {
                Lng = value ? Math.Abs(Lng) : -Math.Abs(Lng);
            }
        }

        /// <summary>
        /// The + radio reflects Timezone above 0, so an offset of exactly 0 shows "-" checked. As
        /// with the coordinates, picking a sign changes only a non-zero offset.
        /// </summary>
        public bool CustomTzPosNeg
        {
            get => Timezone > 0;
            set
            {
                Timezone = value ? Math.Abs(Timezone) : -Math.Abs(Timezone);
            }
        }

        /// <summary>
        /// Runs on first load and again whenever parameters are set, and each run starts a new
        /// CityDb and resets both birth fields to now.
        /// </summary>
        protected override void OnParametersSet()
        {
            
            try
            {
                
                // Runs before the fields are set, so if it throws, the assignments below are
                // skipped.
                TestNull();
                CityDb = new CityDb();
                BirthDate = DateTime.Now;
                BirthTime = DateTime.Now;
            }
            catch
            {
                // Any exception in the setup sends the user to the welcome page instead of showing
                // the form.
                Navigation.NavigateTo("/welcome/index", false, false);
            }
        }
        /// <summary>
        /// Sets Dat & Time rollers in input boxes
        /// </summary>
        /// <param name="firstRender"></param>
        /// <returns></returns>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Run once after the first render, when the date and time boxes (dtBirthDate,
            // dtBirthTime) first exist in the page. Those boxes are read-only, and their values
            // reach the component only through the change binders on their onchange events.
            if (firstRender)
            {
                await JSRunTime.InvokeVoidAsync("setDateRollers");
            }
        }

        /// <summary>
        /// Called when a suggestion is clicked, and acts in two steps by PlaceMode. In CountryMode
        /// it fixes the country, clears the list and switches to CityMode, which renders the city
        /// box. In CityMode it fixes the city and copies its coordinates and offset into Lat, Lng
        /// and Timezone, which the advanced view then shows split into degrees and minutes.
        /// </summary>
        public void SelectIt(int id, string term)
        {
            if (PlaceMode == CityCountryMode.CountryMode)
            {
                Country = term;
                // The clicked label is looked up again to get its ISO3 code, which later narrows
                // FindCities.
                CountryISO3 = CityDb.GetCountry(term).Iso3;
                Results = new();
                PlaceMode = CityCountryMode.CityMode;
            }
            else
            {
                // The label here was built by GetCities as name plus region in brackets, so City
                // stores that whole label, and Place, the saved City and the city box all show it.
                City = term;
                CityId = id;
                Results = new();

                // The id, not the label, selects the record, so two cities with the same name
                // still resolve to the one clicked.
                var cityg = CityDb.GetCity(id);
                Lat = cityg.Lat;
                Lng = cityg.Lng;
                Timezone = cityg.TimeZone;
            }
            StateHasChanged();
        }

        /// <summary>
        /// oninput handler of the city box, run on each keystroke. The error is cleared before the
        /// search so a "no city" message from this search is the one left showing, and the red
        /// outline on the place is dropped.
        /// </summary>
        public void GetCities(ChangeEventArgs e)
        {
            ErrorMsg = string.Empty;
            GetCities(e.Value.ToString());
            isValidPlace = true;
        }

        /// <summary>
        /// Refills Results from the typed text. Empty text only empties the list, so no message is
        /// set for it.
        /// </summary>
        private void GetCities(string m)
        {
            string strCity = m.ToString();
            Results = new();

            if (strCity != "")
            {
                // Limited to the country picked earlier through CountryISO3. Each hit becomes an
                // entry with the city id and a "name (region)" label.
                var Cits = CityDb.FindCities(strCity, CountryISO3);
                if (Cits != null && Cits.Count > 0)
                {
                    foreach (City ct in Cits)
                    {
                        Results.Add((ct.Id, ct.CityName + " (" + ct.Admin + ")"));
                    }
                }
                else
                {
                    // Set only when the text is non-empty and nothing matched. The list stays
                    // empty in that case.
                    ErrorMsg = Gen("user", "noCity");
                }
            }
            StateHasChanged();
        }


        /// <summary>
        /// oninput handler of the country box. Any edit goes back to the country step, so the city
        /// box is hidden until a country is clicked again.
        /// </summary>
        public void GetCountries(ChangeEventArgs e)
        {
            ErrorMsg = string.Empty;
            GetCountries(e.Value.ToString());
            PlaceMode = CityCountryMode.CountryMode;
            // The city picked for the earlier country is dropped, so a city must be picked again.
            CityId = 0;
            isValidPlace = true;
        }

        private void GetCountries(string m)
        {
            {
                // Set here as well as in the caller, so this search always takes clicks as
                // countries.
                PlaceMode = CityCountryMode.CountryMode;

                // Country holds the raw typed text until a suggestion is clicked.
                // IsCityCountryValid checks that text through GetCountry, so Proceed fails while
                // it is partial.
                Country = m;
                Results = new();

                if (Country != "")
                {
                    // Each match becomes an entry with the country id and name. Only the name is
                    // used later, because SelectIt looks the country up by its label.
                    var Cnts = CityDb.FindCountries(Country);

                    if (Cnts != null && Cnts.Count > 0)
                    {
                        foreach (var ct in Cnts)
                        {
                            Results.Add((ct.Id, ct.CountryName));
                        }
                    }
                    else
                    {
                        ErrorMsg = Gen("user", "noCountry");
                    }
                }
            }
            StateHasChanged();
        }

        /// <summary>
        /// Opens the manual place view. It edits the same City, Country, Lat, Lng and Timezone that
        /// the search fills, so it starts from any values already chosen.
        /// </summary>
        public void ShowAdvanced()
        {
            EntryMode = Mode.CustomPlace;
        }

        /// <summary>
        /// Saves only when IsValid passes. Otherwise IsValid has already set ErrorMsg and the
        /// matching flag, and the form shows them on the next render.
        /// </summary>
        public void Add()
        {
            if (IsValid())
            {
                Person person = new();

                person.Name = Name;
                person.Longitude = Lng;
                person.Latitude = Lat;
                person.City = City;
                person.Country = Country;
                // Joins the date part of BirthDate and the time part of BirthTime, because the two
                // boxes set them separately.
                person.DateOfBirth = new DateTime(BirthDate.Year, BirthDate.Month, BirthDate.Day, BirthTime.Hour, BirthTime.Minute, BirthTime.Second);
                person.DateUpdated = DateTime.Now;
                // True, set by the first radio, maps to Man and false to Woman. Gender starts
                // false, so the second radio is checked on a new form.
                person.Gender = Gender ? Models.PersonsManager.Gender.Man : Models.PersonsManager.Gender.Woman;
                person.GmtDiff = Timezone;

                {
                    // Navigation to the person list follows the insert, so the page is left only
                    // after Insert returns without throwing.
                    Db.PersonsMgr.Insert(person);
                }
                Navigation.NavigateTo("/people/persons", false, false);
            }
        }

        /// <summary>
        /// Checks fields in a fixed order and returns at the first failure, so only one message
        /// shows at a time: name, then date, then time, then place. Later checks return false
        /// without setting a message.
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

            // Place is empty unless both City and Country have text, so this covers a place from
            // the search and one typed in the manual view alike.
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

            ErrorMsg = string.Empty;
            return true;
        }

        /// <summary>
        /// Click handler of the read-only place box on the main form. It opens the search view with
        /// Country, City and Results as they were left.
        /// </summary>
        public void ChooseCity()
        {
            EntryMode = Mode.ChooseCity;
        }

        /// <summary>
        /// Goes back to the main form only when the country and city are valid. Otherwise the view
        /// stays open with ErrorMsg set.
        /// </summary>
        public void ProceedCity()
        {
            if (IsCityCountryValid())
            {
                EntryMode = Mode.AddPerson;
            }
        }

        /// <summary>
        /// Fails on a country text that GetCountry does not find, checked first, and then on CityId
        /// still 0, which GetCountries sets whenever the country box changes.
        /// </summary>
        private bool IsCityCountryValid()
        {
            string country = Country;
            if (CityDb.GetCountry(country) == null)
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

        /// <summary>
        /// Returns to the main form without undoing anything, because the binders already wrote
        /// each edit into the properties.
        /// </summary>
        public void BackCustom()
        {
            EntryMode = Mode.AddPerson;
        }

        /// <summary>
        /// Returns to the main form without checking the values. Whatever was entered is checked
        /// only by IsValid when Add runs.
        /// </summary>
        public void SaveCustom()
        {
            EntryMode = Mode.AddPerson;
        }

        /// <summary>
        /// Returns to the main form and keeps any country or city already picked.
        /// </summary>
        public void BackCity()
        {
            EntryMode = Mode.AddPerson;
        }

        /// <summary>
        /// Draws one of three views by EntryMode and returns after each. The numbers passed to the
        /// builder calls are sequence numbers that Blazor uses to match elements between renders,
        /// so each must stay fixed per call site and unique within the method. The repeated 202
        /// inside the results loop is one call site, so it stays valid.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Main form: gender radios, name, date and time boxes, the place box that opens the
            // search, the advanced link, the message box and Proceed, which calls Add.
            if (EntryMode == Mode.AddPerson)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "con-detail-container mx-0 mt-3");
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "add-form-sec");
                builder.OpenElement(6, "form");
                builder.AddAttribute(7, "action", "#");
                builder.AddAttribute(8, "method", "post");
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "container-fluid");

                // The two radios share the name "gender". Each sets Gender on change, and checked
                // is drawn from Gender, so the two always show opposite states.
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "gender d-flex justify-content-center mb-1 mt-3");
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "form-check");
                builder.OpenElement(19, "input");
                builder.AddAttribute(20, "class", "form-check-input");
                builder.AddAttribute(21, "checked", Gender);
                builder.AddAttribute(22, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => Gender = true));
                builder.AddAttribute(23, "type", "radio");
                builder.AddAttribute(24, "name", "gender");
                builder.AddAttribute(25, "id", "optMale");
                builder.CloseElement();
                builder.AddMarkupContent(27, " ");
                builder.OpenElement(28, "label");
                builder.AddAttribute(29, "class", "form-check-label me-3 d-flex align-items-center");
                builder.AddAttribute(30, "for", "optMale");
                builder.AddMarkupContent(32, "<img src=\"img/man.png\" width=\"16\"> ");
                builder.AddContent(33, Gen("Male"));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(34, " ");
                builder.OpenElement(35, "div");
                builder.AddAttribute(36, "class", "form-check");
                builder.OpenElement(38, "input");
                builder.AddAttribute(39, "class", "form-check-input");
                builder.AddAttribute(40, "type", "radio");
                builder.AddAttribute(41, "name", "gender");
                builder.AddAttribute(42, "id", "optFemale");
                builder.AddAttribute(43, "checked", !Gender);
                builder.AddAttribute(44, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => Gender = false));
                builder.CloseElement();
                builder.AddMarkupContent(46, " ");
                builder.OpenElement(47, "label");
                builder.AddAttribute(48, "class", "form-check-label d-flex align-items-center");
                builder.AddAttribute(49, "for", "optFemale");
                builder.AddMarkupContent(51, "<img src=\"img/girl.png\" width=\"16\"> ");
                builder.AddContent(52, Gen("Female"));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(53, " ");

                builder.OpenElement(54, "div");
                builder.AddAttribute(55, "class", "row my-3");

                builder.OpenElement(57, "div");
                builder.AddAttribute(58, "class", "col-12");
                builder.OpenElement(60, "label");
                builder.AddAttribute(61, "for");
                builder.AddAttribute(62, "class", "d-flex align-items-center ");
                builder.AddMarkupContent(64, "<img src=\"img/user-o.png\" class=\"mx-1\" width=\"14\" alt>");
                builder.AddContent(65, Gen("Name"));
                builder.CloseElement();
                builder.AddMarkupContent(66, " ");
                builder.OpenElement(67, "input");
                builder.AddAttribute(68, "type", "text");
                builder.AddAttribute(69, "class", "form-control mb-3 " + (isValidName ? "" : "not-valid"));
                // Runs on each keystroke to drop the red outline and the message, while Name
                // itself is written only on change through the binder below.
                builder.AddAttribute(70, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, () =>
                {
                    isValidName = true;
                    ErrorMsg = string.Empty;
                }));
                builder.AddAttribute(71, "placeholder", "Name");
                builder.AddAttribute(72, "value", BindConverter.FormatValue(Name));
                builder.AddAttribute(73, "onchange", EventCallback.Factory.CreateBinder(this, value => Name = value, Name));
                // Marks the change binder as the one that updates the value attribute, so Blazor
                // records the value the browser holds and the next render does not overwrite it.
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(75, " ");

                builder.OpenElement(76, "div");
                builder.AddAttribute(77, "class", "col-6");
                builder.OpenElement(79, "label");
                builder.AddAttribute(80, "for");
                builder.AddAttribute(81, "class", "d-flex align-items-center ");
                builder.AddMarkupContent(83, "<img src=\"img/calendar-o.png\" class=\"mx-1\" width=\"14\" alt>");
                builder.AddContent(84, Gen("dob"));
                builder.CloseElement();
                builder.AddMarkupContent(85, " ");
                builder.OpenElement(86, "input");
                // Read-only, so the date is filled only by the page script set up in
                // OnAfterRenderAsync. Its change event parses the text through DispBirthDate.
                builder.AddAttribute(87, "readonly");
                builder.AddAttribute(88, "class", "form-control text-center mb-3 " + (isValidDate ? "" : "not-valid"));
                builder.AddAttribute(89, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, () =>
                {
                    isValidDate = true;
                    ErrorMsg = string.Empty;
                }));
                builder.AddAttribute(90, "type", "text");
                builder.AddAttribute(91, "id", "dtBirthDate");
                builder.AddAttribute(92, "placeholder", "Select Date");
                builder.AddAttribute(93, "value", BindConverter.FormatValue(DispBirthDate));
                builder.AddAttribute(94, "onchange", EventCallback.Factory.CreateBinder(this, value => DispBirthDate = value, DispBirthDate));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(96, " ");

                builder.OpenElement(97, "div");
                builder.AddAttribute(98, "class", "col-6");
                builder.OpenElement(100, "label");
                builder.AddAttribute(101, "for");
                builder.AddAttribute(102, "class", "d-flex align-items-center ");
                builder.AddMarkupContent(104, "<img src=\"img/time-o.png\" class=\"mx-1\" width=\"14\" alt>");
                builder.AddContent(105, Gen("tim"));
                builder.CloseElement();
                builder.AddMarkupContent(106, " ");
                builder.OpenElement(107, "input");
                // Read-only like the date box. Its change text is parsed by DispBirthTime, which
                // expects the same "hh:mm:ss AM/PM" shape that it shows.
                builder.AddAttribute(108, "readonly");
                builder.AddAttribute(109, "class", "form-control text-center mb-3 " + (isValidTime ? "" : "not-valid"));
                builder.AddAttribute(110, "type", "text");
                builder.AddAttribute(111, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, () =>
                {
                    isValidTime = true;
                    ErrorMsg = string.Empty;
                }));
                builder.AddAttribute(112, "id", "dtBirthTime");
                builder.AddAttribute(113, "placeholder", "Select Time");
                builder.AddAttribute(114, "value", BindConverter.FormatValue(DispBirthTime));
                builder.AddAttribute(115, "onchange", EventCallback.Factory.CreateBinder(this, value => DispBirthTime = value, DispBirthTime));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(117, " ");

                builder.OpenElement(118, "div");
                builder.AddAttribute(119, "class", "col-12");
                builder.OpenElement(121, "label");
                builder.AddAttribute(122, "for");
                builder.AddAttribute(123, "class", "d-flex align-items-center ");
                builder.AddMarkupContent(125, "<img src=\"img/pin-o.png\" class=\"mx-1\" width=\"14\" alt>");
                builder.AddContent(126, Gen("Pob"));
                builder.CloseElement();
                builder.AddMarkupContent(127, " ");
                builder.OpenElement(128, "input");
                // Clicking the box switches to the search view instead of allowing typing. The
                // shown text comes from Place.
                builder.AddAttribute(129, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ChooseCity));
                builder.AddAttribute(130, "readonly");
                builder.AddAttribute(131, "class", "form-control text-center mb-3 " + (isValidPlace ? "" : "not-valid"));
                builder.AddAttribute(132, "type", "text");
                builder.AddAttribute(133, "id", "txtPlace");
                builder.AddAttribute(134, "placeholder", Gen("selectPlace"));
                builder.AddAttribute(135, "value", BindConverter.FormatValue(Place));
                builder.AddAttribute(136, "onchange", EventCallback.Factory.CreateBinder(this, value => Place = value, Place));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(138, " ");
                builder.OpenElement(139, "div");
                builder.AddAttribute(140, "class", "text-end");
                builder.OpenElement(142, "input");
                builder.AddAttribute(143, "type", "button");
                builder.AddAttribute(144, "class", "btn btn-link btn-sm text-decoration-none advance-birth me-1");
                builder.AddAttribute(145, "value", Gen("advanced"));
                // Opens the manual place view through ShowAdvanced.
                builder.AddAttribute(146, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowAdvanced));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(148, " ");

                // The box is always present on this view, holding whatever message IsValid or the
                // search last left.
                builder.OpenElement(149, "div");
                builder.AddAttribute(150, "class", "err-msg");
                builder.AddContent(152, ErrorMsg);
                builder.CloseElement();
                builder.AddMarkupContent(153, " ");
                builder.OpenElement(154, "input");
                builder.AddAttribute(155, "type", "button");
                builder.AddAttribute(156, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Add));
                builder.AddAttribute(157, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(158, "value", Gen("proceed"));
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                return;
            }

            // Search view: a country box, a city box only in CityMode, the suggestion list, an
            // optional message, and the Proceed and Back buttons.
            if (EntryMode == Mode.ChooseCity)
            {
                builder.OpenElement(160, "div");
                builder.AddAttribute(161, "class", "con-detail-container mx-0 mt-3 mx-4");

                builder.OpenElement(163, "div");
                builder.AddAttribute(164, "class", "input-group mb-3");
                builder.OpenElement(166, "input");
                builder.AddAttribute(167, "type", "text");
                builder.AddAttribute(168, "class", "form-control rounded-2 py-2 ps-3 pe-5");
                // Searches on every keystroke through GetCountries. The onchange binder on the
                // same box also writes Country when the box loses focus.
                builder.AddAttribute(169, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, GetCountries));
                builder.AddAttribute(170, "id", "country-select");
                builder.AddAttribute(171, "placeholder", "Country Name in English");
                builder.AddAttribute(172, "required");
                builder.AddAttribute(173, "value", BindConverter.FormatValue(Country));
                builder.AddAttribute(174, "onchange", EventCallback.Factory.CreateBinder(this, value => Country = value, Country));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(176, " ");
                builder.AddMarkupContent(177, "<span class=\"input-icons\"><img src=\"img/search.png\" width=\"20\" alt></span>");
                builder.CloseElement();

                // Hidden until a country has been clicked, which keeps every city search tied to a
                // chosen CountryISO3.
                if (PlaceMode == CityCountryMode.CityMode)
                {
                    builder.OpenElement(178, "div");
                    builder.AddAttribute(179, "class", "input-group mb-2");
                    builder.OpenElement(181, "input");
                    builder.AddAttribute(182, "type", "text");
                    builder.AddAttribute(183, "class", "form-control rounded-2 py-2 ps-3 pe-5");
                    builder.AddAttribute(184, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, GetCities));
                    builder.AddAttribute(185, "placeholder", "City Name in English");
                    builder.AddAttribute(186, "id", "city-select");
                    builder.AddAttribute(187, "required");
                    builder.AddAttribute(188, "value", BindConverter.FormatValue(City));
                    builder.AddAttribute(189, "onchange", EventCallback.Factory.CreateBinder(this, value => City = value, City));
                    builder.SetUpdatesAttributeName("value");
                    builder.CloseElement();
                    builder.AddMarkupContent(191, " ");
                    builder.AddMarkupContent(192, "<span class=\"input-icons\"><img src=\"img/search.png\" width=\"20\" alt></span>");
                    builder.CloseElement();
                }

                builder.OpenElement(193, "div");
                builder.AddAttribute(194, "class", "input-group mb-2");
                // Drawn only when the last search found matches. The list is emptied after each
                // pick, so it disappears once an item is clicked.
                if (Results.Count > 0)
                {
                    builder.OpenElement(196, "div");
                    builder.AddAttribute(197, "class", "city-list");
                    builder.OpenElement(199, "ul");
                    builder.AddAttribute(200, "class", "city-list-ul");
                    foreach (var result in Results)
                    {
                        builder.OpenElement(202, "li");
                        // The lambda captures the loop's own result, so each item passes its own
                        // id and label to SelectIt.
                        builder.AddAttribute(203, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectIt(result.Item1, result.Item2)));
                        builder.AddMarkupContent(205, "<img src=\"img/location.png\" alt=\"image\">");
                        builder.OpenElement(206, "span");
                        builder.AddContent(208, result.Item2);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Hint shown only while both boxes are empty, such as when the view is first
                // opened.
                if (string.IsNullOrEmpty(Country) && string.IsNullOrEmpty(City))
                {
                    builder.OpenElement(209, "div");
                    builder.AddAttribute(210, "class", "city-list");
                    builder.OpenElement(212, "span");
                    builder.AddContent(214, Gen("getSuggestions"));
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();

                if (!string.IsNullOrEmpty(ErrorMsg))
                {
                    builder.OpenElement(215, "div");
                    builder.AddAttribute(216, "class", "err-msg");
                    builder.AddContent(218, ErrorMsg);
                    builder.CloseElement();
                }

                builder.OpenElement(219, "div");
                builder.AddAttribute(220, "class", "mt-2 ");
                builder.OpenElement(222, "input");
                // Proceed runs the country and city checks. Back returns without them.
                builder.AddAttribute(223, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ProceedCity));
                builder.AddAttribute(224, "type", "button");
                builder.AddAttribute(225, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(226, "value", Gen("proceed"));
                builder.CloseElement();
                builder.AddMarkupContent(228, " ");
                builder.OpenElement(229, "input");
                builder.AddAttribute(230, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BackCity));
                builder.AddAttribute(231, "type", "button");
                builder.AddAttribute(232, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(233, "value", Gen("back"));
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
                return;
            }

            // Manual view: free-text place and country, latitude and longitude as degrees, minutes
            // and a hemisphere radio, and the offset as a sign, hours and minutes. Each box writes
            // straight into the shared properties through its binder.
            if (EntryMode == Mode.CustomPlace)
            {
                builder.OpenElement(235, "form");
                builder.AddAttribute(236, "action", "#");
                builder.AddAttribute(237, "method", "post");
                builder.AddAttribute(238, "class", "m-4");

                builder.OpenElement(240, "h6");
                builder.AddAttribute(241, "class", "wel-title");
                builder.AddContent(243, Gen("welcome", "enterCoords"));
                builder.CloseElement();
                builder.AddMarkupContent(244, " ");
                builder.OpenElement(245, "div");
                builder.AddAttribute(246, "class", "mb-3");
                builder.AddContent(248, Gen("welcome", "coordDesc"));
                builder.CloseElement();
                builder.AddMarkupContent(249, " ");

                builder.OpenElement(250, "label");
                builder.AddAttribute(251, "for");
                builder.AddContent(253, Gen("OnlyPlace"));
                builder.CloseElement();
                builder.AddMarkupContent(254, " ");
                builder.OpenElement(255, "div");
                builder.AddAttribute(256, "class", "d-flex align-items-center");
                builder.OpenElement(258, "input");
                builder.AddAttribute(259, "type", "text");
                builder.AddAttribute(260, "class", "form-control mx-6 mb-3");
                builder.AddAttribute(261, "placeholder", Gen("OnlyPlace"));
                // Typed City and Country are saved as they are. This path does not use CityId,
                // CountryISO3 or IsCityCountryValid.
                builder.AddAttribute(262, "value", BindConverter.FormatValue(City));
                builder.AddAttribute(263, "onchange", EventCallback.Factory.CreateBinder(this, value => City = value, City));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(265, " ");

                builder.OpenElement(266, "label");
                builder.AddAttribute(267, "for");
                builder.AddContent(269, Gen("Cont"));
                builder.CloseElement();
                builder.AddMarkupContent(270, " ");
                builder.OpenElement(271, "div");
                builder.AddAttribute(272, "class", "d-flex align-items-center");
                builder.OpenElement(274, "input");
                builder.AddAttribute(275, "type", "text");
                builder.AddAttribute(276, "class", "form-control mx-6 mb-3");
                builder.AddAttribute(277, "placeholder", Gen("Cont"));
                builder.AddAttribute(278, "value", BindConverter.FormatValue(Country));
                builder.AddAttribute(279, "onchange", EventCallback.Factory.CreateBinder(this, value => Country = value, Country));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(281, " ");

                builder.OpenElement(282, "label");
                builder.AddAttribute(283, "for");
                builder.AddContent(285, Gen("Lat"));
                builder.CloseElement();
                builder.AddMarkupContent(286, " ");
                builder.OpenElement(287, "div");
                builder.AddAttribute(288, "class", "d-flex align-items-center");
                builder.OpenElement(290, "input");
                builder.AddAttribute(291, "type", "text");
                builder.AddAttribute(292, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(293, "placeholder", Gen("Degrees"));
                // Bound to int properties, so the binder converts the text to a number before the
                // setter rebuilds Lat from the degrees, the current fraction and the current sign.
                builder.AddAttribute(294, "value", BindConverter.FormatValue(CustomLatDegree));
                builder.AddAttribute(295, "onchange", EventCallback.Factory.CreateBinder(this, value => CustomLatDegree = value, CustomLatDegree));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(297, " ");
                builder.OpenElement(298, "input");
                builder.AddAttribute(299, "type", "text");
                builder.AddAttribute(300, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(301, "placeholder", Gen("minutes"));
                builder.AddAttribute(302, "value", BindConverter.FormatValue(CustomLatMinute));
                builder.AddAttribute(303, "onchange", EventCallback.Factory.CreateBinder(this, value => CustomLatMinute = value, CustomLatMinute));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(305, " ");
                builder.OpenElement(306, "div");
                builder.AddAttribute(307, "class", "form-check mx-1");
                builder.OpenElement(309, "input");
                builder.AddAttribute(310, "class", "form-check-input mb-3");
                builder.AddAttribute(311, "type", "radio");
                // Checked state is drawn from the sign of Lat, so after a re-render the radios
                // show the sign Lat actually holds.
                builder.AddAttribute(312, "checked", CustomLatN);
                builder.AddAttribute(313, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => CustomLatN = true));
                builder.AddAttribute(314, "name", "latns");
                builder.AddAttribute(315, "id", "latn");
                builder.CloseElement();
                builder.AddMarkupContent(317, " ");
                builder.AddMarkupContent(318, "<label class=\"form-check-label me-2 d-flex align-items-center\" for=\"latn\">N</label>");
                builder.CloseElement();
                builder.AddMarkupContent(319, " ");
                builder.OpenElement(320, "div");
                builder.AddAttribute(321, "class", "form-check mx-1");
                builder.OpenElement(323, "input");
                builder.AddAttribute(324, "class", "form-check-input mb-3");
                builder.AddAttribute(325, "type", "radio");
                builder.AddAttribute(326, "checked", !CustomLatN);
                builder.AddAttribute(327, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => CustomLatN = false));
                builder.AddAttribute(328, "name", "latns");
                builder.AddAttribute(329, "id", "lats");
                builder.CloseElement();
                builder.AddMarkupContent(331, " ");
                builder.AddMarkupContent(332, "<label class=\"form-check-label d-flex align-items-center\" for=\"lats\">S</label>");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(333, " ");

                builder.OpenElement(334, "label");
                builder.AddAttribute(335, "for");
                builder.AddAttribute(336, "class");
                builder.AddContent(338, Gen("Long"));
                builder.CloseElement();
                builder.AddMarkupContent(339, " ");
                builder.OpenElement(340, "div");
                builder.AddAttribute(341, "class", "d-flex align-items-center");
                builder.OpenElement(343, "input");
                builder.AddAttribute(344, "type", "text");
                builder.AddAttribute(345, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(346, "placeholder", Gen("Degrees"));
                builder.AddAttribute(347, "value", BindConverter.FormatValue(CustomLngDegree));
                builder.AddAttribute(348, "onchange", EventCallback.Factory.CreateBinder(this, value => CustomLngDegree = value, CustomLngDegree));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(350, " ");
                builder.OpenElement(351, "input");
                builder.AddAttribute(352, "type", "text");
                builder.AddAttribute(353, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(354, "placeholder", Gen("minutes"));
                builder.AddAttribute(355, "value", BindConverter.FormatValue(CustomLngMinute));
                builder.AddAttribute(356, "onchange", EventCallback.Factory.CreateBinder(this, value => CustomLngMinute = value, CustomLngMinute));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(358, " ");
                builder.OpenElement(359, "div");
                builder.AddAttribute(360, "class", "form-check mx-1");
                builder.OpenElement(362, "input");
                builder.AddAttribute(363, "class", "form-check-input mb-3");
                builder.AddAttribute(364, "type", "radio");
                builder.AddAttribute(365, "checked", CustomLngE);
                builder.AddAttribute(366, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => CustomLngE = true));
                builder.AddAttribute(367, "name", "lngEw");
                builder.AddAttribute(368, "id", "lnge");
                builder.CloseElement();
                builder.AddMarkupContent(370, " ");
                builder.AddMarkupContent(371, "<label class=\"form-check-label me-2 d-flex align-items-center\" for=\"lnge\">E</label>");
                builder.CloseElement();
                builder.AddMarkupContent(372, " ");
                builder.OpenElement(373, "div");
                builder.AddAttribute(374, "class", "form-check mx-1");
                builder.OpenElement(376, "input");
                builder.AddAttribute(377, "class", "form-check-input mb-3");
                builder.AddAttribute(378, "checked", !CustomLngE);
                builder.AddAttribute(379, "type", "radio");
                builder.AddAttribute(380, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => CustomLngE = false));
                builder.AddAttribute(381, "name", "lngEw");
                builder.AddAttribute(382, "id", "lngw");
                builder.CloseElement();
                builder.AddMarkupContent(384, " ");
                builder.AddMarkupContent(385, "<label class=\"form-check-label d-flex align-items-center\" for=\"lngw\">W</label>");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(386, " ");

                builder.OpenElement(387, "label");
                builder.AddAttribute(388, "for");
                builder.AddAttribute(389, "class");
                builder.AddContent(391, Gen("timezone"));
                builder.CloseElement();
                builder.AddMarkupContent(392, " ");
                builder.OpenElement(393, "div");
                builder.AddAttribute(394, "class", "d-flex align-items-center");
                builder.OpenElement(396, "div");
                builder.AddAttribute(397, "class", "form-check mx-2");
                builder.OpenElement(399, "input");
                builder.AddAttribute(400, "class", "form-check-input mb-3");
                builder.AddAttribute(401, "type", "radio");
                // The offset's sign radios follow the same rule as the hemisphere radios: they
                // flip only a non-zero Timezone.
                builder.AddAttribute(402, "checked", CustomTzPosNeg);
                builder.AddAttribute(403, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => CustomTzPosNeg = true));
                builder.AddAttribute(404, "name", "tzposneg");
                builder.AddAttribute(405, "id", "tzplus");
                builder.CloseElement();
                builder.AddMarkupContent(407, " ");
                builder.AddMarkupContent(408, "<label class=\"form-check-label me-2 d-flex align-items-center\" for=\"tzplus\">+</label>");
                builder.CloseElement();
                builder.AddMarkupContent(409, " ");
                builder.OpenElement(410, "div");
                builder.AddAttribute(411, "class", "form-check mx-2");
                builder.OpenElement(413, "input");
                builder.AddAttribute(414, "class", "form-check-input mb-3");
                builder.AddAttribute(415, "type", "radio");
                builder.AddAttribute(416, "checked", !CustomTzPosNeg);
                builder.AddAttribute(417, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => CustomTzPosNeg = false));
                builder.AddAttribute(418, "name", "tzposneg");
                builder.AddAttribute(419, "id", "tzneg");
                builder.CloseElement();
                builder.AddMarkupContent(421, " ");
                builder.AddMarkupContent(422, "<label class=\"form-check-label d-flex align-items-center\" for=\"tzneg\">-</label>");
                builder.CloseElement();
                builder.AddMarkupContent(423, " ");
                builder.OpenElement(424, "input");
                builder.AddAttribute(425, "type", "text");
                builder.AddAttribute(426, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(427, "placeholder", Gen("hour"));
                // Hours and minutes are shown without a sign and rebuilt with the sign Timezone
                // already has.
                builder.AddAttribute(428, "value", BindConverter.FormatValue(CustomTimezoneHour));
                builder.AddAttribute(429, "onchange", EventCallback.Factory.CreateBinder(this, value => CustomTimezoneHour = value, CustomTimezoneHour));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(431, " ");
                builder.OpenElement(432, "input");
                builder.AddAttribute(433, "type", "text");
                builder.AddAttribute(434, "class", "form-control mx-2 mb-3");
                builder.AddAttribute(435, "placeholder", Gen("minute"));
                builder.AddAttribute(436, "value", BindConverter.FormatValue(CustomTimezoneMinute));
                builder.AddAttribute(437, "onchange", EventCallback.Factory.CreateBinder(this, value => CustomTimezoneMinute = value, CustomTimezoneMinute));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(439, " ");

                builder.OpenElement(440, "div");
                builder.AddAttribute(441, "class", "mt-2");
                builder.OpenElement(443, "input");
                // Both buttons go back to the main form. The entered values are already stored,
                // and Add checks them when the person is saved.
                builder.AddAttribute(444, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveCustom));
                builder.AddAttribute(445, "type", "button");
                builder.AddAttribute(446, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(447, "value", Gen("proceed"));
                builder.CloseElement();
                builder.AddMarkupContent(449, " ");
                builder.OpenElement(450, "input");
                builder.AddAttribute(451, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BackCustom));
                builder.AddAttribute(452, "type", "button");
                builder.AddAttribute(453, "class", "btn btn-primary change-per mt-2 w-100 text-center fs-15");
                builder.AddAttribute(454, "value", Gen("back"));
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }
        }
    }
}
