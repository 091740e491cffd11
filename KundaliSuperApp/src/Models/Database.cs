/*
 * Opens the app's own SQLite file and builds the persons, users, settings and versions managers on
 * one shared connection. It then reads the stored schema version and upgrades older files. If
 * setup fails because the file is not a SQLite database, the connection is closed, the file
 * deleted and setup run again on a fresh file. DropAll drops the four tables through their
 * managers.
 */
using System;
using System.IO;
using SQLite;

namespace KundaliSuperApp.Models
{
    public class Database
    {
        /// <summary>
        /// A new versions table is seeded with this value by VersionsManager, and UpgradeToV2
        /// writes it after migrating.
        /// </summary>
        public const int CURRENT_VERSION = 2; //In case we will need to update our records, add or change schema

        public const SQLiteOpenFlags Flags =
        // open the database in read/write mode
        SQLiteOpenFlags.ReadWrite |
        // create the database if it doesn't exist
        SQLiteOpenFlags.Create |
        // enable multi-threaded database access
        SQLiteOpenFlags.SharedCache;

        public PersonsManager PersonsMgr { get; set; }
        public UsersManager UsersMgr { get; set; }
        public VersionsManager VersionsMgr { get; set; }
        public SettingsManager SettingsMgr { get; set; }

        public SQLiteConnection DbConnection { get; set; }

        public string DBPath
        {
            get
            {
                return Path.Combine(Microsoft.Maui.Storage.FileSystem.AppDataDirectory, "kundli.db");
            }
        }

        public Database()
        {
            InitDb();
        }

        void InitDb()
        {
            // Created before the try so the catch can close it before the file is deleted.
            DbConnection = new SQLiteConnection(DBPath, openFlags: Flags, storeDateTimeAsTicks: true);
            try
            {
                // Each manager's constructor creates its table, so the persons table exists before
                // CheckUpgrade alters it.
                PersonsMgr = new PersonsManager(DbConnection);
                UsersMgr = new UsersManager(DbConnection);
                SettingsMgr = new SettingsManager(DbConnection);
                VersionsMgr = new VersionsManager(DbConnection);
                CheckUpgrade();
            }
            catch (Exception e)
            {
                // When the file is not a SQLite database, it is deleted and a fresh one is made.
                if (e.Message.Contains("not a database"))
                {
                    DbConnection.Close();
                    File.Delete(DBPath);
                    // Retries on a fresh file; any other exception is rethrown to the caller.
                    InitDb();
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A missing version row or VersionNum 1 runs UpgradeToV2; VersionNum 2 runs nothing. A new
        /// database is seeded at CURRENT_VERSION, so it skips the upgrade.
        /// </summary>
        void CheckUpgrade()
        {
            int upgrade;
            var dbVer = VersionsMgr.Get();
            if (dbVer == null)
            {
                upgrade = 1;
            }
            else
            {
                upgrade = dbVer.VersionNum;
            }

            if (upgrade == 1)
            {
                UpgradeToV2();
            }
        }

        void UpgradeToV2()
        {
            // Counts columns of persons named OnlineBirthDetailsId; ALTER runs only when the count
            // is 0, since adding a column that already exists fails.
            string sql = "SELECT COUNT(*) FROM pragma_table_info('persons') WHERE name = 'OnlineBirthDetailsId';";
            if (DbConnection.ExecuteScalar<int>(sql) == 0)
            {
                sql = "ALTER TABLE persons ADD COLUMN OnlineBirthDetailsId INTEGER;";
                DbConnection.Execute(sql);
            }

            VersionsMgr.Update(CURRENT_VERSION);
        }

        public void DropAll()
        {
            PersonsMgr.Drop();
            UsersMgr.Drop();
            SettingsMgr.Drop();
            VersionsMgr.Drop();
        }
    }
}
