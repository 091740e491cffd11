/*
 * Looks up localized, encrypted text from per-language SQLite databases in app data and returns it
 * decrypted. Each Preds holds two open connections, one to the selected language file and one to
 * the English file. Val and Gen query the selected language first and fall back to English when no
 * row matches or the query throws, then to an empty string. An AstroTopic picks the table through
 * GetTableNameForTopic. The static helpers copy the packaged .sql assets into app data, and they
 * must run before a Preds opens a language whose file is not there yet.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using SQLite;
using Microsoft.Maui.Storage;

using KundaliSuperApp.Classes;
using HoroCalc = HoroCalc202x2.HoroCalc;
using Sign = HoroCalc202x2.HoroCalc.Sign;

namespace KundaliSuperApp.Langs
{
    public class Preds
    {
        // The DBPath proeprty gets the path to our database
        public string DBPath
        {
            // Built from LangCode, so "hi" gives AppDataDirectory/hi.sql; changing LangCode later
            // changes this path but not the already open DbConnection.
            get
            {

                return Path.Combine(FileSystem.Current.AppDataDirectory, LangCode + ".sql");
            }
        }

        // The DBEngPath property gets the path to the English database
        public string DBEngPath
        {
            get
            {

                return Path.Combine(FileSystem.Current.AppDataDirectory,"en.sql");
            }
        }

        /// <summary>
        /// Stored values are encrypted strings, and every lookup passes a found value through
        /// Decrypt before returning it.
        /// </summary>
        public Encrypto Encrypter { get; set; }
        public SQLiteConnection DbConnection { get; set; }
        /// <summary>
        /// Always the English file; when LangCode is "en", both connections point at the same
        /// database.
        /// </summary>
        public SQLiteConnection DbEng { get; set; }
        public string LangCode { get; set; } = "en";

        /// <summary>
        /// Both connections are opened here and held for the object's lifetime, so the language
        /// file should already exist in app data.
        /// </summary>
        public Preds(string langCode="en")
        {
            LangCode = langCode;
            Encrypter = new Encrypto();
            DbConnection = new SQLiteConnection(DBPath, true);
            DbEng = new SQLiteConnection(DBEngPath, true);
        }

        /// <summary>
        /// Treats the language database as usable only if its general table has at least one row; a
        /// missing table or any other error gives false instead of throwing.
        /// </summary>
        public bool IsValid()
        {
            try
            {
                string tableName = GetTableNameForTopic(AstroTopic.General);
                string q = "SELECT COUNT(*) FROM "+ tableName + ";";
                return DbConnection.ExecuteScalar<int>(q)>0;
            }
            catch
            {
                return false;
            }
        }
        public int GetVersion()
        {
            try
            {
                // LIMIT 0,1 skips no rows and takes one, so this reads the first ver value; any
                // error returns 0.
                string q = @"SELECT ver FROM version LIMIT 0,1";
                return DbConnection.ExecuteScalar<int>(q);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Same as GetVersion but reads the English database, so the two versions can be compared
        /// separately.
        /// </summary>
        public int GetVersionEng()
        {
            try
            {
                string q = @"SELECT ver FROM version LIMIT 0,1";
                return DbEng.ExecuteScalar<int>(q);
            }
            catch
            {
                return 0;
            }
        }

        // Considering the english text as a fall back add this method
        public string Val(AstroTopic topic, string cat, string head)
        {
            try
            {
                // Matches category and head ignoring ASCII case. A null result means no row, and
                // the English lookup is tried. An error also goes to English, for example a topic
                // with no table, whose empty name makes the SQL invalid.
                string tableName = GetTableNameForTopic(topic);

                string q = @"SELECT val FROM " + tableName + @" WHERE category = ? COLLATE NOCASE AND head = ? COLLATE NOCASE;";
                string val = DbConnection.ExecuteScalar<string>(q, cat, head);
                return (val != null ? Encrypter.Decrypt(val) : ValEng(topic, cat, head));
            }
            catch
            {
                return ValEng(topic, cat, head);
            }
        }

        /// <summary>
        /// The last step of the fallback: a missing row or any error yields an empty string, never
        /// null from this method.
        /// </summary>
        public string ValEng(AstroTopic topic, string cat, string head)
        {
            try
            {
                string tableName = GetTableNameForTopic(topic);
                string q = @"SELECT val FROM " + tableName + @" WHERE category = ? COLLATE NOCASE AND head = ? COLLATE NOCASE;";
                string val = DbEng.ExecuteScalar<string>(q, cat, head);
                return (val != null ? Encrypter.Decrypt(val) : "");
            }
            catch
            {
                return "";
            }
        }

        // Considering the english text as a fall back add this method
        public string Val(AstroTopic topic, string head)
        {
            try
            {
                // Matches on head alone, so if several rows in the table share a head,
                // ExecuteScalar returns the value from the first row SQLite yields.
                string tableName = GetTableNameForTopic(topic);
                string q = @"SELECT val FROM " + tableName + @" WHERE head = ? COLLATE NOCASE;";
                string val = DbConnection.ExecuteScalar<string>(q,head);
                return (val != null ? Encrypter.Decrypt(val) : ValEng(topic, head));
            }
            catch
            {
                return ValEng(topic, head);
            }
        }

        /// <summary>
        /// English end of the head-only chain; like the other English lookups it turns a missing
        /// row or an error into an empty string.
        /// </summary>
        public string ValEng(AstroTopic topic, string head)
        {
            try
            {
                string tableName = GetTableNameForTopic(topic);
                string q = @"SELECT val FROM " + tableName + @" WHERE head = ? COLLATE NOCASE;";
                string val = DbEng.ExecuteScalar<string>(q, head);
                return (val != null ? Encrypter.Decrypt(val) : "");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Shortcut for the General topic's table, with the same language-then-English fallback as
        /// Val.
        /// </summary>
        public string Gen(string cat, string head)
        {
            try
            {
                string tableName = GetTableNameForTopic(AstroTopic.General);
                string q = @"SELECT val FROM " + tableName + @" WHERE category = ? COLLATE NOCASE AND head = ? COLLATE NOCASE;";
                string val = DbConnection.ExecuteScalar<string>(q, cat, head);
                return (val != null ? Encrypter.Decrypt(val) : GenEng(cat,head));
            }
            catch
            {
                return GenEng(cat, head);
            }
        }

        /// <summary>
        /// English fallback for Gen, reading the same General table from DbEng.
        /// </summary>
        public string GenEng(string cat, string head)
        {
            try
            {
                string tableName = GetTableNameForTopic(AstroTopic.General);
                string q = @"SELECT val FROM " + tableName + @" WHERE category = ? COLLATE NOCASE AND head = ? COLLATE NOCASE;";
                string val = DbEng.ExecuteScalar<string>(q, cat, head);
                return (val != null ? Encrypter.Decrypt(val) : "");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Numeric heads are stored as decimal text, so 5 looks up head "5"; the null-coalescing
        /// gives an empty string if Gen yields null.
        /// </summary>
        public string Gen(string cat, int head)
        {
            return Gen(cat, head.ToString())??"";
        }

        /// <summary>
        /// Reads the 'Symbols' category of the General table in the selected language only. There
        /// is no English fallback and no try block here, so a query error reaches the caller.
        /// </summary>
        public string Symbol(string head)
        {
            string tableName = GetTableNameForTopic(AstroTopic.General);
            string q = @"SELECT val FROM " + tableName + @" WHERE category = 'Symbols' COLLATE NOCASE AND head = ? COLLATE NOCASE;";         
            string val = DbConnection.ExecuteScalar<string>(q,head);
            return (val != null ? Encrypter.Decrypt(val) : "");
        }

        /// <summary>
        /// Starts at 1, so the members run from General = 1 to Rudraksha = 33; GetTableNameForTopic
        /// maps each one to a table name.
        /// </summary>
        public enum AstroTopic
        { 
            General = 1,
            Yogas,
            Varshaphala,
            Marriage,
            Conjunction,
            Prediction,
            NakshatraFala,
            Bhavafala,
            Muhurtha,
            DailyAstro,
            Transits,
            LalKitab,
            Prashna,
            Numerology,
            Manglik,
            Sadesati,
            PlanetInAscSign,
            Gemstone,
            PanchPakshi,
            Caryear,
            Career,
            Finyear,
            Eduyear,
            Fortuneyear,
            Marriageyear,
            ChildHoroscope,
            HealthHoroscope,
            HealthYearly,
            Kalsarpa,
            MantraReport,
            YogasAstro,
            SunCompatibility,
            Rudraksha
        }
        /// <summary>
        /// Returns the table name for the topic. A value outside the enum, such as a cast integer,
        /// returns an empty string, and the lookup methods then catch the query error.
        /// </summary>
        private string GetTableNameForTopic(AstroTopic topic)
        {
            string tableName = "";
            switch(topic)
            {
                case AstroTopic.Bhavafala:
                    tableName = "bhava";
                    break;
                case AstroTopic.Conjunction:
                    tableName = "asp";
                    break;
                case AstroTopic.DailyAstro:
                    tableName = "daily";
                    break;
                case AstroTopic.General:
                    tableName = "cnvt";
                    break;
                case AstroTopic.LalKitab:
                    tableName = "lalkitab";
                    break;
                case AstroTopic.Marriage:
                    tableName = "marriage";
                    break;
                case AstroTopic.Muhurtha:
                    tableName = "muhurtha";
                    break;
                case AstroTopic.NakshatraFala:
                    tableName = "nakshatra";
                    break;
                case AstroTopic.Prediction:
                    tableName = "fortune";
                    break;
                case AstroTopic.Transits:
                    tableName = "transits";
                    break;
                case AstroTopic.Varshaphala:
                    tableName = "vphala";
                    break;
                case AstroTopic.Yogas:
                    tableName = "yogas";
                    break;
                case AstroTopic.Prashna:
                    tableName = "prashna";
                    break;
                case AstroTopic.Numerology:
                    tableName = "numberology";
                    break;
                case AstroTopic.Manglik:
                    tableName = "manglik";
                    break;
                case AstroTopic.Sadesati:
                    tableName = "sadesati";
                    break;
                case AstroTopic.PlanetInAscSign:
                    tableName = "planetinascsign";
                    break;
                case AstroTopic.Gemstone:
                    tableName = "gemstones";
                    break;
                case AstroTopic.PanchPakshi:
                    tableName = "panchpakshi";
                    break;
                case AstroTopic.Caryear:
                    tableName = "caryear";
                    break;
                case AstroTopic.Career:
                    tableName = "career";
                    break;
                case AstroTopic.Finyear:
                    tableName = "finyear";
                    break;
                case AstroTopic.Eduyear:
                    tableName = "eduyear";
                    break;
                case AstroTopic.Fortuneyear:
                    tableName = "fortuneyear";
                    break;
                case AstroTopic.Marriageyear:
                    tableName = "marriageyear";
                    break;
                case AstroTopic.ChildHoroscope:
                    tableName = "child";
                    break;
                case AstroTopic.HealthHoroscope:
                    tableName = "health";
                    break;
                case AstroTopic.HealthYearly:
                    tableName = "healthyear";
                    break;
                case AstroTopic.Kalsarpa:
                    tableName = "kalsarpa";
                    break;
                case AstroTopic.MantraReport:
                    tableName = "mantra";
                    break;
                case AstroTopic.YogasAstro:
                    tableName = "yogasastro";
                    break;
                case AstroTopic.SunCompatibility:
                    tableName = "suncompat";
                    break;
                case AstroTopic.Rudraksha:
                    tableName = "rudraksha";
                    break;
                default:
                    tableName = "";
                    break;
            }

            return tableName;
        }

        /// <summary>
        /// Plain holder whose three fields correspond to the category, val and head columns that
        /// the queries use.
        /// </summary>
        public class TermsData
        {
            public string Category;
            public string Val;
            public string Head;
        }

        /// <summary>
        /// File.Create makes or truncates the target in app data, so an existing copy is
        /// overwritten, not merged.
        /// </summary>
        public static void CopyAssetToAppdata(string assetFile,string target)
        {
            using (var dst = File.Create(Path.Combine(FileSystem.Current.AppDataDirectory, target)))
            {
                // The async open is awaited by blocking on Result, which makes this method
                // synchronous for its callers.
                using (var src = FileSystem.Current.OpenAppPackageFileAsync(assetFile).Result)
                using (var bw = new BinaryWriter(dst))
                using (var br = new BinaryReader(src))
                {
                    var readCount = 0;
                    var bufferSize = 1024;
                    var buffer = new byte[bufferSize];
                    // Copies in chunks of up to 1024 bytes until ReadBytes returns an empty array.
                    // A 2500-byte asset is read as 1024, 1024, 452 and then 0 bytes, and the final
                    // write adds nothing.
                    do
                    {
                        buffer = br.ReadBytes(bufferSize);
                        readCount = buffer.Count();
                        bw.Write(buffer);
                    } while (readCount > 0);
                }
            }
        }

        /// <summary>
        /// The filename is taken relative to AppDataDirectory, the same folder that DBPath and
        /// CopyAssetToAppdata use.
        /// </summary>
        public static bool LangFileExists(string filename)
        {
            var result = File.Exists(Path.Combine(FileSystem.Current.AppDataDirectory, filename));
            if (result)
                return true;
            return false;
        }

        

        /// <summary>
        /// Copies all fourteen packaged language databases and overwrites any existing copies,
        /// including the English file that DbEng opens.
        /// </summary>
        public static void CopyLangsToAppData()
        {
            CopyAssetToAppdata("en.sql", "en.sql");
            CopyAssetToAppdata("hi.sql", "hi.sql");
            CopyAssetToAppdata("as.sql", "as.sql");
            CopyAssetToAppdata("mr.sql", "mr.sql");
            CopyAssetToAppdata("bn.sql", "bn.sql");
            CopyAssetToAppdata("gu.sql", "gu.sql");
            CopyAssetToAppdata("kn.sql", "kn.sql");
            CopyAssetToAppdata("ml.sql", "ml.sql");
            CopyAssetToAppdata("ne.sql", "ne.sql");
            CopyAssetToAppdata("or.sql", "or.sql");
            CopyAssetToAppdata("si.sql", "si.sql");
            CopyAssetToAppdata("ta.sql", "ta.sql");
            CopyAssetToAppdata("te.sql", "te.sql");
            CopyAssetToAppdata("ru.sql", "ru.sql");
        }

        /// <summary>
        /// Returns the astronomical symbol for a planet, or an empty string for any enum value
        /// without a case.
        /// </summary>
        public string PlaImg(HoroCalc.PlanetEnu pl)
        {
            switch (pl)
            {

                case HoroCalc.PlanetEnu.Sun:
                    // U+FE0E asks the renderer for the text form of the glyph, not the emoji form;
                    // of the planets, only the Sun gets it.
                    return "☉\uFE0E";
                case HoroCalc.PlanetEnu.Mercury:
                    return "☿";
                case HoroCalc.PlanetEnu.Venus:
                    return "♀";
                case HoroCalc.PlanetEnu.Mars:
                    return "♂";
                case HoroCalc.PlanetEnu.Jupiter:
                    return "♃";
                case HoroCalc.PlanetEnu.Saturn:
                    return "♄";
                case HoroCalc.PlanetEnu.Moon:
                    return "☽";
                case HoroCalc.PlanetEnu.Uranus:
                    return "♅";
                case HoroCalc.PlanetEnu.Neptune:
                    return "♆";
                case HoroCalc.PlanetEnu.Pluto:
                    return "♇";
                case HoroCalc.PlanetEnu.Rahu:
                    return "☊";
                case HoroCalc.PlanetEnu.Ketu:
                    return "☋";
                default:
                    return "";

            }
        }
        /// <summary>
        /// Each zodiac glyph carries U+FE0E so it draws as text and not as an emoji; unmatched
        /// values give an empty string.
        /// </summary>
        public string SignImg(HoroCalc.Sign sign)
        {
            switch (sign)
            {

                case Sign.Aries:
                    return "♈\uFE0E";
                case Sign.Taurus:
                    return "♉\uFE0E";
                case Sign.Gemini:
                    return "♊\uFE0E";
                case Sign.Cancer:
                    return "♋\uFE0E";
                case Sign.Leo:
                    return "♌\uFE0E";
                case Sign.Virgo:
                    return "♍\uFE0E";
                case Sign.Libra:
                    return "♎\uFE0E";
                case Sign.Scorpio:
                    return "♏\uFE0E";
                case Sign.Sagittarius:
                    return "♐\uFE0E";
                case Sign.Capricorn:
                    return "♑\uFE0E";
                case Sign.Aquarius:
                    return "♒\uFE0E";
                case Sign.Pisces:
                    return "♓\uFE0E";
                default:
                    return "";

            }
        }

   }
}
