using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2
{
    /// <summary>
    /// One person's chart as the app uses it: set Person, Ayanamsh and RahuKetuMode, then
    /// Calculate() builds the chart, its planets and the annual chart of the year of life in
    /// progress.
    /// </summary>
    public class Astro
    {
        public Person Person { get; set; }
        public AyanamshName Ayanamsh { get; set; }
        public RahuMeanTrue RahuKetuMode { get; set; }
        public BasicAstroFactors BaseAstro { get; private set; }
        public Planets Planets { get; private set; }
        /// <summary>Annual chart of the year of life in progress today; null under one year of age.</summary>
        public Varshafala Varshafala { get; private set; }
        public Calculator.Calculation.BirthDetailsStru BirthData { get { return Person.BirthData; } }

        /// <summary>
        /// A new Calculation and BasicAstroFactors each time, as BasicAstroFactors keeps its values
        /// once read.
        /// </summary>
        public void Calculate()
        {
            BaseAstro = new BasicAstroFactors(new Calculator.Calculation(Person.BirthData, RahuKetuMode, Ayanamsh));
            Planets = BaseAstro.Planets;
            // Completed years of life; the Dhruvanka table behind Varshafala has rows for 1 to 100.
            DateTime birth = Person.BirthData.GetBirthDate();
            DateTime today = DateTime.Now;
            int years = today.Year - birth.Year;
            if (birth.AddYears(years) > today) years--;
            Varshafala = years >= 1 && years <= 100 ? new Varshafala(BaseAstro, years) : null;
        }
    }
}
