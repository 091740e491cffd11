/*
 * Keeps user account rows in the users table over a shared connection, creating the table on
 * construction. Get reads one row, Update writes a whole row by primary key, and Delete and Drop
 * remove one row or the whole table.
 */
using System;
using System.Linq;
using SQLite;

namespace KundaliSuperApp.Models
{
    public class UsersManager
    {
        SQLiteConnection _dbConnection;

        public SQLiteConnection DbConn
        {
            get { return _dbConnection; }
        }

        public UsersManager(SQLiteConnection dbConnection)
        {
            _dbConnection = dbConnection;
            DbConn.CreateTable<User>();
        }

        /// <summary>
        /// Get user
        /// </summary>
        /// <returns>the user</returns>
        public User Get()
        {
            // No ordering is applied, so this returns whichever row SQLite gives first, or null
            // when the table is empty.
            return DbConn.Table<User>().FirstOrDefault();
        }

        /// <summary>
        /// Insert or update user
        /// </summary>
        /// <param name="user"></param>
        /// <returns>the user saved</returns>
        public User Update(User user)
        {
            // InsertOrReplace replaces the whole row that has the same primary key, or inserts one
            // when none exists.
            DbConn.InsertOrReplace(user);
            return user;
        }

        /// <summary>
        /// Delete user
        /// </summary>
        /// <param name="user"></param>
        /// <returns>boolean - successful or not</returns>
        public bool Delete(User user)
        {
            // False for null input or when no row with that Id was deleted.
            if (user == null)
            {
                return false;
            }
            return DbConn.Delete(user) > 0;
        }

        /// <summary>
        /// Drop table
        /// </summary>
        /// <returns></returns>
        public bool Drop()
        {
            DbConn.DropTable<User>();
            return true;
        }

        /// <summary>
        /// No member has the value 0, so a User whose Status was never set holds an unnamed value.
        /// </summary>
        public enum Status
        {
            Active = 1,
            Cancelled = 2
        }

        [Table("users")]
        public class User
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            /// <summary>
            /// Dates are stored as ticks because of the shared connection's storeDateTimeAsTicks
            /// setting.
            /// </summary>
            [Indexed]
            public DateTime DateCreated { get; set; } // When Data was Created

            [Indexed]
            public DateTime DateLastSignedIn { get; set; }

            public string Name { get; set; }

            public string Email { get; set; }

            public string Password { get; set; }

            public bool Verified { get; set; }

            public Status Status { get; set; }
        }
    }
}
