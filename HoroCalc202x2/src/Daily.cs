using static HoroCalc202x2.HoroCalc;
using HoroCalc202x2.Muhurtha;

namespace HoroCalc202x2
{
    /// <summary>
    /// Divisions of the chart's day: chogadias (8 by day, 8 by night), horas (12 and 12) and
    /// Rahu Kaal, from the chart's sunrise and sunset on its date.
    /// Unit: every start and span is in decimal hours of local clock time (9:30 is 9.5); night
    /// starts run on past 24, so a night period after midnight starts at 24 and more.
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
            return i <= 8 ? Sunrise + (i - 1) * GetChogadiaSpan(i) : Sunset + (i - 9) * GetChogadiaSpan(i);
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
            return i <= 12 ? Sunrise + (i - 1) * GetHoraSpan(i) : Sunset + (i - 13) * GetHoraSpan(i);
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

        /// <summary>One hora: its lord and its clock span.</summary>
        public class HoraInfo
        {
            public PlanetEnu Planet { get; set; }
            public DateTime StartTime { get; set; }
            public DateTime EndTime { get; set; }
        }

        /// <summary>
        /// The day's twelve horas from sunrise to sunset and the night's twelve from sunset to the
        /// next sunrise, each an equal share of its half, lords as GetHoraName gives them.
        /// </summary>
        public (HoraInfo[] DayHoras, HoraInfo[] NightHoras) GetHoraForDay()
        {
            DayOfWeek day = _basics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek;
            DateTime sunrise = _basics.SunriseTime, sunset = _basics.SunsetTime;
            DateTime nextSunrise = _basics.CalcBase.GetSunriseTime(1);
            var dayHoras = new HoraInfo[12];
            var nightHoras = new HoraInfo[12];
            for (int i = 0; i < 12; i++)
            {
                dayHoras[i] = new HoraInfo { Planet = HoraLord(GetHoraName(i + 1, day)),
                    StartTime = sunrise + (sunset - sunrise) * i / 12, EndTime = sunrise + (sunset - sunrise) * (i + 1) / 12 };
                nightHoras[i] = new HoraInfo { Planet = HoraLord(GetHoraName(i + 13, day)),
                    StartTime = sunset + (nextSunrise - sunset) * i / 12, EndTime = sunset + (nextSunrise - sunset) * (i + 1) / 12 };
            }
            return (dayHoras, nightHoras);
        }

        // The Hora and Chogadia enums share one lord order, so both name a planet this way.
        private static PlanetEnu HoraLord(Hora hora)
        {
            return Enum.Parse<PlanetEnu>(hora.ToString());
        }

        // Luck-meter scores for the chart's moment, 0 to 100 (50 and up reads as good). Each comes
        // from the Muhurtha element that grades the same thing, its score placed between the
        // element's worst (min) and its DEFSCORE.
        private static int Percent(ElementScore element, int min)
        {
            return (element.Score - min) * 100 / (element.DEFSCORE - min);
        }

        // A lord among the library's benefics (Venus, Jupiter, Mercury, Moon) is good.
        private int LordScore(Hora lord)
        {
            return _basics.GetBenefics().Contains(HoraLord(lord)) ? 100 : 0;
        }

        /// <summary>Rikta tithis (4, 9, 14 of each half) score 0, the others 100.</summary>
        public int GetTithiScore()
        {
            var good = Enumerable.Range(1, 30).Where(t => Functions.GetTithiType((Tithi)t) != TithiType.Rikta).ToList();
            return Percent(new Elements.Tithi(good, _basics), 0);
        }

        /// <summary>The days of benefic lords score 100, the others the Weekday element's 7 of 15.</summary>
        public int GetDayScore()
        {
            var good = new List<DayOfWeek> { DayOfWeek.Monday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday };
            return Percent(new Elements.Weekday(good, _basics), 0);
        }

        /// <summary>The current hora (as the chart names it), by its lord.</summary>
        public int GetHoraScore()
        {
            return LordScore(_basics.GetHora());
        }

        /// <summary>The current chogadia, by its lord: Amrit, Shubh, Laabh and Chara are good.</summary>
        public int GetChogadiaScore()
        {
            return LordScore((Hora)(int)_basics.GetChogadia());
        }

        /// <summary>Tara from the natal star to today's: 100 when compatible, else 0.</summary>
        public int GetTaraScore(BasicAstroFactors natal)
        {
            return Percent(new Elements.TaraStrength(_basics, natal), -5);
        }

        /// <summary>Today's Moon counted from the natal Moon: 4, 8, 12 give 0, 2, 5, 9 give 66, the rest 100.</summary>
        public int GetScoreMoon(BasicAstroFactors natal)
        {
            return Percent(new Elements.MoonStrength(_basics, natal), -15);
        }

        public int GetMercuryTransitScore(BasicAstroFactors natal)
        {
            return Percent(new Elements.MercuryTransit(_basics, natal), 0);
        }

        public int GetMarsTransitScore(BasicAstroFactors natal)
        {
            return Percent(new Elements.MarsTransit(_basics, natal), 0);
        }

        public int GetSaturnTransitScore(BasicAstroFactors natal)
        {
            return Percent(new Elements.SaturnTransit(_basics, natal), 0);
        }

        public int GetJupiterTransitScore(BasicAstroFactors natal)
        {
            return Percent(new Elements.JupiterTransit(_basics, natal), 0);
        }

        /// <summary>
        /// The natal Vimshottari sookshma dasha (fourth level) running at the chart's moment, by
        /// its lord's strength in the natal chart: very strong 100, strong 75, normal 50, weak 25,
        /// very weak 0.
        /// </summary>
        public int GetSookshmaDasha(BasicAstroFactors natal, Dashas.Vimshottari.YearOpt yearOpt)
        {
            var vim = new Dashas.Vimshottari(natal, yearOpt);
            DateTime now = _basics.CalcBase.BirthDetails.GetBirthDate();
            Dashas.Vimshottari.Element cur = null;
            for (int depth = 0; depth <= 3; depth++)
            {
                var periods = cur == null ? vim.Compute() : vim.CalcDasha(cur.Lord, cur.Nakshatra, cur.Start, cur.Duration, depth);
                cur = periods.FindLast(e => e.Start <= now) ?? periods[0];
            }
            switch (natal.GetPlanetStrengthRating(cur.Lord))
            {
                case PlanetStrength.Very_Strong: return 100;
                case PlanetStrength.Strong: return 75;
                case PlanetStrength.Weak: return 25;
                case PlanetStrength.Very_Weak: return 0;
            }
            return 50;
        }

        /// <summary>Vishti (Bhadra) and the fixed Shakuni, Chatushpada and Naga are inauspicious.</summary>
        public bool IsKaranAuspicious()
        {
            var karan = _basics.Karan;
            return karan != Karan.Vishti && karan != Karan.Shakuni && karan != Karan.Chatushpada && karan != Karan.Naga;
        }

        /// <summary>False for the nine yogas the Ekargala rule names as bad.</summary>
        public bool IsYogaAuspicious()
        {
            var bad = new List<YogaSS> { YogaSS.Vishkumbha, YogaSS.Atiganda, YogaSS.Shoola, YogaSS.Ganda, YogaSS.Vyaghata,
                YogaSS.Vajra, YogaSS.Vyatipata, YogaSS.Parigha, YogaSS.Vaidhriti };
            return !bad.Contains(_basics.Yoga);
        }

        public bool IsPanchak()
        {
            return new MuhurthaYogas(_basics).Panchaka;
        }

        /// <summary>A Bhadra tithi, as the BhadraBad element counts it.</summary>
        public bool IsBhadra()
        {
            return new Elements.BhadraBad(_basics).ConditionMet;
        }

        /// <summary>The chart's clock time lies within today's Rahu Kaal, both ends included.</summary>
        public bool IsRahukaal()
        {
            return _basics.IsBirthInRahukaal();
        }
    }
}
