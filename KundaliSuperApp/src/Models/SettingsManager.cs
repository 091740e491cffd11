using System.Linq;
using SQLite;

namespace KundaliSuperApp.Models
{
    /// <summary>
    /// Key/value settings stored as strings, one row per key.
    /// </summary>
    public class SettingsManager
    {
        SQLiteConnection _dbConnection;

        public SQLiteConnection DbConn
        {
            get { return _dbConnection; }
        }

        public SettingsManager(SQLiteConnection dbConnection)
        {
            _dbConnection = dbConnection;
            DbConn.CreateTable<Setting>();
        }

        /// <summary>
        /// Get setting with given key
        /// </summary>
        /// <param name="key">setting key to lookup</param>
        /// <param name="defaultVal">default value to return if not found</param>
        /// <returns>Setting lookup</returns>
        public Setting Get(string key, string defaultVal = null)
        {
            // Returns null when the key is missing and no default is given.
            Setting val = DbConn.Table<Setting>().FirstOrDefault(setti => setti.Key == key);
            if (val == null && defaultVal != null)
            {
                // A default value gives back an unsaved Setting with Id 0, so Update inserts it.
                val = new Setting()
                {
                    Key = key,
                    Value = defaultVal
                };
            }

            return val;
        }

        /// <summary>
        /// Add or update setting
        /// </summary>
        /// <param name="setting">Setting to Insert or Update</param>
        /// <returns>Setting added or updated</returns>
        public Setting Update(Setting setting)
        {
            // Id 0 means the setting has never been saved; a positive Id means the row already
            // exists.
            if (setting.Id > 0)
            {
                DbConn.Update(setting);
                return setting;
            }

            DbConn.Insert(setting);
            return setting;
        }

        public Setting Update(string key, object value)
        {
            // Both the default and the stored value come from value.ToString(), so a null value
            // throws.
            var setting = Get(key, value.ToString());
            setting.Value = value.ToString();
            return Update(setting);
        }

        /// <summary>
        /// Drop table
        /// </summary>
        /// <returns>boolean to indicate success</returns>
        public bool Drop()
        {
            DbConn.DropTable<Setting>();
            return true;
        }

        [Table("settings")]
        public class Setting
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            /// <summary>
            /// A second insert with the same key violates the unique constraint.
            /// </summary>
            [Unique]
            public string Key { get; set; }

            public string Value { get; set; }
        }
    }
}
