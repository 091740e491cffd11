/*
 * Keeps the database schema version in a single-row versions table. When the table is missing, the
 * constructor creates it and inserts Database.CURRENT_VERSION, so a new database counts as
 * current. Database.CheckUpgrade reads the row through Get and calls Update after migrating.
 */
using System;
using System.Linq;
using SQLite;

namespace KundaliSuperApp.Models
{
    public class VersionsManager
    {
        SQLiteConnection _dbConnection;

        public SQLiteConnection DbConn
        {
            get { return _dbConnection; }
        }

        public VersionsManager(SQLiteConnection dbConnection)
        {
            _dbConnection = dbConnection;
            // The version row is seeded only when the table is created here, so an existing table
            // keeps its stored number, which may be older.
            if (!TableExists())
            {
                DbConn.CreateTable<Version>();
                Init();
            }
        }

        private bool Init()
        {
            // CURRENT_VERSION is an int constant, so it goes into the SQL text as plain digits.
            string sql = "INSERT INTO versions (VersionNum) VALUES(" + Database.CURRENT_VERSION.ToString() + ")";
            return (DbConn.Execute(sql) > 0);
        }

        public bool TableExists()
        {
            // GetTableInfo lists the table's columns, so a count of 0 means the table is absent.
            if (DbConn.GetTableInfo("versions").Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get version
        /// </summary>
        /// <returns>the stored version record</returns>
        public Version Get()
        {
            return DbConn.Table<Version>().FirstOrDefault();
        }

        /// <summary>
        /// Inserts a row when the table is empty and otherwise updates it; returns the number of
        /// rows affected.
        /// </summary>
        public int Update(int version)
        {
            var first = Get();
            if (first == null)
            {
                var newRecord = new Version();
                newRecord.VersionNum = version;
                return (DbConn.Insert(newRecord));
            }
            else
            {
                // The statement has no WHERE clause, so it sets VersionNum on every row in the
                // table.
                string sql = "UPDATE versions SET VersionNum = " + version.ToString();
                return (DbConn.Execute(sql));
            }
        }

        /// <summary>
        /// Drop table
        /// </summary>
        /// <returns></returns>
        public bool Drop()
        {
            // Always returns true; Get then returns null until the table is recreated.
            DbConn.DropTable<Version>();
            return true;
        }

        [Table("versions")]
        public class Version
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            public int VersionNum { get; set; }
        }
    }
}
