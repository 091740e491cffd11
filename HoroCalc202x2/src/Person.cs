/*
 * Bundles a person's descriptive details with a birth-details value from Calculator.Calculation,
 * so both travel together as one object.
 */
using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2
{
    public class Person
    {
        public PersonDetails PersonalData;
        public Calculator.Calculation.BirthDetailsStru BirthData;
        /// <summary>
        /// Person
        /// </summary>
        public Person()
        {


            // The parameterless constructor fills both fields with default values, so every string
            // in PersonalData starts out null.
            PersonalData = new PersonDetails();
            BirthData = new Calculator.Calculation.BirthDetailsStru();
        }
        /// <summary>
        /// Person
        /// </summary>
        public Person(PersonDetails Person, Calculator.Calculation.BirthDetailsStru Birth)
        {


            // PersonDetails is a struct, so PersonalData holds a copy, and later changes to the
            // caller's variable don't reach this Person.
            PersonalData = Person;
            BirthData = Birth;
        }
        public struct PersonDetails
        {
            public string Name;
            public string Place;
            public string Country;
            /// <summary>
            /// Kept as text like the other fields; nothing here parses or checks it.
            /// </summary>
            public string TimeCorrection;
            public string GrandpaName;
            public string GrandmaName;
            public string Caste;
            public string Subcaste;
            public string DadName;
            public string MomName;
        }
    }
}
