/*
 * Stores birth records as Person rows in the persons table over a connection passed in by its
 * owner. The constructor creates the table, so the read and write methods can run right after
 * construction. Latitude and longitude are rounded to two decimals as they are set, both when the
 * app assigns them and when rows are read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace KundaliSuperApp.Models
{
    public class PersonsManager
    {
        SQLiteConnection _dbConnection;

        public SQLiteConnection DbConn
        {
            get { return _dbConnection; }
        }

        public PersonsManager(SQLiteConnection dbConnection)
        {
            _dbConnection = dbConnection;
            // Runs on each construction; Database builds this manager before its upgrade step
            // reads and alters the persons table.
            DbConn.CreateTable<Person>();
        }

        /// <summary>
        /// Get all persons
        /// </summary>
        /// <returns>list of all persons</returns>
        public List<Person> GetAll()
        {
            return DbConn.Table<Person>().ToList();
        }

        /// <summary>
        /// Get person
        /// </summary>
        /// <returns>person</returns>
        public Person Get(int id)
        {
            // Returns null when no row has that id.
            return DbConn.Table<Person>().Where(birthD => birthD.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// Insert person
        /// </summary>
        /// <param name="person"></param>
        /// <returns>the person added</returns>
        public Person Insert(Person person)
        {
            // Id is an auto-increment primary key, so the insert assigns it and the returned
            // object carries the new key.
            DbConn.Insert(person);
            return person;
        }

        /// <summary>
        /// Update person
        /// </summary>
        /// <param name="person"></param>
        /// <returns>boolean - successful or not</returns>
        public bool Update(Person person)
        {
            if (person == null)
            {
                return false;
            }
            // Matches the row by primary key; false for null input or when no row has that Id.
            return DbConn.Update(person) > 0;
        }

        /// <summary>
        /// Delete person
        /// </summary>
        /// <param name="person"></param>
        /// <returns>boolean - successful or not</returns>
        public bool Delete(Person person)
        {
            if (person == null)
            {
                return false;
            }
            return DbConn.Delete(person) > 0;
        }

        /// <summary>
        /// Drop table
        /// </summary>
        /// <returns></returns>
        public bool Drop()
        {
            // Always returns true; all stored persons are lost.
            DbConn.DropTable<Person>();
            return true;
        }

        /// <summary>
        /// Woman is 0 and Man is 1, and the Gender property is stored in the database as those
        /// numbers, so reordering these names would change the meaning of saved rows.
        /// </summary>
        public enum Gender
        {
            Woman,
            Man
        }

        [Table("persons")]
        public class Person
        {
            decimal _latitude;
            decimal _longitude;

            public Person()
            {
            }

            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            [Indexed]
            public string Name { get; set; }

            public Gender Gender { get; set; }

            public DateTime DateOfBirth { get; set; }

            public string City { get; set; }

            public string Country { get; set; }

            public decimal Latitude
            {
                get => _latitude;
                set
                {
                    // Math.Round defaults to rounding half to even: 12.345 becomes 12.34 and
                    // 12.355 becomes 12.36.
                    _latitude = Math.Round(value, 2);
                }
            }

            public decimal Longitude
            {
                get => _longitude;
                set
                {
                    _longitude = Math.Round(value, 2);
                }
            }

            /// <summary>
            /// Stored as given, with no rounding, unlike latitude and longitude.
            /// </summary>
            public decimal GmtDiff { get; set; }

            /// <summary>
            /// Indexed, and stored as ticks because Database opens the connection with
            /// storeDateTimeAsTicks set to true.
            /// </summary>
            [Indexed]
            public DateTime DateUpdated { get; set; }

            // added in Version 2
            public int OnlineBirthDetailsId { get; set; }
        }
    }
}
