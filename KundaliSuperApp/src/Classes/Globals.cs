/*
 * Holds the app's shared state: the current person, the male, female and "today" records, their
 * calculated charts, the database, the prediction language pack, ads and the chart calculation
 * settings. InitApp ties these together. It keeps the database, loads the settings from it, picks
 * the current person and calculates that person's chart. Settings come from the database's
 * settings manager and are read by CalcPerson at calculation time, so they must be loaded before a
 * chart is computed for them to take effect.
 */
using HoroCalc202x2;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static KundaliSuperApp.Models.PersonsManager;


namespace KundaliSuperApp.Classes
{
    public class Globals
    {        
        public const string START_URL = "/welcome/index";
        public const string API_KEY = "YOUR_API_KEY";
        private Models.PersonsManager.Person _person;
        private Models.PersonsManager.Person _male;
        private Models.PersonsManager.Person _female;
        private Models.PersonsManager.Person _today;

        private Astro _astroPerson;
        private Astro _astroToday;
        private Astro _astroMale;
        private Astro _astroFemale;

        private Ads _ads;
        private int _runCount = 0;

        private Models.Database _db;        
        private Langs.Preds _preds;

        private Views.Controls.Kundli.KundaliStyles _kundaliStyle;
        private HoroCalc.AyanamshName _ayanamsh;
        private HoroCalc.RahuMeanTrue _rahuKetuMotion;
        private HoroCalc202x2.Dashas.Vimshottari.YearOpt _vimshotDays;
        private HoroCalc.CalculationMode _varnaCalcMode;

        public Models.PersonsManager.Person Person { get => _person; set => _person = value; }
        public Models.PersonsManager.Person Male { get => _male; set => _male = value; }
        public Models.PersonsManager.Person Female { get => _female; set => _female = value; }
        public Models.PersonsManager.Person Today { get => _today; set => _today = value; }
        /// <summary>
        /// The chart is built lazily on the first read when a Person exists and no chart is cached.
        /// Assigning a new Person does not clear the cached chart, so the old one is returned until
        /// CalcPerson runs or this property is set to null.
        /// </summary>
        public Astro AstroPerson
        {
            get 
            {                
                if (_astroPerson is null && Person is not null)
                {
                    // CalcPerson stores its result through the setter, so the read below returns
                    // the chart just computed.
                    CalcPerson();
                }
                return _astroPerson; 
            }
            set => _astroPerson = value;
        }
        public Astro AstroToday { get => _astroToday; set => _astroToday = value; }
        public Astro AstroMale { get => _astroMale; set => _astroMale = value; }
        public Astro AstroFemale { get => _astroFemale; set => _astroFemale = value; }

        public Ads Ads { get => _ads; set => _ads = value; }

        public int RunCount { get => _runCount; set => _runCount = value; }

        public Models.Database Db { get => _db; set => _db = value; }        
        public Langs.Preds Preds { get => _preds; set => _preds = value; }
        public Views.Controls.Kundli.KundaliStyles KundaliStyle { 
            get => _kundaliStyle; 
            set => _kundaliStyle = value; 
        }
        public HoroCalc.AyanamshName Ayanamsh { 
            get => _ayanamsh; 
            set => _ayanamsh = value; 
        }
        public HoroCalc.RahuMeanTrue RahuKetuMotion { 
            get => _rahuKetuMotion; 
            set => _rahuKetuMotion = value; 
        }
        public HoroCalc202x2.Dashas.Vimshottari.YearOpt VimshotDays 
        { 
            get => _vimshotDays; 
            set => _vimshotDays = value; 
        }

        public HoroCalc.CalculationMode CalculationMode { 
            get => _varnaCalcMode; 
            set => _varnaCalcMode = value; 
        }

        /// <summary>
        /// Kept in platform Preferences rather than the database, so it persists even before the
        /// database is attached.
        /// </summary>
        public bool NeverShowReviewRequest { 
            get => Preferences.Get("IsNeverShow", false); 
            set => Preferences.Set("IsNeverShow", value); 
        }

        /// <summary>
        /// Held only in memory, so it starts as false on every launch.
        /// </summary>
        public bool ReviewRequestShown { get; set; } = false;

        /// <summary>
        /// Only Db and Person are checked. The calculation settings keep their constructor defaults
        /// if LoadSettings has not run.
        /// </summary>
        public bool CheckReadyToCalculate()
        {
            if (Db is null || Person is null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Person must be set, because the overload below reads its fields directly. The result is
        /// always true.
        /// </summary>
        public bool CalcPerson()
        {            
            AstroPerson = CalcPerson(Person);            
            return true;
        }

        /// <summary>
        /// Returns a new chart and leaves the stored charts untouched. Only Ayanamsh and
        /// RahuKetuMotion are passed to Astro here, so VimshotDays and CalculationMode do not
        /// affect this calculation.
        /// </summary>
        public Astro CalcPerson(Models.PersonsManager.Person person)
        {
            HoroCalc202x2.Person.PersonDetails persDetails = new();

            persDetails.Country = person.Country;
            persDetails.Name = person.Name;
            persDetails.Place = person.City;

            HoroCalc202x2.Calculator.Calculation.BirthDetailsStru birthDetails = new();

            birthDetails.Day = person.DateOfBirth.Day;
            birthDetails.GMTDiff = (double)person.GmtDiff;
            // Signed decimal degrees; degrees, minutes and hemispheres are derived from them.
            birthDetails.Latitude = (double)person.Latitude;
            birthDetails.Longitude = (double)person.Longitude;
            birthDetails.Hours = person.DateOfBirth.Hour;
            birthDetails.Minutes = person.DateOfBirth.Minute;
            birthDetails.Month = person.DateOfBirth.Month;
            // Only whole seconds are copied, so any fraction of a second in DateOfBirth is
            // dropped.
            birthDetails.Seconds = (person.DateOfBirth.Second);
            birthDetails.Year = person.DateOfBirth.Year;
            // Every gender value other than Man maps to Female.
            birthDetails.Gender = person.Gender == KundaliSuperApp.Models.PersonsManager.Gender.Man ? HoroCalc.Gender.Male : HoroCalc.Gender.Female;
            HoroCalc202x2.Person horoPerson = new()
            {
                PersonalData = persDetails,
                BirthData = birthDetails
            };
            Astro astro = new()
            {
                Person = horoPerson,
                Ayanamsh = this.Ayanamsh,
                RahuKetuMode = this.RahuKetuMotion
            };
            astro.Calculate();            
            return astro;
        }        

        /// <summary>
        /// AstroToday must already exist. Only the date of its person changes, while place, time
        /// zone and settings stay the same, and the chart is recalculated in place.
        /// </summary>
        public void ChangeTodayDate(DateTime newDate)
        {
            var tempPer = AstroToday.Person;
            tempPer.BirthData.SetBirthDate(newDate);
            AstroToday.Person = tempPer;
            AstroToday.Calculate();            
        }

        public JObject Data { get; set; } = null;



        public Dictionary<string, string> WelcomeData { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// These defaults last only until LoadSettings runs, whose stored-value fallbacks are the same.
        /// </summary>
        public Globals()
        {
            KundaliStyle = Views.Controls.Kundli.KundaliStyles.North;
            Ayanamsh = HoroCalc.AyanamshName.NCLahiri;
            RahuKetuMotion = HoroCalc.RahuMeanTrue.MeanRahuKetu;
            VimshotDays = HoroCalc202x2.Dashas.Vimshottari.YearOpt.Year365;
            CalculationMode = HoroCalc.CalculationMode.North;
        }

        /// <summary>
        /// Picks the person whose Id matches the stored "curPerson" setting, and falls back to the
        /// first listed person when the setting is absent or matches nobody. For example, with
        /// persons 3 and 7 and a stored value of "9", person 3 is chosen. An empty or null list
        /// returns false and leaves Person unchanged.
        /// </summary>
        public bool LoadPerson()
        {
            var personList = Db.PersonsMgr.GetAll();
            Models.PersonsManager.Person per = null;
            if (personList is not null && personList.Count > 0)
            {
                var persId = Db.SettingsMgr.Get("curPerson", null);
                if (persId is not null)
                {                    
                    // int.Parse throws if the stored value is not a whole number.
                    int perId = int.Parse(persId.Value.ToString());
                    per = personList.FirstOrDefault(per => per.Id == perId);
                    if (per is null)
                    {
                        per = personList.First();
                    }
                }
                else
                {
                    per = personList.First();
                }
            }
            else
            {
                return false;
            }
            Person = per;            
            return true;
        }

        /// <summary>
        /// When no "appVersion" has been stored, the fallback "0" differs from any real version
        /// string, so the result is true. The stored value is not updated here.
        /// </summary>
        public bool AppVersionChanged()
        {
            if (AppInfo.VersionString != Db.SettingsMgr.Get("appVersion", "0").Value)
            {                
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each setting falls back to its default name when it is not stored. Enum.Parse throws if
        /// a stored name matches no member of the enum.
        /// </summary>
        public void LoadSettings()
        {
            var kundSetting = Db.SettingsMgr.Get("kundliStyle", "North");
            this.KundaliStyle = Enum.Parse<Views.Controls.Kundli.KundaliStyles>(kundSetting.Value);
            var ayanSetting = Db.SettingsMgr.Get("ayanamsh", "NCLahiri");
            this.Ayanamsh = Enum.Parse<HoroCalc.AyanamshName>(ayanSetting.Value);
            var ketuSetting = Db.SettingsMgr.Get("rahuKetuMotion", "MeanRahuKetu");
            this.RahuKetuMotion = Enum.Parse<HoroCalc.RahuMeanTrue>(ketuSetting.Value);
            var vimsotSetting = Db.SettingsMgr.Get("vimsotDay", "Year365");
            this.VimshotDays = Enum.Parse<HoroCalc202x2.Dashas.Vimshottari.YearOpt>(vimsotSetting.Value);
            var varnaSetting = Db.SettingsMgr.Get("varnaCalcMode", "North");
            this.CalculationMode = Enum.Parse<HoroCalc.CalculationMode>(varnaSetting.Value);

            // Each call counts as one run and is saved right away. For example, a stored value of
            // 2 becomes 3.
            RunCount = Convert.ToInt32(Db.SettingsMgr.Get("RunCount", "0").Value);
            RunCount++;
            Db.SettingsMgr.Update("RunCount", RunCount);

            // Runs 1 and 2 get 40. From run 3 on, for example a stored count of 2 that becomes 3,
            // the value is 70.
            int adPercentage = 40;
            if (RunCount > 2)
            {
                adPercentage = 70;
            }
            Ads = new Ads("ca-app-pub-0000000000000000/0000000000", adPercentage);
        }

        /// <summary>
        /// The passed database is used only when none is attached yet. Initialization happens only
        /// while no person with a positive Id is loaded. A false result therefore means either that
        /// no persons are stored or that a person was already loaded. Settings load before
        /// CalcPerson so the chart uses the stored ayanamsh and Rahu/Ketu mode.
        /// </summary>
        public bool InitApp(Models.Database db)
        {
            if (Db is null)
            {
                Db = db;
            }
            if (Person is null || Person.Id <= 0)
            {
                LoadSettings();
                if (LoadPerson())
                {                    
                    CalcPerson();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The choice is saved before the pack is opened, so it persists even if opening the pack
        /// fails.
        /// </summary>
        public void SetLang(string lang = "en")
        {
            Db.SettingsMgr.Update("langInterface", lang);
            Preds = new Langs.Preds(lang);
        }

        public bool IsLangValid(string langCode)
        {
            // A missing pack is not opened, which would create an empty file; the probe's
            // connections are closed.
            if (!Langs.Preds.LangFileExists(langCode + ".sql"))
                return false;
            // A separate probe instance is used, so the active Preds is not replaced by checking a
            // candidate pack.
            Langs.Preds lang = new(langCode);
            bool valid = lang.IsValid();
            lang.DbConnection.Close();
            lang.DbEng.Close();
            return valid;
        }

        /// <summary>
        /// An empty result means either that no language was stored or that the stored pack is
        /// missing or invalid. An invalid stored code is not cleared from the database.
        /// </summary>
        public string GetLang()
        {
            var lang = Db.SettingsMgr.Get("langInterface", "").Value;
            if (lang != "" && !IsLangValid(lang))
            {
                lang = "";
            }
            return lang;
        }

        public async Task<JObject> LoadLangJson()
        {            
            // Reads the whole of lang.json from the app package and parses it as one object.
            // Parsing throws if the content is not a JSON object. Both the reader and the stream
            // are disposed after parsing.
            using (var stream = await FileSystem.OpenAppPackageFileAsync($"lang.json"))
            using (var reader = new System.IO.StreamReader(stream))
            {
                var contents = reader.ReadToEnd();
                return JObject.Parse(contents);
            }
        }
    }
}
