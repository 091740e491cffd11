/*
 * Opens a SQLite connection to a city and country lookup database in the app data folder, first
 * copying a bundled package file there when no copy exists yet. The constructor runs CheckValid,
 * then the copy if needed, then InitDb, so DbConn is set before any query method is called.
 * Searches match a name prefix with LIKE, sort by name and return at most RESULT_COUNT rows. The
 * single-row lookups take the first match by name, or the row with a given id. The nested City and
 * Country classes receive the rows of the cities and countries tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace KundaliSuperApp.Models
{
    public class CityDb
    {
        public const string DB_NAME = "citydb.sql";
        /// <summary>
        /// Interpolated into "LIMIT 0, 10", which skips no rows and takes at most 10, so a prefix
        /// that matches hundreds of names still returns only the first 10 in name order.
        /// </summary>
        const int RESULT_COUNT = 10;
        public SQLiteConnection DbConn { get; set; }
        public const SQLiteOpenFlags Flags =
           // open the database in read/write mode
           SQLiteOpenFlags.ReadWrite |
           // create the database if it doesn't exist
           SQLiteOpenFlags.Create |
           // enable multi-threaded database access
           SQLiteOpenFlags.SharedCache;

        public string DBPath
        {
            get
            {
                return System.IO.Path.Combine(Microsoft.Maui.Storage.FileSystem.AppDataDirectory, DB_NAME);
            }
        }

        /// <summary>
        /// The order matters: the file must exist in the app data folder before InitDb opens it, or
        /// the Create flag would make an empty database with no cities or countries tables.
        /// </summary>
        public CityDb()
        {
            if (!CheckValid())
            {
                CopyCityDBFileToAppData();
            }
            InitDb();
        }

        private void InitDb()
        {
            DbConn = new SQLiteConnection(DBPath, openFlags: Flags, storeDateTimeAsTicks: true);
        }

        /// <summary>
        /// Only tests that the file exists; a truncated or empty file still counts as valid and is
        /// not copied again.
        /// </summary>
        public bool CheckValid()
        {
            bool isValid = false;
            if (System.IO.File.Exists(System.IO.Path.Combine(Microsoft.Maui.Storage.FileSystem.Current.AppDataDirectory, DB_NAME)))
            {
                isValid = true;
            }
            return isValid;
        }


        /// <summary>
        /// Reads the packaged file in 1024-byte chunks; ReadBytes returns a shorter array near the
        /// end and an empty one at the end, and writing the empty array adds nothing before count 0
        /// stops the loop. The async open is waited on with Result, so this call blocks.
        /// </summary>
        public static void CopyCityDBFileToAppData()
        {
            string targetPath = System.IO.Path.Combine(Microsoft.Maui.Storage.FileSystem.Current.AppDataDirectory, DB_NAME);
            // Writing to a ".tmp" sibling first means the real path only appears after the whole
            // copy has been written.
            string tempPath = targetPath + ".tmp";
            using (var writeStream = System.IO.File.Create(tempPath))
            {
                using (var readStream = Microsoft.Maui.Storage.FileSystem.Current.OpenAppPackageFileAsync(DB_NAME).Result)
                {
                    using (var writer = new System.IO.BinaryWriter(writeStream))
                    {
                        using (var reader = new System.IO.BinaryReader(readStream))
                        {
                            int count = 0;
                            int bufferSize = 1024;//Bytes
                            byte[] underlyingBytes = new byte[bufferSize];
                            using (readStream)
                            {
                                do
                                {
                                    underlyingBytes = reader.ReadBytes(bufferSize);
                                    count = underlyingBytes.Count();
                                    writer.Write(underlyingBytes);
                                } while (count > 0);
                            }
                        }
                    }
                }
            }
            // Overwrite is true, so a stale file at the target path is replaced instead of making
            // Move throw.
            System.IO.File.Move(tempPath, targetPath, true);
        }



        // Find cities from Database
        public List<City> FindCities(string chars, string countryIso3)
        {
            // The prefix and country code are bound as parameters. For chars "Del", the pattern is
            // "Del%", which matches any cityName starting with those letters in that country, and
            // SQLite's LIKE ignores ASCII case by default.
            string query = $"SELECT * FROM cities WHERE cityName LIKE ? AND iso3 = ? ORDER BY cityName LIMIT 0, {RESULT_COUNT}";
            return DbConn.Query<City>(query, new object[] { chars + "%", countryIso3 });
        }

        // Find coutries from Database
        public List<Country> FindCountries(string chars)
        {
            string query = $"SELECT * FROM countries WHERE countryName LIKE ? ORDER BY countryName LIMIT 0, {RESULT_COUNT}";
            return DbConn.Query<Country>(query, new object[] { chars + "%" });
        }

        // Get Country from Database
        public Country GetCountry(string country)
        {
            // Returns null for a null or empty name, and also when no country name starts with the
            // given text.
            if (!String.IsNullOrEmpty(country))
            {
                string query = $"SELECT * FROM countries WHERE countryName LIKE ? ORDER BY countryName LIMIT 0, 1";
                List<Country> response = DbConn.Query<Country>(query, new object[] { country + "%" });
                if (response.Count > 0)
                    return response.First();
                return null;
            }
            return null;

        }


        // Get City from Database
        public City GetCity(string city, string countryIso3)
        {
            string query = $"SELECT * FROM cities WHERE cityName LIKE ? AND iso3=? ORDER BY cityName LIMIT 0, 1";
            // First throws InvalidOperationException when no city matches, where GetCountry
            // returns null.
            return DbConn.Query<City>(query, new object[] { city + "%", countryIso3 }).First();
        }

        // Get City from Database
        public City GetCity(int id)
        {
            // The id is an int, so it is interpolated into the SQL as digits; First throws when no
            // row has that id.
            string query = $"SELECT * FROM cities WHERE id = {id}";
            return DbConn.Query<City>(query).First();
        }




        // city class
        [Table("cities")]
        public class City
        {
            /// <summary>
            /// The properties are matched to the columns of the cities table by name when Query
            /// builds each object.
            /// </summary>
            public int Id { get; set; }
            public string CityName { get; set; }
            public decimal Lat { get; set; }
            public decimal Lng { get; set; }
            public string Country { get; set; }
            public string ISO2 { get; set; }
            public string ISO3 { get; set; }
            public string Admin { get; set; }
            public decimal TimeZone { get; set; }
        }

        // country class
        [Table("countries")]
        public class Country
        {
            public int Id { get; set; }
            public string CountryName { get; set; }
            public string Iso2 { get; set; }
            public string Iso3 { get; set; }
        }
    }
}
