using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2
{
    /// <summary>
    /// Divisions of the chart's day: chogadias (8 by day, 8 by night), horas (12 and 12) and
    /// Rahu Kaal, from the chart's sunrise and sunset on its date.
    /// Unit: every start and span is in decimal hours of local clock time (9:30 is 9.5); starts
    /// lie in [0, 24), so a night period after midnight starts at a small value.
    /// </summary>
    public class Daily
    {
        public enum Rudrakshas { Mukhi1 = 1, Mukhi2 = 2, Mukhi3 = 3, Mukhi4 = 4, Mukhi5 = 5, Mukhi6 = 6, Mukhi7 = 7, Mukhi8 = 8, Mukhi9 = 9 }

        private readonly BasicAstroFactors _basics;

        public Daily(BasicAstroFactors basics)
        {
            _basics = basics;
        }

        private double Sunrise { get { return Functions.TimeToDec(_basics.SunriseTime); } }
        private double Sunset { get { return Functions.TimeToDec(_basics.SunsetTime); } }
        private double DayHours { get { return Sunset - Sunrise; } }

        // Weekday lords in the order of the Hora and Chogadia enums (Sun, Venus, Mercury, Moon,
        // Saturn, Jupiter, Mars), as 1..7, indexed by DayOfWeek.
        private static readonly int[] DayLord = { 1, 4, 7, 3, 6, 2, 5 };

        /// <summary>Length of chogadia i (1-8 by day, 9-16 by night), hours.</summary>
        public double GetChogadiaSpan(int i)
        {
            return (i <= 8 ? DayHours : 24 - DayHours) / 8;
        }

        /// <summary>Start of chogadia i, from sunrise (1-8) or sunset (9-16).</summary>
        public double GetChogadiaStart(int i)
        {
            double start = i <= 8 ? Sunrise + (i - 1) * GetChogadiaSpan(i) : Sunset + (i - 9) * GetChogadiaSpan(i);
            return start % 24;
        }

        /// <summary>
        /// The day's first chogadia is the day lord's, and each follows in the enum's order; the
        /// night begins with the lord of the fifth weekday and steps back two each time.
        /// </summary>
        public Chogadia GetChogadiaName(int i, DayOfWeek day)
        {
            if (i <= 8)
                return (Chogadia)((DayLord[(int)day] - 1 + i - 1) % 7 + 1);
            int first = DayLord[((int)day + 4) % 7] - 1;
            return (Chogadia)(((first - 2 * (i - 9)) % 7 + 7) % 7 + 1);
        }

        /// <summary>Length of hora i (1-12 by day, 13-24 by night), hours.</summary>
        public double GetHoraSpan(int i)
        {
            return (i <= 12 ? DayHours : 24 - DayHours) / 12;
        }

        /// <summary>Start of hora i, from sunrise (1-12) or sunset (13-24).</summary>
        public double GetHoraStart(int i)
        {
            double start = i <= 12 ? Sunrise + (i - 1) * GetHoraSpan(i) : Sunset + (i - 13) * GetHoraSpan(i);
            return start % 24;
        }

        /// <summary>The first hora is the day lord's; the rest follow the Hora enum's order.</summary>
        public Hora GetHoraName(int i, DayOfWeek day)
        {
            return (Hora)((DayLord[(int)day] - 1 + i - 1) % 7 + 1);
        }

        /// <summary>
        /// Start of Rahu Kaal on the chart's weekday: the 8th eighth of the day on Sunday, 2nd
        /// Monday, 7th Tuesday, 5th Wednesday, 6th Thursday, 4th Friday, 3rd Saturday.
        /// </summary>
        public double GetRahuKaalStart()
        {
            int[] part = { 8, 2, 7, 5, 6, 4, 3 };
            DayOfWeek day = _basics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek;
            return Sunrise + (part[(int)day] - 1) * GetRahuKaalSpan(Sunrise, Sunset);
        }

        /// <summary>One eighth of the day, hours; sunrise and sunset in decimal hours.</summary>
        public double GetRahuKaalSpan(double sunriseDec, double sunsetDec)
        {
            return (sunsetDec - sunriseDec) / 8;
        }
    }
}
