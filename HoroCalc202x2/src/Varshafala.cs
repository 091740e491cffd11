/*
 * Builds a second chart for a chosen year after birth, then derives that year's results from it
 * together with the birth chart. The constructor stores the birth factors and the year. Compute
 * then uses the year's Dhruvanka row to move the birth date and time forward, forces the weekday
 * the row gives, and builds BasicsVarsha from the new moment with the birth chart's settings.
 * BasicsBirth, BasicsVarsha and VarshaYear are set only during construction, and every other
 * member reads them. From them the class derives the Muntha, five office-holders and the year lord
 * chosen among them, division scores, three back-to-back period lists and Tripataki placements
 * with their piercings. The nested classes take the Varshafala in their constructor and compute
 * strengths, Muntha combinations, sensitive points and aspect combinations from its annual chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HoroCalc202x2.Calculator;
using static HoroCalc202x2.HoroCalc;
using HoroCalc202x2.Dashas;

namespace HoroCalc202x2
{
    /// <summary>
    /// Nothing is cached at this level: Muntha, MunthaHouse, TriRashiLord and the other properties
    /// redo their lookups on every read, so repeated reads give the same answer at the same cost.
    /// </summary>
    public class Varshafala
    {
        private BasicAstroFactors _basicsBirth;
        /// <summary>
        /// Plays two roles in Compute: a 1-based row number into Dhruvanka, and the count of years
        /// added to the birth date. Only 1 through 100 construct without an exception. Other
        /// members use it inside modular cycles (Muntha, the Mudda start indexes, Tripataki steps).
        /// </summary>
        private int _VarshaYear;
        /// <summary>
        /// Assigned only at the end of Compute; MunthaLongi, MunthaLord, MunthaHouse and every
        /// nested helper class read it.
        /// </summary>
        private BasicAstroFactors _basicsVarsha;

        public BasicAstroFactors BasicsBirth { get { return _basicsBirth; } }
        public BasicAstroFactors BasicsVarsha { get { return _basicsVarsha; } }

        /// <summary>
        /// Counts Muntha from the birth Ascendant's sign: the birth sign number plus VarshaYear
        /// modulo 12 goes through Expunger12 and is cast to Sign. The year is reduced first, so
        /// years 2, 14 and 26 all add 2. For example, a birth Ascendant in sign 3 with year 14
        /// feeds 5 to Expunger12. The base sign comes from the birth chart, while MunthaLord and
        /// MunthaHouse read the annual chart.
        /// </summary>
        public Sign Muntha { get { return (Sign)(((int)BasicsBirth.GetPlanetSign(PlanetEnu.Ascendant) + VarshaYear % 12).Expunger12()); } }

        /// <summary>
        /// Treats signs as numbered from 1: 30 times (sign number minus 1) is where Muntha's sign
        /// starts, and the annual Ascendant's Krishamsha value is added to it. Example: Muntha in
        /// sign 5 with the annual Ascendant's Krishamsha at 12.5 gives 120 + 12.5 = 132.5.
        /// MunthaYogas converts this back with GetKrishamsha to compare it with Rahu.
        /// </summary>
        public double MunthaLongi { get { return 30 * ((int)Muntha - 1) + BasicsVarsha.GetPlanetKrishamsha(PlanetEnu.Ascendant); } }
        /// <summary>
        /// The lord of Muntha's sign as the annual chart's GetSignLord gives it; GetPanchadikari
        /// puts it first, and GetVarsheshwar falls back to it in every case where no other
        /// candidate is chosen.
        /// </summary>
        public PlanetEnu MunthaLord { get { return BasicsVarsha.GetSignLord(Muntha); } }
        public House MunthaHouse
        {
            get
            {
                // Counts the house from the annual Ascendant's sign, that sign being the first:
                // Muntha's number minus the Ascendant's number plus 1, passed through Expunger12.
                // Example: Muntha in sign 5 with the annual Ascendant in sign 3 gives 3, the third
                // house.
                var ascSign = (int)BasicsVarsha.GetPlanetSign(PlanetEnu.Ascendant);
                return (House)(((int)Muntha - ascSign + 1).Expunger12());
            }
        }
        /// <summary>
        /// The birth chart only decides day or night; the lord itself comes from the annual chart.
        /// A day birth takes the lord of the sign holding the annual Sun, a night birth the lord of
        /// the sign holding the annual Moon.
        /// </summary>
        public PlanetEnu DinaRatriLord
        {
            get
            {
                if(BasicsBirth.IsDayBirth())
                {
                    return BasicsVarsha.GetSignLord(BasicsVarsha.GetPlanetSign(PlanetEnu.Sun));
                }
                else
                {
                    return BasicsVarsha.GetSignLord(BasicsVarsha.GetPlanetSign(PlanetEnu.Moon));
                }
            }
        }
                               

        /// <summary>
        /// Picks one of two fixed twelve-sign tables by whether the birth was by day or night, then
        /// looks up the birth Ascendant's sign. The annual chart plays no part here, unlike
        /// DinaRatriLord. The result is the fourth office-holder in GetPanchadikari.
        /// </summary>
        public PlanetEnu TriRashiLord
        {
            get
            {
                // Day table. Every one of the twelve signs has its own case, so the Sun default is
                // reached only by a Sign value outside those twelve.
                Func<Sign, PlanetEnu> GetUpcharaTriRashiLord = (Sign sign) =>
                {
                    switch (sign)
                    {
                        case Sign.Aries: return PlanetEnu.Sun;
                        case Sign.Taurus: return PlanetEnu.Venus;
                        case Sign.Gemini: return PlanetEnu.Saturn;
                        case Sign.Cancer: return PlanetEnu.Venus;
                        case Sign.Leo: return PlanetEnu.Jupiter;
                        case Sign.Virgo: return PlanetEnu.Moon;
                        case Sign.Libra: return PlanetEnu.Mercury;
                        case Sign.Scorpio: return PlanetEnu.Mars;
                        case Sign.Sagittarius: return PlanetEnu.Saturn;
                        case Sign.Capricorn: return PlanetEnu.Mars;
                        case Sign.Aquarius: return PlanetEnu.Jupiter;
                        case Sign.Pisces: return PlanetEnu.Moon;
                        default: return PlanetEnu.Sun;
                    }
                };

                // Night table. It gives a different lord from the day table for every sign from
                // Aries to Scorpio, and the same lords from Sagittarius to Pisces (Saturn, Mars,
                // Jupiter, Moon).
                Func<Sign, PlanetEnu> GetUpcharaTriRashiLordNight = (Sign sign) =>
                {
                    switch (sign)
                    {
                        case Sign.Aries: return PlanetEnu.Jupiter;
                        case Sign.Taurus: return PlanetEnu.Moon;
                        case Sign.Gemini: return PlanetEnu.Mercury;
                        case Sign.Cancer: return PlanetEnu.Mars;
                        case Sign.Leo: return PlanetEnu.Sun;
                        case Sign.Virgo: return PlanetEnu.Venus;
                        case Sign.Libra: return PlanetEnu.Saturn;
                        case Sign.Scorpio: return PlanetEnu.Venus;
                        case Sign.Sagittarius: return PlanetEnu.Saturn;
                        case Sign.Capricorn: return PlanetEnu.Mars;
                        case Sign.Aquarius: return PlanetEnu.Jupiter;
                        case Sign.Pisces: return PlanetEnu.Moon;
                        default: return PlanetEnu.Sun;
                    }
                };

                if (BasicsBirth.IsDayBirth())
                {
                    return GetUpcharaTriRashiLord(BasicsBirth.Planets.Sign(PlanetEnu.Ascendant));
                }
                else
                {
                    return GetUpcharaTriRashiLordNight(BasicsBirth.Planets.Sign(PlanetEnu.Ascendant));
                }
            }
        }

        public int VarshaYear { get { return _VarshaYear; } }

        /// <summary>
        /// Read only by Compute, one row per year: row n - 1 serves year n, so the 100 rows cover
        /// years 1 to 100. Each row holds a weekday offset from 0 to 6, then hours (below 24),
        /// minutes and seconds (below 60). The hours, minutes and seconds are added to the birth
        /// time of day.
        /// </summary>
        List<List<int>> Dhruvanka = new List<List<int>>()
        {
            new List<int>(){1, 6, 9, 10},
            new List<int>(){2, 12, 18, 19},
            new List<int>(){ 3, 18, 27, 29},
            new List<int>(){ 5, 00, 36, 39},
            new List<int>(){ 6, 6, 45, 49},
            new List<int>(){ 0, 12, 54, 58},
            new List<int>(){ 1, 19, 4, 8},
            new List<int>(){ 3, 1, 13, 18},
            new List<int>(){ 4, 7, 22, 27},
            new List<int>(){ 5, 13, 31, 37},
            new List<int>(){ 6, 19, 40, 47},
            new List<int>(){ 1, 1, 49, 57},
            new List<int>(){ 2, 7, 59, 6},
            new List<int>(){ 3, 14, 8, 16},
            new List<int>(){ 4, 20, 17, 26},
            new List<int>(){ 6, 2, 26, 36},
            new List<int>(){ 0, 8, 35, 45},
            new List<int>(){ 1, 14, 44, 55},
            new List<int>(){ 2, 20, 54, 5},
            new List<int>(){ 4, 3, 3, 14},
            new List<int>(){ 5, 9, 12, 24},
            new List<int>(){ 6, 15, 21, 34},
            new List<int>(){ 0, 21, 30, 44},
            new List<int>(){ 2, 3, 39, 53},
            new List<int>(){ 3, 9, 49, 3},
            new List<int>(){ 4, 15, 58, 13},
            new List<int>(){ 5, 22, 7, 22},
            new List<int>(){ 0, 4, 16, 32},
            new List<int>(){ 1, 10, 25, 42},
            new List<int>(){ 2, 16, 34, 52},
            new List<int>(){ 3, 22, 44, 1},
            new List<int>(){ 5, 4, 53, 11},
            new List<int>(){ 6, 11, 2, 21},
            new List<int>(){ 0, 17, 11, 30},
            new List<int>(){ 1, 23, 20, 40},
            new List<int>(){ 3, 5, 29, 49},
            new List<int>(){ 4, 11, 38, 59},
            new List<int>(){ 5, 17, 48, 9},
            new List<int>(){ 6, 23, 57, 19},
            new List<int>(){ 1, 6, 6, 29},
            new List<int>(){ 2, 12, 15, 38},
            new List<int>(){ 3, 18, 24, 48},
            new List<int>(){ 5, 00, 33, 58},
            new List<int>(){ 6, 6, 43, 7 },
            new List<int>(){ 0, 12, 52, 17},
            new List<int>(){ 1, 19, 1, 27 },
            new List<int>(){ 3, 1, 10, 37},
            new List<int>(){ 4, 7, 19, 46},
            new List<int>(){ 5, 13, 28, 56},
            new List<int>(){ 6, 19, 38, 6},
            new List<int>(){ 1, 1, 47, 16},
            new List<int>(){ 2, 7, 56, 25},
            new List<int>(){ 3, 14, 5, 35},
            new List<int>(){ 4, 20, 14, 45},
            new List<int>(){ 6, 2, 23, 55},
            new List<int>(){ 0, 8, 33, 5},
            new List<int>(){ 1, 14, 42, 14},
            new List<int>(){ 2, 20, 51, 24},
            new List<int>(){ 4, 3, 00, 34},
            new List<int>(){ 5, 9, 9, 43 },
            new List<int>(){ 6, 15, 18, 53},
            new List<int>(){ 0, 21, 28, 3},
            new List<int>(){ 2, 3, 37, 12},
            new List<int>(){ 3, 9, 46, 22},
            new List<int>(){ 4, 15, 55, 32},
            new List<int>(){ 5, 22, 4, 42},
            new List<int>(){ 0, 4, 13, 51},
            new List<int>(){ 1, 10, 23, 1},
            new List<int>(){ 2, 16, 32, 11},
            new List<int>(){ 3, 22, 41, 20},
            new List<int>(){ 5, 4, 50, 30},
            new List<int>(){ 6, 10, 59, 39},
            new List<int>(){ 0, 17, 8, 49},
            new List<int>(){ 1, 23, 17, 59},
            new List<int>(){ 3, 5, 27, 9},
            new List<int>(){ 4, 11, 36, 19},
            new List<int>(){ 5, 17, 45, 28},
            new List<int>(){ 6, 23, 54, 38},
            new List<int>(){ 1, 6, 3, 48},
            new List<int>(){ 2, 12, 12, 58},
            new List<int>(){ 3, 18, 22, 8},
            new List<int>(){ 5, 00, 31, 17},
            new List<int>(){ 6, 6, 40, 27},
            new List<int>(){ 0, 12, 49, 37},
            new List<int>(){ 1, 18, 58, 56},
            new List<int>(){ 3, 1, 8, 6},
            new List<int>(){ 4, 7, 17, 15},
            new List<int>(){ 5, 13, 26, 25},
            new List<int>(){ 6, 19, 35, 35},
            new List<int>(){ 1, 1, 44, 35},
            new List<int>(){ 2, 7, 53, 45},
            new List<int>(){ 3, 14, 2, 54},
            new List<int>(){ 4, 20, 12, 4},
            new List<int>(){ 6, 2, 21, 14},
            new List<int>(){ 0, 8, 30, 23},
            new List<int>(){ 1, 14, 39, 33},
            new List<int>(){ 2, 20, 48, 42},
            new List<int>(){ 4, 2, 57, 52},
            new List<int>(){ 5, 9, 7, 2 },
            new List<int>(){ 6, 15, 16, 12}
        };

        /// <summary>
        /// Stores both inputs before calling Compute, because Compute reads BasicsBirth and
        /// VarshaYear through their properties. Once the constructor returns, BasicsVarsha is ready
        /// for every other member. A VarshaYear outside 1 to 100 makes Compute throw from the
        /// Dhruvanka indexer, so no instance is created for such a year.
        /// </summary>
        public Varshafala(BasicAstroFactors basicsBirth, int varshaYear)
        {
            _basicsBirth = basicsBirth;
            _VarshaYear = varshaYear;
            Compute();
        }

        /// <summary>
        /// Finds the annual moment. It keeps the birth month and day in the birth year plus
        /// VarshaYear, sets the time of day to birth time plus the row's time, then shifts the date
        /// up to three days so it falls on the weekday the row gives. Example: a Monday (1) birth
        /// at 20:00:00 with row {3, 18, 27, 29} sums to 38:27:29. The weekday is 1 + 3 + 1 = 5
        /// (Friday) and the time kept is 14:27:29.
        /// </summary>
        private void Compute()
        {
            // var_bd starts from the birth details and is changed only through SetBirthDate below;
            // the annual Calculation is built from it, so every other birth detail stays as at
            // birth.
            var var_bd = new Calculation.BirthDetailsStru(BasicsBirth.CalcBase.BirthDetails);

            var var_dt = var_bd.GetBirthDate();
            int years = VarshaYear;
            // The List indexer throws ArgumentOutOfRangeException when years - 1 is below 0 or
            // above 99, so a year of 0 or less or above 100 cannot be constructed.
            int var_day_of_week = Dhruvanka[years - 1][0];
            int var_hours = Dhruvanka[years - 1][1];
            int var_minutes = Dhruvanka[years - 1][2];
            int var_secs = Dhruvanka[years - 1][3];

            var var_ts = new TimeSpan(var_hours, var_minutes, var_secs);
            // Only the birth's hour, minute and second are added, so any fraction of a second is
            // dropped. Both parts are under one day, so the sum is under 48 hours and its Days
            // component is 0 or 1.
            var_ts = var_ts.Add(new TimeSpan(var_dt.Hour, var_dt.Minute, var_dt.Second) );

            // DayOfWeek numbers Sunday as 0 through Saturday as 6, the same scale as the table's
            // first column, so the sum lies between 0 and 12 before the carry.
            var_day_of_week += (int)var_dt.DayOfWeek;

            // A sum past midnight moves the weekday on by one. The extra day itself is never added
            // to the date, because only Hours, Minutes and Seconds of var_ts are used below.
            // Example: 20:00:00 plus 6:09:10 gives 1.02:09:10, so the weekday goes up by one and
            // 02:09:10 is kept.
            if(var_ts.Days > 0)
            {
                var_day_of_week ++;
            }
            // Brings the value back into the 0..6 weekday range. Example: 8 becomes 1.
            while(var_day_of_week > 6)
            {
                // The value is at most 6 + 6 + 1 = 13, so a single pass always brings it back into
                // range.
                var_day_of_week -= 7;
            }

            // Same month and day in the target year, at the wrapped time of day; a 29 February
            // birth falls on 28 February in a year that is not a leap year.
            var_bd.SetBirthDate(var_dt.Date.AddYears(years).Add(new TimeSpan(var_ts.Hours, var_ts.Minutes, var_ts.Seconds)));
            // The calendar weekday of the moved date, on the same 0-to-6 scale; the steps below
            // compare it with the weekday computed from the table.
            var day_of_week = (int)var_bd.GetBirthDate().DayOfWeek;
            
            // Shifts the date by the difference between the computed weekday and the calendar
            // weekday, so the annual moment lands on the weekday the table gives. The shift goes
            // the nearer way, at most 3 days (Saturday to Sunday is one day on, not six back).
            if (var_day_of_week - day_of_week > 3) var_day_of_week -= 7; else if (day_of_week - var_day_of_week > 3) var_day_of_week += 7;
            // After the adjustment above the two values differ by at most 3, and only the date
            // moves, never the time. Example: computed 3 (Wednesday) against calendar 1 (Monday)
            // moves the date two days on. Example: computed 1 against calendar 5 differ by 4, so
            // the computed value becomes 8 and the date moves three days on, from Friday to
            // Monday.
            if (var_day_of_week > day_of_week)
            {
                var_day_of_week = var_day_of_week - day_of_week;
                var_bd.SetBirthDate( var_bd.GetBirthDate().AddDays(var_day_of_week));
            }
            else if (var_day_of_week < day_of_week)
            {
                // Moves the date back by the difference; when the two weekdays already match,
                // neither branch runs and the date is kept.
                var_day_of_week = day_of_week - var_day_of_week;
                var_bd.SetBirthDate(var_bd.GetBirthDate().AddDays(-var_day_of_week));
            }

            // Reuses the birth chart's RahuKetuMode and AyanType, so the two charts are computed
            // with the same settings and only the date and time in var_bd differ from the birth
            // details.
            Calculation calc = new Calculation(var_bd, BasicsBirth.CalcBase.RahuKetuMode, BasicsBirth.CalcBase.AyanType);
            _basicsVarsha = new BasicAstroFactors(calc);
        }

        /// <summary>
        /// Returns the five office-holders in a fixed order that GetVarsheshwar relies on. Item1 is
        /// the Muntha lord, Item2 the birth chart's first-house lord, Item3 the annual chart's
        /// first-house lord, Item4 TriRashiLord and Item5 DinaRatriLord. One planet can fill
        /// several items.
        /// </summary>
        public (PlanetEnu, PlanetEnu, PlanetEnu, PlanetEnu, PlanetEnu) GetPanchadikari()
        {
            return (MunthaLord, BasicsBirth.GetHouseLord(House.First), BasicsVarsha.GetHouseLord(House.First), TriRashiLord, DinaRatriLord);
        }

        /// <summary>
        /// Scores one planet in one division as -1, 0 or +1; every path returns one of these three.
        /// Outside Panchamamsha the first matching test decides: debilitated in the division sign
        /// gives -1, exalted gives +1, lording that sign gives +1. Otherwise the relationship with
        /// the sign's lord decides: Enemy gives -1, Friend +1, anything else 0.
        /// </summary>
        public int GetDwadashVargiyaBala(PlanetEnu pl, KundliVargas varga)
        {
            if(varga != KundliVargas.Panchamamsha)
            {
                // The division sign comes from the annual chart's GetVargaRashi, and debilitation
                // and exaltation are judged against that division sign rather than the planet's
                // sign in the annual chart.
                Sign rashi = BasicsVarsha.GetVargaRashi(varga, pl);
                PlanetEnu rashiLord = BasicsVarsha.GetSignLord(rashi);
                if (BasicsVarsha.IsPlanetDebilitated(pl, rashi))
                    return -1;
                if (BasicsVarsha.IsPlanetExalted(pl, rashi))
                    return 1;
                if(rashiLord == pl)
                {
                    return 1;
                }
                // GetRelationship counts houses between the two planets in the annual chart
                // itself, so the division only decides which lord the planet is compared with.
                var rel_lord = GetRelationship(pl, rashiLord);
                if(rel_lord == Relationships.Enemy)
                {
                    return -1;
                }
                if(rel_lord == Relationships.Friend)
                {
                    return 1;
                }
                if (rel_lord == Relationships.Neutral)
                {
                    return 0;
                }
                if(rel_lord == Relationships.Self)
                {
                    return 1;
                }

                return 0;
            }
            else
            {
                // Panchamamsha takes its lord straight from GetPanchamamshaLord and skips the
                // dignity tests. Only the relationship with that lord counts: Enemy gives -1,
                // Friend or Self gives +1, anything else 0.
                PlanetEnu lagnaLord = BasicsVarsha.GetPanchamamshaLord(pl);
                var rel_lord = GetRelationship(pl, lagnaLord);
                if (rel_lord == Relationships.Enemy)
                {
                    return -1;
                }
                if (rel_lord == Relationships.Friend)
                {
                    return 1;
                }
                if (rel_lord == Relationships.Neutral)
                {
                    return 0;
                }
                if (rel_lord == Relationships.Self)
                {
                    return 1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Adds one entry for each enum value from Sun through Rahu, in enum order; which planets
        /// that includes follows from the PlanetEnu ordering.
        /// </summary>
        public Dictionary<PlanetEnu, (int,int, int, int ,int, int, int, (int, int, int, int, int, int, int, (int, int)))>  GetDwadashVargiyaBala()
        {
            var result = new Dictionary<PlanetEnu, (int, int, int, int, int, int, int, (int,int,int,int,int,int,int, (int,int)))>();
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Rahu; pl++)
            {
                result.Add(pl, GetDwadashVarigyaBala(pl));
            }
            return result;
        }

        /// <summary>
        /// Calls the per-division overload for twelve divisions and packs the twelve scores, three
        /// counts and a total into one nested tuple.
        /// </summary>
        public (int, int, int, int , int, int, int, (int, int, int, int, int, int, int, (int, int))) GetDwadashVarigyaBala(PlanetEnu pl)
        {
            int lagnaBala = GetDwadashVargiyaBala(pl, KundliVargas.Lagna);
            int horaBala = GetDwadashVargiyaBala(pl, KundliVargas.Hora);
            int drekkanaBala = GetDwadashVargiyaBala(pl, KundliVargas.Drekkana);
            int chaturthamshaBala = GetDwadashVargiyaBala(pl, KundliVargas.Chaturthamsha);
            int panchamamshaBala = GetDwadashVargiyaBala(pl, KundliVargas.Panchamamsha);
            int shashtiamshaBala = GetDwadashVargiyaBala(pl, KundliVargas.Shashtiamsha);
            int saptamshaBala = GetDwadashVargiyaBala(pl, KundliVargas.Saptamsha);
            int ashtamamshaBala = GetDwadashVargiyaBala(pl, KundliVargas.Ashtamamsha);
            int navamshaBala = GetDwadashVargiyaBala(pl, KundliVargas.Navamsha);
            int dashamamshaBala = GetDwadashVargiyaBala(pl, KundliVargas.Dashamamsha);
            int ekadashamshaBala = GetDwadashVargiyaBala(pl, KundliVargas.Ekadashamsha);
            int dwaDashamamshaBala = GetDwadashVargiyaBala(pl, KundliVargas.DwaDashamamsha);
            // Every score is -1, 0 or +1, so total always equals goodCount minus badCount and lies
            // between -12 and 12. Example: five +1, three -1 and four 0 give a total of 2.
            int total = lagnaBala + horaBala + drekkanaBala + chaturthamshaBala + panchamamshaBala + shashtiamshaBala + saptamshaBala +
                ashtamamshaBala + navamshaBala + dashamamshaBala + ekadashamshaBala + dwaDashamamshaBala;
            int goodCount = (lagnaBala== 1 ? 1 : 0) + (horaBala == 1 ? 1 : 0) + (drekkanaBala == 1 ? 1 : 0) + (chaturthamshaBala == 1 ? 1 : 0) +
                (panchamamshaBala == 1 ? 1 : 0) + (shashtiamshaBala == 1 ? 1 : 0) + (saptamshaBala == 1 ? 1 : 0) + (ashtamamshaBala == 1 ? 1 : 0) +
                (navamshaBala == 1 ? 1 : 0) + (dashamamshaBala == 1 ? 1 : 0) + (ekadashamshaBala == 1 ? 1 : 0) + (dwaDashamamshaBala == 1 ? 1 : 0);
            int badCount = (lagnaBala == -1 ? 1 : 0) + (horaBala == -1 ? 1 : 0) + (drekkanaBala == -1 ? 1 : 0) + (chaturthamshaBala == -1 ? 1 : 0) +
                (panchamamshaBala == -1 ? 1 : 0) + (shashtiamshaBala == -1 ? 1 : 0) + (saptamshaBala == -1 ? 1 : 0) + (ashtamamshaBala == -1 ? 1 : 0) +
                (navamshaBala == -1 ? 1 : 0) + (dashamamshaBala == -1 ? 1 : 0) + (ekadashamshaBala == -1 ? 1 : 0) + (dwaDashamamshaBala == -1 ? 1 : 0);
            // goodCount, badCount and neutralCount always add up to 12, since each score matches
            // exactly one of the three tests.
            int neutralCount = (lagnaBala == 0 ? 1 : 0) + (horaBala == 0 ? 1 : 0) + (drekkanaBala == 0 ? 1 : 0) + (chaturthamshaBala == 0 ? 1 : 0) +
                (panchamamshaBala == 0 ? 1 : 0) + (shashtiamshaBala == 0 ? 1 : 0) + (saptamshaBala == 0 ? 1 : 0) + (ashtamamshaBala == 0 ? 1 : 0) +
                (navamshaBala == 0 ? 1 : 0) + (dashamamshaBala == 0 ? 1 : 0) + (ekadashamshaBala == 0 ? 1 : 0) + (dwaDashamamshaBala == 0 ? 1 : 0);
            // Outer Item1 to Item7 are Lagna, Hora, Drekkana, Chaturthamsha, Panchamamsha,
            // Shashtiamsha and Saptamsha. Item8 holds Ashtamamsha, Navamsha, Dashamamsha,
            // Ekadashamsha, DwaDashamamsha, goodCount and badCount, and its own Item8 is
            // (neutralCount, total). Callers that read by position must follow this order.
            return (lagnaBala, horaBala, drekkanaBala, chaturthamshaBala, panchamamshaBala, shashtiamshaBala, saptamshaBala,
                (ashtamamshaBala, navamshaBala, dashamamshaBala, ekadashamshaBala, dwaDashamamshaBala, goodCount, badCount, (neutralCount, total)));
        }

        /// <summary>
        /// One entry of a period list. Span is the length in days and End is Start plus Span days.
        /// Lord is the ruling planet, and State is that planet's placement state in the annual
        /// chart.
        /// </summary>
        public struct MuddaStru
        {
            public PlanetEnu Lord;
            public double Span;
            public DateTime Start;
            public DateTime End;
            public PlanetPlacementState State;
        }

        /// <summary>
        /// One Yogini period, with the same timing fields as MuddaStru but the Yogini and its lord
        /// planet instead of a placement state.
        /// </summary>
        public struct MuddaYoginiStru
        {
            public Yogini.YoginiChakra Yogini;
            public PlanetEnu Planet;
            public double Span;
            public DateTime Start;
            public DateTime End;
        }
        /// <summary>
        /// Builds nine back-to-back periods starting at the annual chart's moment. The lords come
        /// from GetVimSotPlanetLord, starting at an index set by the birth Nakshatra and the year.
        /// Each span is three times the lord's GetVimSotPeriods value times a fixed factor, in
        /// days.
        /// </summary>
        public List<MuddaStru> GetMuddaVimShot()
        {
            var list = new List<MuddaStru>();

            MuddaStru entry;
            int SotStartIndex;
            

            // The start index moves on by one each year: year 1 starts one position before the
            // birth Nakshatra's number, and Expunger(9) is applied to the sum. Example: Nakshatra
            // number 4 and year 3 give 5 before Expunger(9).
            int cycleStart = (int)(((int)(BasicsBirth.Nakshatra) + VarshaYear - 2 ).Expunger(9));

            PlanetEnu planetLord;
            
            double span;
            DateTime dt = BasicsVarsha.CalcBase.BirthDetails.GetBirthDate();
            for (int i = 0; i <= 8; i++)
            {
                // Steps i = 0 to 8 take the nine positions following on from the start, each sum
                // passed through Expunger(9) before the lord is looked up.
                SotStartIndex = (int)(cycleStart + i).Expunger(9);
                planetLord = BasicsVarsha.GetVimSotPlanetLord(SotStartIndex);
                // Example: a lord whose GetVimSotPeriods value is 20 gets 3 × 20 = 60, times the
                // factor, in days. Span stays a double, so AddDays keeps the fractional day.
                span = 3 * BasicsVarsha.GetVimSotPeriods(planetLord) * 1.014601111111111;
                entry= new MuddaStru()  
                {
                    Lord = planetLord, 
                    End = dt.AddDays(span),
                    Span= span,
                    Start=dt,
                    State= BasicsVarsha.GetPlanetPlacementState(planetLord)
                };
                list.Add(entry);
                // dt moves to this period's End, so each Start equals the previous End and the
                // nine periods form one unbroken stretch.
                dt = dt.AddDays(span );
            }
            return list;
        }

        /// <summary>
        /// Builds eight back-to-back Yogini periods from the annual chart's moment. The start
        /// position depends on the birth Nakshatra and the year. Each span is ten times the
        /// Yogini's Periods entry, times the same factor GetMuddaVimShot uses.
        /// </summary>
        public List<MuddaYoginiStru> GetMuddaYogini()
        {
            // Nakshatra number plus year plus 3, modulo 8, which gives 0 to 7 for a non-negative
            // sum. Example: Nakshatra 4 and year 3 give 10 % 8 = 2.
            var cycleStart = (((int)(BasicsBirth.Nakshatra) + VarshaYear + 3 ) % 8);
            int num = 0;
            PlanetEnu planet;
            Yogini.YoginiChakra yogini;
            double span;
            var list = new List<MuddaYoginiStru>();
            MuddaYoginiStru entry;
            DateTime dt = BasicsVarsha.CalcBase.BirthDetails.GetBirthDate();

            for (int i = 0; i <=7; i++)
            {
                // The same number serves as the YoginiChakra value and as the index into
                // Yogini.Periods, so the enum's numbering and the order of Periods must match.
                num = (int)(cycleStart + i).Expunger(8);
                yogini = (Yogini.YoginiChakra)num;
                planet = Yogini.GetYoginiLord(yogini);
                // Example: a Periods entry of 3 gives 3 × 10 = 30, times the factor, in days.
                span = Yogini.Periods[num] * 10  * 1.014601111111111; 
                entry = new MuddaYoginiStru() 
                {
                    End=dt.AddDays(span),
                    Planet=planet,
                    Span=span,
                    Start=dt, 
                    Yogini=yogini
                };
                list.Add(entry);
                // The next period starts at this period's End.
                dt = dt.AddDays(span);
            }
            return list;
        }

        /// <summary>
        /// Patyayini periods: each of the eight points, the Ascendant and the seven planets, gets a
        /// share of the year. The share is the gap between its position within its sign and the
        /// next lower point's position.
        /// </summary>
        public List<MuddaStru> GetPatyayini()
        {
            DateTime dt;
            List<MuddaStru> list = new List<MuddaStru>();
            // Patyayini periods run from the annual chart's moment, like the other two period
            // lists.
            dt = BasicsVarsha.CalcBase.BirthDetails.GetBirthDate();
            var dic = new Dictionary<PlanetEnu, double>();
            // The enum runs Ascendant, Sun, Mercury, Venus, Mars, Jupiter, Saturn, Moon.
            for (PlanetEnu pl = PlanetEnu.Ascendant; pl <= PlanetEnu.Moon; pl++)
            {
                // Covers each enum value from Ascendant through Moon. Later steps read the eighth
                // sorted entry, so this range must yield at least eight points.
                dic.Add(pl, BasicsVarsha.GetPlanetPos(pl).Expunger(30));
            }
            // Sorts the points by ascending within-sign value. The query is deferred, so each
            // ElementAt and Count call below enumerates and sorts dic again, each time with the
            // same result because dic is not changed.
            var order = from kris in dic orderby kris.Value select kris;

            var degrees = new Dictionary<PlanetEnu, double>();
            // The lowest point's share is measured from 0, so its gap is its own value.
            degrees.Add(order.ElementAt(0).Key, order.ElementAt(0).Value );
            for(int i =1;i<=order.Count() - 1; i++)
            {
                // Each later point gets the gap to the point just below it; two points at the same
                // value give a gap of 0 and so a period of zero length.
                degrees.Add(order.ElementAt(i).Key, order.ElementAt(i).Value - order.ElementAt(i-1).Value );
            }
            // Index 7 holds the highest value, and the gaps added so far sum exactly to it, so the
            // spans below add up to one YEARSPAN.
            double maxDegree = order.ElementAt(7).Value;

            for (int i = 0; i <= degrees.Count() - 1; i++)
            {
                // Example: sorted values 2, 5, …, with a maximum of 28, give the first point 2/28
                // and the second 3/28 of YEARSPAN days. If every point sat at 0, maxDegree would
                // be 0 and the division 0/0 would give NaN.
                var span = degrees.ElementAt(i).Value * Functions.YEARSPAN / maxDegree;

                MuddaStru entry = new MuddaStru()
                {
                    Start = dt,
                    End = dt.AddDays(span),
                    Lord = degrees.ElementAt(i).Key,
                    Span = span,
                    State = BasicsVarsha.GetPlanetPlacementState(degrees.ElementAt(i).Key)
                };
                list.Add(entry);
                // As with the Yogini periods, each period starts at the previous End.
                dt = dt.AddDays(span);
            }
            return list;
        }

        /// <summary>
        /// Classifies pl2 against pl1 by the house that HouseFrom gives for the pair in the annual
        /// chart. The same planet is Self; houses 3, 5, 9 and 11 are Friend; 1, 4, 7 and 10 are
        /// Enemy; 2, 6, 8 and 12 are Neutral. The relation follows each year's placements rather
        /// than a fixed table.
        /// </summary>
        public Relationships GetRelationship(PlanetEnu pl1, PlanetEnu pl2)
        {
            var house = BasicsVarsha.Planets.HouseFrom(pl1, pl2);
            if(pl1 == pl2)
            {
                return Relationships.Self;
            }
            if(house == House.Third ||
                house == House.Fifth ||
                house == House.Ninth ||
                house == House.Eleventh)
            {
                return Relationships.Friend;
            }
            if (house == House.First ||
                house == House.Fourth ||
                house == House.Seventh ||
                house == House.Tenth)
            {
                return Relationships.Enemy;
            }
            if (house == House.Second ||
                house == House.Sixth ||
                house == House.Eighth ||
                house == House.Twelfth)
            {
                return Relationships.Neutral;
            }
            // Reached only by a House value outside the twelve listed above.
            return Relationships.Neutral;
        }

        /// <summary>
        /// Chooses the year lord from the five office-holders. Only those aspecting the annual
        /// Ascendant's sign are considered, and of those only planets with a PanchaVargiyaBala
        /// average of at least 5 compete. The highest average wins, a tie goes to the planet
        /// holding more offices, and a Moon winner is replaced. Every fallback returns the Muntha
        /// lord, Item1.
        /// </summary>
        public PlanetEnu GetVarsheshwar()
        {
            Sign ascSign = BasicsVarsha.Planets.Sign(PlanetEnu.Ascendant);
            var panchadhikari = GetPanchadikari();
            var candidates = new List<PlanetEnu>();
            // Candidate order: annual Ascendant lord, Muntha lord, DinaRatri lord, birth Ascendant
            // lord, TriRashi lord. A planet holding two offices appears twice, and a tie the
            // office count cannot break goes to whichever entry the loop over strengths meets
            // first.
            candidates.Add(panchadhikari.Item3);
            candidates.Add(panchadhikari.Item1);
            candidates.Add(panchadhikari.Item5);
            candidates.Add(panchadhikari.Item2);
            candidates.Add(panchadhikari.Item4);
            // GetPlanetsAspectingSign narrows the candidates to those aspecting the annual
            // Ascendant's sign; an empty result returns the Muntha lord straight away.
            var aspecting = BasicsVarsha.GetPlanetsAspectingSign(ascSign, candidates);
            if (aspecting.Count == 0)
            {
                return panchadhikari.Item1;
            }
            var panchaVargiya = new PanchaVargiyaBala(this);
            var strengths = new Dictionary<PlanetEnu, double>();
            // Counts how many of the five offices a planet holds, 1 to 5 for any candidate; it
            // serves only as the tie-breaker on equal strength.
            Func<PlanetEnu, int> countOffices = (PlanetEnu pl) =>
            {
                int count = 0;
                if (panchadhikari.Item1 == pl)
                {
                    count++;
                }
                if (panchadhikari.Item3 == pl)
                {
                    count++;
                }
                if (panchadhikari.Item2 == pl)
                {
                    count++;
                }
                if (panchadhikari.Item4 == pl)
                {
                    count++;
                }
                if (panchadhikari.Item5 == pl)
                {
                    count++;
                }
                return count;
            };
            foreach (var pl in aspecting)
            {
                var bala = panchaVargiya.GetPanchvargiyaBala(pl);
                // Item7 is the average, total divided by 4, so the threshold means a five-part
                // total of at least 20. ContainsKey keeps a planet listed twice among the
                // candidates from being added twice.
                if (bala.Item7 >= 5 && !strengths.ContainsKey(pl))
                {
                    strengths.Add(pl, bala.Item7);
                }
            }
            if (strengths.Count > 0)
            {
                // Every kept average is at least 5, above the starting 0, so the first entry
                // always becomes the provisional lord. Example: Mars at 6.2 holding two offices,
                // then Venus at 6.2 holding three; Venus replaces Mars on the tie. A later planet
                // at 6.0 replaces neither.
                double bestStrength = 0;
                PlanetEnu lord = panchadhikari.Item1;
                int bestOffices = 0;
                foreach (var strength in strengths)
                {
                    if (strength.Value > bestStrength)
                    {
                        bestStrength = strength.Value;
                        lord = strength.Key;
                        bestOffices = countOffices(strength.Key);
                    }
                    else if (strength.Value == bestStrength && countOffices(strength.Key) > bestOffices)
                    {
                        bestStrength = strength.Value;
                        lord = strength.Key;
                        bestOffices = countOffices(strength.Key);
                    }
                }
                // A Moon winner is set aside in favour of the Muntha lord, not the next-strongest
                // candidate.
                if (lord == PlanetEnu.Moon)
                {
                    return panchadhikari.Item1;
                }
                return lord;
            }
            return panchadhikari.Item1;
        }

        /// <summary>
        /// Places a planet for the Tripataki chart by counting forward from its birth sign, with
        /// year = VarshaYear + 1. Sun, Mercury, Venus, Jupiter and Saturn follow a 4-step cycle,
        /// and Moon, Mars, Rahu and Ketu a 9-step cycle. The Ascendant is simply the annual chart's
        /// Ascendant sign.
        /// </summary>
        public Sign GetTripatakiSign(PlanetEnu planet)
        {
            int year = VarshaYear + 1;
            int signNum = 0;
            switch (planet)
            {
                case PlanetEnu.Sun:
                case PlanetEnu.Mercury:
                case PlanetEnu.Venus:
                case PlanetEnu.Jupiter:
                case PlanetEnu.Saturn:
                    {
                        int birthSign = (int)BasicsBirth.Planets.Sign(planet);
                        // step runs 1, 2, 3, 4 and repeats, with 0 read as 4, and the planet sits
                        // step - 1 signs after its birth sign. Example: VarshaYear 10 gives year
                        // 11 and step 3, so birth sign 4 gives 6. VarshaYear 7 gives year 8 and
                        // step 4, the birth sign plus 3.
                        int step = year % 4;
                        if (step == 0)
                        {
                            step = 4;
                        }
                        signNum = step + birthSign - 1;
                        break;
                    }
                case PlanetEnu.Moon:
                    {
                        int birthSign = (int)BasicsBirth.Planets.Sign(planet);
                        // Same pattern over nine steps, 1 to 9, with 0 read as 9. Example:
                        // VarshaYear 10 gives 11 % 9 = 2, one sign after the birth sign.
                        int step = year % 9;
                        if (step == 0)
                        {
                            step = 9;
                        }
                        signNum = step + birthSign - 1;
                        break;
                    }
                case PlanetEnu.Mars:
                case PlanetEnu.Rahu:
                case PlanetEnu.Ketu:
                    {
                        int birthSign = (int)BasicsBirth.Planets.Sign(planet);
                        // Mars, Rahu and Ketu use exactly the Moon's 9-step rule.
                        int step = year % 9;
                        if (step == 0)
                        {
                            step = 9;
                        }
                        signNum = step + birthSign - 1;
                        break;
                    }
                case PlanetEnu.Ascendant:
                    // The Ascendant skips the cycle and the final Expunger12 and returns the
                    // annual sign as it is.
                    return BasicsVarsha.Planets.Sign(planet);
            }
            // Sums above 12 go through Expunger12 here; a planet with no case above leaves signNum
            // at 0, and 0 is passed through the same way.
            return (Sign)signNum.Expunger12();
        }

        /// <summary>
        /// Turns the Tripataki sign into a house counted from the annual Ascendant's sign, with the
        /// same arithmetic as MunthaHouse.
        /// </summary>
        public House GetTripatakiHouse(PlanetEnu pl)
        {
            Sign sign = GetTripatakiSign(pl);
            int ascSign = (int)BasicsVarsha.Planets.Sign(PlanetEnu.Ascendant);
            return (House)(((int)sign - ascSign + 1).Expunger12());
        }

        /// <summary>
        /// Groups the planets from Sun through Ketu by Tripataki house, adding each planet to
        /// exactly one list in enum order.
        /// </summary>
        public Dictionary<House, List<PlanetEnu>> PlanetsInTripatakiHouses()
        {
            var result = new Dictionary<House, List<PlanetEnu>>();
            // Every House value gets a list before any planet is placed, so GetPlanetVedhas can
            // index any house, including houses holding no planet.
            foreach (House house in Enum.GetValues<House>())
            {
                result.Add(house, new List<PlanetEnu>());
            }
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                House house = GetTripatakiHouse(pl);
                result[house].Add(pl);
            }
            return result;
        }

        /// <summary>
        /// Returns the planets in the Tripataki houses that pierce pl's house. The table is
        /// symmetric: whenever house A lists house B, B lists A. The angular houses 1, 4, 7 and 10
        /// pierce each other. No house lists itself, so pl never appears in its own result.
        /// </summary>
        public List<PlanetEnu> GetPlanetVedhas(PlanetEnu pl)
        {
            House house = GetTripatakiHouse(pl);
            // The whole house map is rebuilt on each call, so GetPlanetsVedhas rebuilds it once
            // per planet.
            var houses = PlanetsInTripatakiHouses();
            var vedhas = new List<PlanetEnu>();
            switch (house)
            {
                case House.First:
                    vedhas.AddRange(houses[House.Fourth]);
                    vedhas.AddRange(houses[House.Seventh]);
                    vedhas.AddRange(houses[House.Tenth]);
                    break;
                case House.Second:
                    vedhas.AddRange(houses[House.Third]);
                    vedhas.AddRange(houses[House.Sixth]);
                    vedhas.AddRange(houses[House.Ninth]);
                    break;
                case House.Third:
                    vedhas.AddRange(houses[House.Second]);
                    vedhas.AddRange(houses[House.Eighth]);
                    vedhas.AddRange(houses[House.Eleventh]);
                    break;
                case House.Fourth:
                    vedhas.AddRange(houses[House.First]);
                    vedhas.AddRange(houses[House.Seventh]);
                    vedhas.AddRange(houses[House.Tenth]);
                    break;
                case House.Fifth:
                    vedhas.AddRange(houses[House.Sixth]);
                    vedhas.AddRange(houses[House.Ninth]);
                    vedhas.AddRange(houses[House.Twelfth]);
                    break;
                case House.Sixth:
                    vedhas.AddRange(houses[House.Second]);
                    vedhas.AddRange(houses[House.Fifth]);
                    vedhas.AddRange(houses[House.Eleventh]);
                    break;
                case House.Seventh:
                    vedhas.AddRange(houses[House.First]);
                    vedhas.AddRange(houses[House.Fourth]);
                    vedhas.AddRange(houses[House.Tenth]);
                    break;
                case House.Eighth:
                    vedhas.AddRange(houses[House.Third]);
                    vedhas.AddRange(houses[House.Ninth]);
                    vedhas.AddRange(houses[House.Twelfth]);
                    break;
                case House.Ninth:
                    vedhas.AddRange(houses[House.Second]);
                    vedhas.AddRange(houses[House.Fifth]);
                    vedhas.AddRange(houses[House.Eighth]);
                    break;
                case House.Tenth:
                    vedhas.AddRange(houses[House.Fourth]);
                    vedhas.AddRange(houses[House.Seventh]);
                    vedhas.AddRange(houses[House.First]);
                    break;
                case House.Eleventh:
                    vedhas.AddRange(houses[House.Third]);
                    vedhas.AddRange(houses[House.Sixth]);
                    vedhas.AddRange(houses[House.Twelfth]);
                    break;
                case House.Twelfth:
                    vedhas.AddRange(houses[House.Eleventh]);
                    vedhas.AddRange(houses[House.Eighth]);
                    vedhas.AddRange(houses[House.Fifth]);
                    break;
            }
            return vedhas;
        }

        /// <summary>
        /// One entry per planet from Sun through Ketu; because the piercing table is symmetric,
        /// planet A is listed under B exactly when B is listed under A.
        /// </summary>
        public Dictionary<PlanetEnu, List<PlanetEnu>> GetPlanetsVedhas()
        {
            var result = new Dictionary<PlanetEnu, List<PlanetEnu>>();
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                result.Add(pl, GetPlanetVedhas(pl));
            }
            return result;
        }

        /// <summary>
        /// Five-part strength of a planet in the annual chart, computed on demand from the wrapped
        /// Varshafala with nothing cached. The parts reach at most 30 (Kshetra), 20 (Uccha), 15
        /// (Hudda), 10 (Drekkana) and 5 (Navamsha).
        /// </summary>
        public class PanchaVargiyaBala
        {
            Varshafala _varsha;
            public PanchaVargiyaBala(Varshafala varsha)
            {
                _varsha = varsha;
            }

            /// <summary>
            /// Scores the planet against the lord of the sign it occupies. It gets 30 in its own
            /// sign; otherwise 22, 15 or 7 for Friend, Neutral or Enemy under GetRelationship, and
            /// 15 for anything else.
            /// </summary>
            public double GetKshetraBala(PlanetEnu pl)
            {
                PlanetEnu siglord = _varsha.BasicsVarsha.Planets.SignLord(pl);
                var rel = _varsha.GetRelationship(pl, siglord);
                // The own-sign test is checked before the relationship and overrides it.
                if (_varsha.BasicsVarsha.Planets.InOwnHouse(pl))
                {
                    return 30;
                }
                if(rel == Relationships.Friend)
                {
                    return 22;
                }
                if(rel == Relationships.Neutral)
                {
                    return 15;
                }
                if(rel == Relationships.Enemy)
                {
                    return 7;
                }
                return 15;
            }

            /// <summary>
            /// Measures the shorter arc, 0 to 180, between the planet's annual position and its
            /// debilitation degree, taken from the birth chart's factors. Dividing by 9 turns that
            /// into 0 to 20.
            /// </summary>
            public double GetUcchaBala(PlanetEnu pl)
            {
                double position = _varsha.BasicsVarsha.Planets.Position(pl);
                double deep = _varsha.BasicsBirth.GetPlanetDebilitationDegree(pl);
                double result;
                // Adding 360 to a position below the debilitation degree keeps the difference
                // positive. Example: position 10 and debilitation 200 give 370 - 200 = 170, so 170
                // / 9 ≈ 18.89.
                if (position >= deep)
                {
                    result = position - deep;
                }
                else
                {
                    position += 360;
                    result = position - deep;
                }
                // Arcs over 180 are measured the other way round. Example: position 350 and
                // debilitation 20 give 330, folded to 30, so 30 / 9 ≈ 3.33.
                if (result > 180)
                {
                    result = 360 - result;
                }
                return result/9;
            }

            /// <summary>
            /// Finds the Hudda lord from the planet's full annual longitude using fixed degree
            /// ranges, then scores the planet against that lord. It gets 15 if it is that lord,
            /// 11.5 for Friend, 7.5 for Neutral and 3.45 otherwise.
            /// </summary>
            public double GetHuddaBala(PlanetEnu pl)
            {
                double position = _varsha.BasicsVarsha.Planets.Position(pl);
                PlanetEnu huddaLord;

                // Each range excludes its lower bound and includes its upper one, and the groups
                // are tried in order Mars, Mercury, Jupiter, Venus. Example: 22.4 lies in (20, 25]
                // and gives Mars. Exactly 20 lies in (12, 20] and gives Mercury.
                if ((position > 20 && position <= 25) || (position > 57 && position <= 60) || 
                    (position > 77 && position <= 84) || (position > 90 && position <= 97) ||
                    (position > 144 && position <= 150) || (position > 171 && position <= 178) ||
                    (position > 208 && position <= 217) || (position > 261 && position <= 266) ||
                    (position > 296 && position <= 300) || (position > 320 && position <= 325) ||
                    (position > 349 && position <= 358))
                {
                    huddaLord = PlanetEnu.Mars;
                }
                else if ((position > 12 && position <= 20) || (position > 38 && position <= 44) || 
                    (position > 60 && position <= 66) || (position > 103 && position <= 109) ||
                    (position > 138 && position <= 144) || (position > 150 && position <= 157) ||
                    (position > 186 && position <= 194) || (position > 221 && position <= 229) ||
                    (position > 257 && position <= 261) || (position > 270 && position <= 277) ||
                    (position > 300 && position <= 307) || (position > 346 && position <= 349))
                {
                    huddaLord = PlanetEnu.Mercury;
                }
                else if ((position > 0 && position <= 6) || (position > 44 && position <= 52) || 
                    (position > 72 && position <= 77) || (position > 109 && position <= 116) ||
                    (position > 120 && position <= 126) || (position > 167 && position <= 171) ||
                    (position > 194 && position <= 201) || (position > 229 && position <= 234) ||
                    (position > 240 && position <= 252) || (position > 277 && position <= 284) ||
                    (position > 313 && position <= 320) || (position > 342 && position <= 346))
                {
                    huddaLord = PlanetEnu.Jupiter;
                }
                else if ((position > 6 && position <= 12) || (position > 30 && position <= 38) || 
                    (position > 66 && position <= 72) || (position > 97 && position <= 103) ||
                    (position > 126 && position <= 131) || (position > 157 && position <= 167) ||
                    (position > 201 && position <= 208) || (position > 217 && position <= 221) ||
                    (position > 252 && position <= 257) || (position > 284 && position <= 292) ||
                    (position > 307 && position <= 313) || (position > 330 && position <= 342))
                {
                    huddaLord = PlanetEnu.Venus;
                }
                else
                {
                    // Every longitude no group claims falls to Saturn, including exactly 0 and
                    // anything above 358.
                    huddaLord = PlanetEnu.Saturn;
                }
                if(huddaLord == pl)
                {
                    return 15;
                }
                var rel = _varsha.GetRelationship(pl, huddaLord);
                if (rel == Relationships.Friend)
                {
                    return 11.5;
                }
                if (rel == Relationships.Neutral)
                {
                    return 7.5;
                }
                //Enemy
                return 3.45;
            }

            /// <summary>
            /// Splits the sign into three 10-degree parts, looks up that part's lord in a per-sign
            /// table and scores the planet against it. Self gets 10, Friend 7.5, Neutral 5, and
            /// Enemy or anything else 2.5.
            /// </summary>
            public double GetDrekkanaBala(PlanetEnu pl)
            {
                int sign = (int)_varsha.BasicsVarsha.Planets.Sign(pl);
                double degree = _varsha.BasicsVarsha.Planets.Position(pl).Expunger(30);
                int drekkana;
                // A boundary belongs to the lower part: a within-sign value of exactly 10 is the
                // first part, and exactly 20 the second.
                if(degree <= 10)
                {
                    drekkana = 1;
                }
                else if(degree <= 20)
                {
                    drekkana = 2;
                }
                else
                {
                    drekkana = 3;
                }
                PlanetEnu drekkanaLord = PlanetEnu.Sun;
                // The 36 entries follow the repeating seven-lord sequence Mars, Sun, Venus,
                // Mercury, Moon, Saturn, Jupiter, so signs 8 to 12 repeat signs 1 to 5. A sign
                // number outside 1 to 12 keeps the Sun set above.
                switch(sign)
                {
                    case 1:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Mars;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Sun;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Venus;
                        }
                        break; 
                    case 2:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Mercury;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Moon;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Saturn;
                        }
                        break;
                    case 3:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Jupiter;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Mars;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Sun;
                        }
                        break;
                    case 4:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Venus;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Mercury;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Moon;
                        }
                        break;
                    case 5:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Saturn;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Jupiter;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Mars;
                        }
                        break;
                    case 6:
                        if(drekkana ==1)
                        {
                            drekkanaLord = PlanetEnu.Sun;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Venus;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Mercury;
                        }
                        break;
                    case 7:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Moon;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Saturn;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Jupiter;
                        }
                        break;
                    case 8:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Mars;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Sun;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Venus;
                        }
                        break; 
                    case 9:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Mercury;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Moon;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Saturn;
                        }
                        break;
                    case 10:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Jupiter;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Mars;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Sun;
                        }
                        break;
                    case 11:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Venus;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Mercury;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Moon;
                        }
                        break;
                    case 12:
                        if(drekkana == 1)
                        {
                            drekkanaLord = PlanetEnu.Saturn;
                        }
                        if(drekkana == 2)
                        {
                            drekkanaLord = PlanetEnu.Jupiter;
                        }
                        if(drekkana == 3)
                        {
                            drekkanaLord = PlanetEnu.Mars;
                        }
                        break;
                }
                var rel = _varsha.GetRelationship(pl, drekkanaLord);
                if(rel == Relationships.Friend)
                {
                    return 7.5;
                }
                if(rel == Relationships.Neutral)
                {
                    return 5;
                }
                if(rel == Relationships.Enemy)
                {
                    return 2.5;
                }
                if(rel == Relationships.Self)
                {
                    return 10;
                }
                return 2.5;
            }

            /// <summary>
            /// Scores the planet against the lord of its Navamsha sign in the annual chart. Self
            /// gets 5, Friend 3.45, Neutral 2.3, Enemy 1.15, and anything else 2.5.
            /// </summary>
            public double GetNavamshBala(PlanetEnu pl)
            {
                var navrashi = _varsha.BasicsVarsha.Planets.ShodashVargaSign(KundliVargas.Navamsha, pl);
                var navlord = _varsha.BasicsVarsha.GetSignLord(navrashi);
                var rel = _varsha.GetRelationship( pl, navlord);
                if(rel == Relationships.Friend)
                {
                    return 3.45;
                }
                if(rel == Relationships.Neutral)
                {
                    return 2.3;
                }
                if(rel == Relationships.Enemy)
                {
                    return 1.15;
                }
                if(rel == Relationships.Self)
                {
                    return 5;
                }
                return 2.5;
            }

            /// <summary>
            /// Adds the five parts for a total of at most 80. Example: 22 + 12.5 + 7.5 + 5 + 2.3 =
            /// 49.3.
            /// </summary>
            public (double, double, double, double, double, double, double) GetPanchvargiyaBala(PlanetEnu pl)
            {
                double kshetraBala = GetKshetraBala(pl);
                double ucchaBala = GetUcchaBala(pl);
                double huddaBala = GetHuddaBala(pl);
                double drakkanaBala = GetDrekkanaBala(pl);
                double navamshBala = GetNavamshBala(pl);
                double total = kshetraBala + ucchaBala + huddaBala + drakkanaBala + navamshBala;
                // The average divides the total by 4, so it is at most 20. The example total gives
                // 12.325, which clears the threshold of 5 that GetVarsheshwar applies to Item7.
                double average = total / 4;
                return (kshetraBala, ucchaBala, huddaBala, drakkanaBala, navamshBala, total, average);
            }
        }

        /// <summary>
        /// Four tests on the annual chart, each worth 0 or 5, so a planet scores 0 to 20. A planet
        /// outside the named groups can score only through GetUcchaSwakshetriBala.
        /// </summary>
        public class HarshaBala
        {
            private Varshafala _varsha;

            public HarshaBala(Varshafala varsha)
            {
                _varsha = varsha;
            }

            /// <summary>
            /// Gives 5 when the planet sits in its one listed house of the annual chart (Sun 9th,
            /// Moon 3rd, Mars 6th, Mercury 1st, Jupiter 11th, Venus 5th, Saturn 12th). Anything
            /// else, including any other planet, gets 0.
            /// </summary>
            public double GetSthanaBala(PlanetEnu pl)
            {
                if(pl == PlanetEnu.Sun)
                {
                    if(_varsha.BasicsVarsha.Planets.House(PlanetEnu.Sun) == House.Ninth)
                    {
                        return 5;
                    }
                }
                if(pl == PlanetEnu.Moon)
                {
                    if(_varsha.BasicsVarsha.Planets.House(PlanetEnu.Moon) == House.Third)
                    {
                        return 5;
                    }
                }
                if(pl == PlanetEnu.Mars)
                {
                    if(_varsha.BasicsVarsha.Planets.House(PlanetEnu.Mars) == House.Sixth)
                    {
                        return 5;
                    }
                }
                if(pl == PlanetEnu.Mercury)
                {
                    if(_varsha.BasicsVarsha.Planets.House(PlanetEnu.Mercury) == House.First)
                    {
                        return 5;
                    }
                }
                if(pl == PlanetEnu.Jupiter)
                {
                    if(_varsha.BasicsVarsha.Planets.House(PlanetEnu.Jupiter) == House.Eleventh)
                    {
                        return 5;
                    }
                }
                if(pl == PlanetEnu.Venus)
                {
                    if(_varsha.BasicsVarsha.Planets.House(PlanetEnu.Venus) == House.Fifth)
                    {
                        return 5;
                    }
                }
                if(pl == PlanetEnu.Saturn)
                {
                    if(_varsha.BasicsVarsha.Planets.House(PlanetEnu.Saturn) == House.Twelfth)
                    {
                        return 5;
                    }
                }
                return 0;
            }

            /// <summary>
            /// Exaltation and own sign count the same and do not add up: either one gives 5.
            /// </summary>
            public double GetUcchaSwakshetriBala(PlanetEnu pl)
            {
                if(_varsha.BasicsVarsha.Planets.Exalted(pl) ||
                    _varsha.BasicsVarsha.Planets.InOwnHouse(pl))
                {
                    return 5;
                }
                return 0;
            }

            /// <summary>
            /// Mercury, Venus, Saturn and the Moon score 5 in houses 1, 2, 3, 7, 8 and 9. Sun, Mars
            /// and Jupiter score 5 in the other six houses. Any other planet gets 0.
            /// </summary>
            public double GetStriPurushaBala(PlanetEnu pl)
            {
                House house = _varsha.BasicsVarsha.Planets.House(pl);
                if(pl == PlanetEnu.Mercury || pl == PlanetEnu.Venus || pl == PlanetEnu.Saturn || pl == PlanetEnu.Moon)
                {
                    var list = new List<House>() ;
                    list.Add(House.First);
                    list.Add(House.Second);
                    list.Add(House.Third);
                    list.Add(House.Seventh);
                    list.Add(House.Eighth);
                    list.Add (House.Ninth);
                    if(list.Contains(house))
                    {
                        return 5;
                    }
                    return 0;
                }
                if (pl == PlanetEnu.Sun || pl == PlanetEnu.Mars || pl == PlanetEnu.Jupiter)
                {
                    var list = new List<House>() ;
                    list.Add(House.Fourth);
                    list.Add (House.Fifth);
                    list.Add(House.Sixth);
                    list.Add(House.Tenth);
                    list.Add(House.Eleventh);
                    list.Add(House.Twelfth);
                    if(list.Contains(house))
                    {
                        return 5;
                    }
                    return 0;
                }
                return 0;
            }

            /// <summary>
            /// Reads the annual chart's day or night flag, unlike DinaRatriLord and TriRashiLord,
            /// which read the birth chart's. Mercury, Venus, Saturn and the Moon score 5 at night;
            /// Sun, Mars and Jupiter score 5 by day.
            /// </summary>
            public double GetDinaRatriBala(PlanetEnu pl)
            {
                bool isDayBirth = _varsha.BasicsVarsha.IsDayBirth();
                if(pl == PlanetEnu.Mercury || pl == PlanetEnu.Venus || pl == PlanetEnu.Saturn || pl == PlanetEnu.Moon)
                {
                    if(!isDayBirth)
                    {
                        return 5;
                    }
                    return 0;
                }
                if (pl == PlanetEnu.Sun || pl == PlanetEnu.Mars || pl == PlanetEnu.Jupiter)
                {
                    if (isDayBirth)
                    {
                        return 5;
                    }
                    return 0;
                }
                return 0;
            }

            /// <summary>
            /// Returns the four parts followed by their sum, which runs from 0 to 20 in steps of 5.
            /// </summary>
            public (double, double, double, double, double) GetHarshaBala(PlanetEnu pl)
            {
                double sthanaBala = GetSthanaBala(pl);
                double ucchaBala = GetUcchaSwakshetriBala(pl);
                double strPrushaBala = GetStriPurushaBala(pl);
                double dinaRatriBala = GetDinaRatriBala(pl);
                double totalBala = sthanaBala + ucchaBala + strPrushaBala + dinaRatriBala;
                return (sthanaBala, ucchaBala, strPrushaBala, dinaRatriBala, totalBala);
            }
        }

        /// <summary>
        /// Muntha combinations in the annual chart, each a bool recomputed on every read. The
        /// house-based ones need Muntha in a given house plus MunthaAspectedByBenefic. The Rahu
        /// ones need Muntha in Rahu's sign within 5 on one side of it.
        /// </summary>
        public class MunthaYogas
        {
            private Varshafala _varsha;
            private BasicAstroFactors _basicsVarsha;
            private Planets _planets;
            /// <summary>
            /// The annual chart and its Planets are fetched once here and shared by every property.
            /// </summary>
            public MunthaYogas(Varshafala varsha) 
            { 
                _varsha = varsha;
                _basicsVarsha = varsha.BasicsVarsha;
                _planets = varsha.BasicsVarsha.Planets;
            }

            /// <summary>
            /// True when IsAspecting reports any one of Jupiter, Venus, Moon or Mercury aspecting
            /// the house Muntha occupies.
            /// </summary>
            public bool MunthaAspectedByBenefic
            {
                get
                {
                    var house = _varsha.MunthaHouse;
                    if(_planets.IsAspecting(PlanetEnu.Jupiter, house) ||  _planets.IsAspecting(PlanetEnu.Venus, house) || 
                        _planets.IsAspecting(PlanetEnu.Moon, house) || _planets.IsAspecting(PlanetEnu.Mercury, house))
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Needs Muntha in the seventh house from the annual Ascendant together with a benefic
            /// aspect on it.
            /// </summary>
            public bool MunthaInLawsGift
            {
                get
                {
                    if(_varsha.MunthaHouse == House.Seventh && MunthaAspectedByBenefic)
                    { return true; }
                    return false;
                }
            }

            /// <summary>
            /// Needs Muntha in the tenth house together with a benefic aspect on it.
            /// </summary>
            public bool MunthaOwnProgress
            {
                get
                {
                    if( _varsha.MunthaHouse == House.Tenth && MunthaAspectedByBenefic)
                    { return true; }
                    return false;
                }
            }

            /// <summary>
            /// Needs Muntha in the first house, the annual Ascendant's own sign, together with a
            /// benefic aspect on it.
            /// </summary>
            public bool MunthaOwnProgress2
            {
                get
                {
                    if (_varsha.MunthaHouse == House.First && MunthaAspectedByBenefic)
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Needs Muntha in the fourth house together with a benefic aspect on it.
            /// </summary>
            public bool MunthaParentProperty
            {
                get
                {
                    if (_varsha.MunthaHouse == House.Fourth && MunthaAspectedByBenefic)
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// True when Muntha shares Rahu's sign and Rahu's Krishamsha value is ahead of Muntha's
            /// by more than 0 and at most 5.
            /// </summary>
            public bool MunthainRahuHind
            {
                get
                {
                    if(_varsha.Muntha == _planets.Sign ( PlanetEnu.Rahu))
                    {
                        double rahuKris = _planets.Krishamsha(PlanetEnu.Rahu);
                        double munthaKris = _basicsVarsha.GetKrishamsha(_varsha.MunthaLongi);
                        // Example: Rahu at 17.0 and Muntha at 14.2 give 2.8, so this is true and
                        // MunthainRahuFace false; equal values make both false.
                        double diff = rahuKris - munthaKris;
                        if(diff > 0 && diff <= 5)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Mirror of MunthainRahuHind: Muntha must lead Rahu by more than 0 and at most 5, so
            /// at most one of the two is true for a chart.
            /// </summary>
            public bool MunthainRahuFace
            {
                get
                {
                    if ( _varsha.Muntha == _planets.Sign ( PlanetEnu.Rahu))
                    {
                        double rahuKris = _planets.Krishamsha(PlanetEnu.Rahu);
                        double munthaKris = _basicsVarsha.GetKrishamsha(_varsha.MunthaLongi);
                        double diff = munthaKris - rahuKris;
                        if(diff > 0 && diff <= 5)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Sensitive points. Each one is a - b + c in degrees, computed from annual-chart positions
        /// taken when the object is built.
        /// </summary>
        public class Sahams
        {
            private Varshafala _varsha;
            private BasicAstroFactors _basicsVarsha;
            private Planets _planets;

            /// <summary>
            /// Positions are read once in the constructor and every saham uses these snapshots.
            /// House lords, sign lords and house cusps are looked up at read time instead.
            /// </summary>
            private double _sun,_moon,_mars,_jupiter,_saturn,_venus,_asc,_mercury;

            public Sahams(Varshafala varsha)
            {
                _varsha = varsha;
                _basicsVarsha = varsha.BasicsVarsha;
                _planets = varsha.BasicsVarsha.Planets;
                _sun = _planets.Position(PlanetEnu.Sun);
                _moon = _planets.Position(PlanetEnu.Moon);
                _mars = _planets.Position(PlanetEnu.Mars);
                _jupiter = _planets.Position(PlanetEnu.Jupiter);
                _saturn = _planets.Position(PlanetEnu.Saturn);
                _venus = _planets.Position(PlanetEnu.Venus);
                _asc = _planets.Position(PlanetEnu.Ascendant);
                _mercury = _planets.Position(PlanetEnu.Mercury);
            }

            public double Calc( double a, double b, double c)
            {
                // a - b + c. If c does not lie between b and a, counting forward from b, 30 is
                // added. Example: a = 50, b = 10, c = 70 gives (110 + 30) = 140.
                if((c - b).Expunger360() <= (a - b).Expunger360())
                {
                    return (a - b + c).Expunger360();
                }
                return (a - b + c + 30).Expunger360();
            }

            /// <summary>
            /// Each saham caches its value in a field where 0 means not yet computed, so a saham
            /// whose value is exactly 0 is worked out again on every read.
            /// </summary>
            double _punya = 0;
            /// <summary>
            /// By day the Moon minus the Sun plus the Ascendant; by night the Sun minus the Moon
            /// plus the Ascendant. Example by day with Moon 100, Sun 40, Ascendant 200: the
            /// Ascendant is 160 on from the Sun, beyond the Moon's 60, so Calc adds 30 and passes
            /// 290 to Expunger360.
            /// </summary>
            public double Punya
            {
                get {
                    if(_punya == 0)
                    {
                        if(_basicsVarsha.IsDayBirth())
                        {
                            _punya = Calc(_moon, _sun, _asc);
                        }
                        else
                        {
                            _punya = Calc(_sun, _moon, _asc);
                        }
                    }
                    return _punya;
                }
            }

            double _guru = 0;
            /// <summary>
            /// Same inputs as Punya with the roles swapped, so Guru by day is computed exactly like
            /// Punya by night, and the other way round.
            /// </summary>
            public double Guru
            {
                get
                {
                    if(_guru == 0)
                    {
                        if(_basicsVarsha.IsDayBirth())
                        {
                            _guru = Calc(_sun, _moon, _asc);
                        }
                        else
                        {
                            _guru = Calc(_moon, _sun, _asc);
                        }
                    }
                    return _guru;
                }
            }

            double _yasha = 0;
            /// <summary>
            /// Reads Punya, computing it first if needed. By day Jupiter minus Punya plus the
            /// Ascendant; by night Punya minus Jupiter plus the Ascendant.
            /// </summary>
            public double Yasha
            {
                get
                {
                    if (_yasha == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _yasha = Calc(_jupiter, Punya, _asc);
                        }
                        else
                        {
                            _yasha = Calc(Punya, _jupiter, _asc);
                        }
                    }
                    return _yasha;
                }
            }
            double _mitra = 0;
            /// <summary>
            /// Built on two other sahams: by day Guru minus Punya plus Venus, by night Punya minus
            /// Guru plus Venus.
            /// </summary>
            public double Mitra
            {
                get
                {
                    if (_mitra == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _mitra = Calc(Guru, Punya, _venus);
                        }
                        else
                        {
                            _mitra = Calc(Punya, Guru, _venus);
                        }
                    }
                    return _mitra;
                }
            }
            double _mahatmaya = 0;
            /// <summary>
            /// By day Punya minus Mars plus the Ascendant; by night Mars minus Punya plus the
            /// Ascendant.
            /// </summary>
            public double Mahatmaya
            {
                get
                {
                    if (_mahatmaya == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _mahatmaya = Calc(Punya, _mars, _asc);
                        }
                        else
                        {
                            _mahatmaya = Calc(_mars, Punya, _asc);
                        }
                    }
                    return _mahatmaya;
                }
            }

            double _asha = 0;
            /// <summary>
            /// By day Saturn minus Venus plus the Ascendant; by night Venus minus Saturn plus the
            /// Ascendant.
            /// </summary>
            public double Asha
            {
                get
                {
                    if (_asha == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _asha = Calc(_saturn, _venus, _asc);
                        }
                        else
                        {
                            _asha = Calc(_venus, _saturn, _asc);
                        }
                    }
                    return _asha;
                }
            }

            double _samarthya = 0;
            /// <summary>
            /// Uses the position of the annual first-house lord, looked up through HouseLord when
            /// the saham is first computed, against Mars, with the two swapped at night.
            /// </summary>
            public double Samarthya
            {
                get
                {
                    if (_samarthya == 0)
                    {
                        var lagnalord = _planets.HouseLord(House.First);
                        double lagnalordDegree = _planets.Position(lagnalord);
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _samarthya = Calc(_mars, lagnalordDegree, _asc);
                        }
                        else
                        {
                            _samarthya = Calc(lagnalordDegree, _mars, _asc);
                        }
                    }
                    return _samarthya;
                }
            }

            double _bhratri = 0;
            /// <summary>
            /// Same formula by day and night: Jupiter minus Saturn plus the Ascendant.
            /// </summary>
            public double Bhratri
            {
                get
                {
                    if (_bhratri == 0)
                    {
                        _bhratri = Calc(_jupiter, _saturn, _asc);
                    }
                    return _bhratri;
                }
            }

            double _gaurava = 0;
            /// <summary>
            /// The third term is Jupiter rather than the Ascendant: by day Sun minus Moon plus
            /// Jupiter, by night Moon minus Sun plus Jupiter.
            /// </summary>
            public double Gaurava
            {
                get
                {
                    if (_gaurava == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _gaurava = Calc(_sun, _moon, _jupiter);
                        }
                        else
                        {
                            _gaurava = Calc(_moon, _sun, _jupiter);
                        }
                    }
                    return _gaurava;
                }
            }

            double _pitri = 0;
            /// <summary>
            /// By day Saturn minus Sun plus the Ascendant; by night Sun minus Saturn plus the
            /// Ascendant.
            /// </summary>
            public double Pitri
            {
                get
                {
                    if (_pitri == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _pitri = Calc(_saturn, _sun, _asc);
                        }
                        else
                        {
                            _pitri = Calc(_sun, _saturn, _asc);
                        }
                    }
                    return _pitri;
                }
            }

            double _matri = 0;
            /// <summary>
            /// By day Moon minus Venus plus the Ascendant; by night Venus minus Moon plus the
            /// Ascendant.
            /// </summary>
            public double Matri
            {
                get
                {
                    if (_matri == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _matri = Calc(_moon, _venus, _asc);
                        }
                        else
                        {
                            _matri = Calc(_venus, _moon, _asc);
                        }
                    }
                    return _matri;
                }
            }

            double _putra = 0;
            /// <summary>
            /// Same formula by day and night: Jupiter minus Moon plus the Ascendant.
            /// </summary>
            public double Putra
            {
                get
                {
                    if (_putra == 0)
                    {
                            _putra = Calc(_jupiter, _moon, _asc);
                    }
                    return _putra;
                }
            }

            double _jeeva = 0;
            /// <summary>
            /// By day Saturn minus Jupiter plus the Ascendant; by night Jupiter minus Saturn plus
            /// the Ascendant, which is Bhratri's formula.
            /// </summary>
            public double Jeeva
            {
                get
                {
                    if (_jeeva == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _jeeva = Calc(_saturn, _jupiter, _asc);
                        }
                        else
                        {
                            _jeeva = Calc(_jupiter, _saturn, _asc);
                        }
                    }
                    return _jeeva;
                }
            }

            double _roga = 0;
            /// <summary>
            /// The Ascendant is both a and c, so the sum is twice the Ascendant minus the Moon,
            /// plus 30 when Calc's test calls for it; day and night are the same.
            /// </summary>
            public double Roga
            {
                get
                {
                    if (_roga == 0)
                    {
                        _roga = Calc(_asc, _moon, _asc);
                    }
                    return _roga;
                }
            }

            double _karma = 0;
            /// <summary>
            /// By day Mars minus Mercury plus the Ascendant; by night Mercury minus Mars plus the
            /// Ascendant.
            /// </summary>
            public double Karma
            {
                get
                {
                    if (_karma == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _karma = Calc(_mars, _mercury, _asc);
                        }
                        else
                        {
                            _karma = Calc(_mercury, _mars, _asc);
                        }
                    }
                    return _karma;
                }
            }

            double _manmatha = 0;
            /// <summary>
            /// Uses the annual first-house lord's position, looked up when first computed: by day
            /// Moon minus that position, by night the reverse, plus the Ascendant.
            /// </summary>
            public double Manmatha
            {
                get
                {
                    if (_manmatha == 0)
                    {
                        var lagnaLord = _planets.HouseLord(House.First);
                        var lagnaLordDeg = _planets.Position(lagnaLord);
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _manmatha = Calc(_moon, lagnaLordDeg, _asc);
                        }
                        else
                        {
                            _manmatha = Calc(lagnaLordDeg, _moon, _asc);
                        }
                    }
                    return _manmatha;
                }
            }

            double _kali = 0;
            /// <summary>
            /// By day Jupiter minus Mars plus the Ascendant; by night Mars minus Jupiter plus the
            /// Ascendant.
            /// </summary>
            public double Kali
            {
                get
                {
                    if (_kali == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _kali = Calc(_jupiter, _mars, _asc);
                        }
                        else
                        {
                            _kali = Calc(_mars, _jupiter, _asc);
                        }
                    }
                    return _kali;
                }
            }

            double _shaastra = 0;
            /// <summary>
            /// By day it is Bhratri's formula; by night Saturn minus Jupiter plus the Ascendant.
            /// </summary>
            public double Shaastra
            {
                get
                {
                    if (_shaastra == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _shaastra = Calc(_jupiter, _saturn, _asc);
                        }
                        else
                        {
                            _shaastra = Calc(_saturn, _jupiter, _asc);
                        }
                    }
                    return _shaastra;
                }
            }

            double _bandhu = 0;
            /// <summary>
            /// Same formula by day and night: Mercury minus Moon plus the Ascendant.
            /// </summary>
            public double Bandhu
            {
                get
                {
                    if (_bandhu == 0)
                    {
                        _bandhu = Calc(_mercury, _moon, _asc);
                    }
                    return _bandhu;
                }
            }


            double _mrityu = 0;
            /// <summary>
            /// a is where the eighth bhava begins, from GetBhavaBeginDeg(8). The cusp is fetched on
            /// every read, even after the value is cached, and the formula does not change between
            /// day and night.
            /// </summary>
            public double Mrityu
            {
                get
                {
                    double cuspDeg = _basicsVarsha.CalcBase.GetBhavaBeginDeg(8);
                    if (_mrityu == 0)
                    {
                        _mrityu = Calc(cuspDeg, _saturn, _asc);
                    }
                    return _mrityu;
                }
            }

            double _deshantar = 0;
            /// <summary>
            /// As Mrityu, with the ninth bhava's beginning as a.
            /// </summary>
            public double Deshantar
            {
                get
                {
                    double cuspDeg = _basicsVarsha.CalcBase.GetBhavaBeginDeg(9);
                    if (_deshantar == 0)
                    {
                        _deshantar = Calc(cuspDeg, _saturn, _asc);
                    }
                    return _deshantar;
                }
            }

            double _artha = 0;
            /// <summary>
            /// As Mrityu, with the second bhava's beginning as a.
            /// </summary>
            public double Artha
            {
                get
                {
                    double cuspDeg = _basicsVarsha.CalcBase.GetBhavaBeginDeg(2);
                    if (_artha == 0)
                    {
                        _artha = Calc(cuspDeg, _saturn, _asc);
                    }
                    return _artha;
                }
            }

            double _paradara = 0;
            /// <summary>
            /// Same formula by day and night: Venus minus Sun plus the Ascendant.
            /// </summary>
            public double Paradara
            {
                get
                {
                    if (_paradara == 0)
                    {
                        _paradara = Calc(_venus, _sun, _asc);
                    }
                    return _paradara;
                }
            }

            double _anyakarma = 0;
            /// <summary>
            /// By day Moon minus Saturn plus the Ascendant; by night Saturn minus Moon plus the
            /// Ascendant.
            /// </summary>
            public double AnyaKarma
            {
                get
                {
                    if (_anyakarma == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _anyakarma = Calc(_moon, _saturn, _asc);
                        }
                        else
                        {
                            _anyakarma = Calc(_saturn, _moon, _asc);
                        }
                    }
                    return _anyakarma;
                }
            }

            double _vanika = 0;
            /// <summary>
            /// Same formula by day and night: Moon minus Mercury plus the Ascendant.
            /// </summary>
            public double Vanika
            {
                get
                {
                    if (_vanika == 0)
                    {
                        _vanika = Calc(_moon, _mercury, _asc);
                    }
                    return _vanika;
                }
            }

            double _karyaSiddhi = 0;
            /// <summary>
            /// By day Saturn minus Sun plus the position of the Sun's sign lord; by night Saturn
            /// minus Moon plus the position of the Moon's sign lord. Both lords and their positions
            /// are looked up on every read, before the cache check.
            /// </summary>
            public double KaryaSiddhi
            {
                get
                {
                    var sunLord = _planets.SignLord(PlanetEnu.Sun);
                    var moonLord = _planets.SignLord(PlanetEnu.Moon);
                    var sunLordDeg = _planets.Position(sunLord);
                    var moonLordDeg = _planets.Position(moonLord);
                    if (_karyaSiddhi == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _karyaSiddhi = Calc(_saturn, _sun, sunLordDeg);
                        }
                        else
                        {
                            _karyaSiddhi = Calc(_saturn, _moon, moonLordDeg);
                        }
                    }
                    return _karyaSiddhi;
                }
            }

            double _vivah = 0;
            /// <summary>
            /// Same formula by day and night: Venus minus Saturn plus the Ascendant.
            /// </summary>
            public double Vivah
            {
                get
                {
                    if (_vivah == 0)
                    {
                        _vivah = Calc(_venus, _saturn, _asc);
                    }
                    return _vivah;
                }
            }

            double _prasava = 0;
            /// <summary>
            /// By day Jupiter minus Mercury plus the Ascendant; by night Mercury minus Jupiter plus
            /// the Ascendant.
            /// </summary>
            public double Prasava
            {
                get
                {
                    if (_prasava == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _prasava = Calc(_jupiter, _mercury, _asc);
                        }
                        else
                        {
                            _prasava = Calc(_mercury, _jupiter, _asc);
                        }
                    }
                    return _prasava;
                }
            }

            double _santaapa = 0;
            /// <summary>
            /// The sixth bhava's beginning is c: Saturn minus Moon plus that cusp, by day and night
            /// alike.
            /// </summary>
            public double Santaapa
            {
                get
                {
                    double cuspDeg = _basicsVarsha.CalcBase.GetBhavaBeginDeg(6);
                    if (_santaapa == 0)
                    {
                        _santaapa = Calc(_saturn, _moon, cuspDeg);
                    }
                    return _santaapa;
                }
            }

            double _shraddha = 0;
            /// <summary>
            /// Same formula by day and night: Venus minus Mars plus the Ascendant.
            /// </summary>
            public double Shraddha
            {
                get
                {
                    if (_shraddha == 0)
                    {
                        _shraddha = Calc(_venus, _mars, _asc);
                    }
                    return _shraddha;
                }
            }

            double _priti = 0;
            /// <summary>
            /// Same by day and night: Guru minus Punya plus the Ascendant, which by day matches
            /// Mitra except that c is the Ascendant instead of Venus.
            /// </summary>
            public double Priti
            {
                get
                {
                    if (_priti == 0)
                    {
                        _priti = Calc(Guru, Punya, _asc);
                    }
                    return _priti;
                }
            }

            double _jadya = 0;
            /// <summary>
            /// The third term is Mercury: by day Mars minus Saturn plus Mercury, by night Saturn
            /// minus Mars plus Mercury.
            /// </summary>
            public double Jadya
            {
                get
                {
                    if (_jadya == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _jadya = Calc(_mars, _saturn, _mercury);
                        }
                        else
                        {
                            _jadya = Calc(_saturn, _mars, _mercury);
                        }
                    }
                    return _jadya;
                }
            }

            double _vyapara = 0;
            /// <summary>
            /// Same formula by day and night: Mars minus Mercury plus the Ascendant.
            /// </summary>
            public double Vyapara
            {
                get
                {
                    if (_vyapara == 0)
                    {
                        _vyapara = Calc(_mars, _mercury, _asc);
                    }
                    return _vyapara;
                }
            }

            double _shatru = 0;
            /// <summary>
            /// By day Mars minus Saturn plus the Ascendant; by night Saturn minus Mars plus the
            /// Ascendant.
            /// </summary>
            public double Shatru
            {
                get
                {
                    if (_shatru == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _shatru = Calc(_mars, _saturn, _asc);
                        }
                        else
                        {
                            _shatru = Calc(_saturn, _mars, _asc);
                        }
                    }
                    return _shatru;
                }
            }

            double _bandhana = 0;
            /// <summary>
            /// By day Punya minus Saturn plus the Ascendant; by night Saturn minus Punya plus the
            /// Ascendant.
            /// </summary>
            public double Bhandana
            {
                get
                {
                    if (_bandhana == 0)
                    {
                        if (_basicsVarsha.IsDayBirth())
                        {
                            _bandhana = Calc(Punya, _saturn, _asc);
                        }
                        else
                        {
                            _bandhana = Calc(_saturn, Punya, _asc);
                        }
                    }
                    return _bandhana;
                }
            }

            double _labha = 0;
            /// <summary>
            /// The eleventh bhava's beginning minus its lord's position plus Mercury, by day and
            /// night alike; the cusp and lord are fetched on every read.
            /// </summary>
            public double Labha
            {
                get
                {
                    var lagna11bhavDeg = _basicsVarsha.CalcBase.GetBhavaBeginDeg(11);
                    var lagna11lord = _planets.HouseLord(House.Eleventh);
                    var lagna11lordDeg = _planets.Position(lagna11lord);
                    if (_labha == 0)
                    {
                        _labha = Calc(lagna11bhavDeg, lagna11lordDeg, _mercury);
                    }
                    return _labha;
                }
            }
        }

        /// <summary>
        /// Aspect combinations in the annual chart, built from the Speeds and Orbs tables. Manahoo,
        /// Kamboola, Rudda, DuppariKuta, Kuttha and Durupha all walk the Itthasala list, which is
        /// computed once per instance.
        /// </summary>
        public class Yogas
        {
            private Varshafala _varsha;
            private Planets _varPlanets;
            private BasicAstroFactors _basicsVarsha;
            public Yogas(Varshafala varsha) 
            { 
                _varsha = varsha; 
                _basicsVarsha = varsha.BasicsVarsha;
                _varPlanets = varsha.BasicsVarsha.Planets;
            }

            /// <summary>
            /// Pair types stored in Itthasala entries; entries hold only Vartaman, Poorna or
            /// Bhavishyat, since a Rashyant mark is always replaced before a pair is added.
            /// </summary>
            public enum ItthashalaTypes
            {
                Vartaman = 1,
                Poorna = 2,
                Rashyant = 3,
                Bhavishyat = 4
            }

            /// <summary>
            /// A rank rather than a speed: Moon 7 is fastest, Saturn 1 slowest. All seven values
            /// differ, so two different planets never tie. Only these seven planets are keys, so a
            /// lookup with any other planet throws KeyNotFoundException.
            /// </summary>
            Dictionary<PlanetEnu, double> Speeds = new Dictionary<PlanetEnu, double>()
            {
                { PlanetEnu.Moon, 7},
                { PlanetEnu.Mercury, 6},
                { PlanetEnu.Venus, 5},
                { PlanetEnu.Sun, 4},
                { PlanetEnu.Mars, 3},
                { PlanetEnu.Jupiter, 2},
                { PlanetEnu.Saturn, 1}
            };

            /// <summary>
            /// A pair is judged against the mean of both planets' orbs. Example: Moon and Sun give
            /// (12 + 15) / 2 = 13.5.
            /// </summary>
            Dictionary<PlanetEnu, double> Orbs = new Dictionary<PlanetEnu, double>()
            {
                { PlanetEnu.Moon, 12.00},
                { PlanetEnu.Mercury, 7.00},
                { PlanetEnu.Venus, 7.00},
                { PlanetEnu.Sun, 15.00},
                { PlanetEnu.Mars, 8.00 },
                { PlanetEnu.Jupiter, 9.00},
                { PlanetEnu.Saturn, 9.00}
            };

            /// <summary>
            /// True only if every planet from Sun through Saturn has InKendraHouse or InPanaphara
            /// true; the first planet with neither returns false.
            /// </summary>
            public bool Ikabala()
            {
                for(PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Saturn; pl++)
                {
                    if(!_varPlanets.InKendraHouse(pl) && !_varPlanets.InPanaphara(pl))
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// True only if every planet from Sun through Saturn has InApoklima true.
            /// </summary>
            public bool Induvara()
            {
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Saturn; pl++)
                {
                    if ( !_varPlanets.InApoklima(pl))
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Stays null until Itthasala is first read; afterwards the same list instance is
            /// returned, so a caller that changes it changes what every later reader sees.
            /// </summary>
            private List<(PlanetEnu, PlanetEnu, ItthashalaTypes)>? _itthasala = null;
            public List<(PlanetEnu, PlanetEnu, ItthashalaTypes)> Itthasala
            {
                get
                {
                    if(_itthasala == null)
                    {
                        var itthList = new List<(PlanetEnu, PlanetEnu, ItthashalaTypes)>();
                        // varshesh here is the annual chart's first-house lord from GetHouseLord,
                        // not the result of GetVarsheshwar; Ishrafa, Nakta and Yamaya use the same
                        // choice.
                        var varshesh = _basicsVarsha.GetHouseLord(House.First);
                        double var_orb = Orbs[varshesh];
                        double var_speed = Speeds[varshesh];
                        for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Saturn; pl++)
                        {
                            // Each pair starts afresh from varshesh's own degree.
                            double var_krish = _varPlanets.Krishamsha(varshesh);
                            var result = ItthashalaTypes.Vartaman;
                            double pl_speed = Speeds[pl];
                            double pl_orb = Orbs[pl];
                            double meanOrb = (var_orb + pl_orb)/2;
                            double pl_krish = _varPlanets.Krishamsha(pl);
                            // A value of 29 or more is set to 1 and marks the pair Rashyant, so a
                            // planet at the end of its sign is compared as if at the start of the
                            // next. The mark covers the pair even when only one planet was
                            // clamped.
                            if(var_krish >= 29)
                            {
                                var_krish = 1;
                                result = ItthashalaTypes.Rashyant;
                            }
                            if(pl_krish >= 29)
                            {
                                pl_krish = 1;
                                result = ItthashalaTypes.Rashyant;
                            }
                            // With mutual aspect and within mean orb, the type becomes Poorna or
                            // Vartaman, replacing any Rashyant mark from the clamp.
                            if(pl != varshesh && _varPlanets.IsMutualAspect(pl, varshesh ))
                            {
                                if(Math.Abs(var_krish - pl_krish) <= meanOrb )
                                {
                                    // Within 1 degree of exact the pair is Poorna; else Vartaman.
                                    if(Math.Abs(var_krish - pl_krish) <= 1 && result != ItthashalaTypes.Rashyant)
                                    {
                                        result = ItthashalaTypes.Poorna;
                                    }
                                    else
                                    {
                                        result = ItthashalaTypes.Vartaman;
                                    }
                                    // The faster planet must have the smaller value, behind the
                                    // slower one. Example: varshesh Jupiter (speed 2, orb 9) at
                                    // 12.0 and Venus (speed 5, orb 7) at 8.5, in mutual aspect,
                                    // give a mean orb of 8 and a gap of 3.5, so Vartaman. Venus is
                                    // faster and behind, so (Jupiter, Venus, Vartaman) is added.
                                    if(var_speed > pl_speed)
                                    {
                                        if(var_krish < pl_krish)
                                        {
                                            itthList.Add((varshesh, pl, result));
                                        }
                                    }
                                    else
                                    {
                                        if(pl_krish < var_krish)
                                        {
                                            itthList.Add((varshesh, pl, result));
                                        }
                                    }
                                }
                            }
                            else if(result == ItthashalaTypes.Rashyant && Math.Abs(var_krish - pl_krish) <= meanOrb)
                            {
                                // Without mutual aspect, a pair is still Bhavishyat when the clamp
                                // fired and the clamped values lie within mean orb with the faster
                                // planet behind. This branch is also reached when pl is varshesh,
                                // but equal speeds lead to a strict less-than test on equal
                                // values, so a planet never pairs with itself.
                                if(var_speed > pl_speed)
                                {
                                    if(var_krish < pl_krish)
                                    {
                                        itthList.Add((varshesh, pl, ItthashalaTypes.Bhavishyat));
                                    }
                                }
                                else
                                {
                                    if(pl_krish < var_krish)
                                    {
                                        itthList.Add((varshesh, pl, ItthashalaTypes.Bhavishyat));
                                    }
                                }
                            }
                        }
                        // Later reads return this list without recomputing it.
                        _itthasala = itthList;
                        return itthList;
                    }
                    return _itthasala;
                }
            }

            /// <summary>
            /// True if any planet in mutual aspect with varshesh lies between 1 and the mean orb
            /// away, with the faster of the two ahead, that is, holding the larger Krishamsha
            /// value. Unlike Itthasala, there is no clamp at 29, and the search stops at the first
            /// match.
            /// </summary>
            public bool Ishrafa()
            {
                var varshesh = _basicsVarsha.GetHouseLord(House.First);
                double var_orb = Orbs[varshesh];
                double var_speed = Speeds[varshesh];
                double var_krish = _varPlanets.Krishamsha(varshesh);
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Saturn; pl++)
                {
                    double pl_speed = Speeds[pl];
                    double pl_orb = Orbs[pl];
                    double meanOrb = (var_orb + pl_orb) / 2;
                    double pl_krish = _varPlanets.Krishamsha(pl);
                    if(pl != varshesh && _varPlanets.IsMutualAspect(pl, varshesh))
                    {
                        double krish_diff = Math.Abs(var_krish - pl_krish);
                        // Gaps under 1 are excluded here, while Itthasala counts such a gap as
                        // Poorna.
                        if(krish_diff >= 1 && krish_diff <= meanOrb)
                        {
                            if(var_speed > pl_speed)
                            {
                                if(var_krish > pl_krish)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                if(pl_krish > var_krish)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Returns every (varshesh, linking planet, pl) triple found. A pl can appear with
            /// several linking planets, and an empty list means no match.
            /// </summary>
            public List<(PlanetEnu, PlanetEnu, PlanetEnu)> Nakta()
            {
                var result = new List<(PlanetEnu, PlanetEnu, PlanetEnu)>();
                var varshesh = _basicsVarsha.GetHouseLord(House.First);
                double var_orb = Orbs[varshesh];
                double var_speed = Speeds[varshesh];
                double var_krish = _varPlanets.Krishamsha(varshesh);
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Saturn; pl++)
                {
                    double pl1_speed = Speeds[pl];
                    double pl1_orb = Orbs[pl];
                    double meanOrb = (var_orb + pl1_orb) / 2;
                    double pl1_krish = _varPlanets.Krishamsha(pl);
                    // pl, another planet, is within orb of varshesh. A third planet, faster than
                    // both, links them through mutual aspect with each. The result lists varshesh,
                    // the linking planet, then pl.
                    if (pl != varshesh && Math.Abs(var_krish - pl1_krish) <= meanOrb)
                    {
                        for (PlanetEnu pl2 = PlanetEnu.Sun; pl2 <= PlanetEnu.Saturn; pl2++)
                        {
                            if(pl2 != varshesh && pl2 != pl)
                            {
                                double pl2_speed = Speeds[pl2];
                                double pl2_orb = Orbs[pl2];
                                double pl2_krish = _varPlanets.Krishamsha(pl2);
                                double meanOrb1 = (var_orb + pl2_orb)/2;
                                double meanOrb2 = (pl1_orb + pl2_orb)/2;
                                if(pl2_speed > var_speed &&  pl2_speed > pl1_speed)
                                {
                                    if(_varPlanets.IsMutualAspect(pl2, varshesh) && _varPlanets.IsMutualAspect(pl2, pl ))
                                    {
                                        // Only one of the two orb tests needs to pass; the link
                                        // needs mutual aspect with both planets but orb with just
                                        // one of them.
                                        if(Math.Abs(var_krish - pl2_krish) <= meanOrb1  || Math.Abs(pl1_krish - pl2_krish ) <= meanOrb2)
                                        {
                                            result.Add((varshesh, pl2, pl));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Same search and result layout as Nakta, except that the linking planet must be
            /// slower than both varshesh and pl.
            /// </summary>
            public List<(PlanetEnu, PlanetEnu, PlanetEnu)> Yamaya()
            {
                var result = new List<(PlanetEnu, PlanetEnu, PlanetEnu)>();
                var varshesh = _basicsVarsha.GetHouseLord(House.First);
                double var_orb = Orbs[varshesh];
                double var_speed = Speeds[varshesh];
                double var_krish = _varPlanets.Krishamsha(varshesh);
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Saturn; pl++)
                {
                    double pl1_speed = Speeds[pl];
                    double pl1_orb = Orbs[pl];
                    double meanOrb = (var_orb + pl1_orb) / 2;
                    double pl1_krish = _varPlanets.Krishamsha(pl);
                    if (pl != varshesh && Math.Abs(var_krish - pl1_krish) <= meanOrb)
                    {
                        for (PlanetEnu pl2 = PlanetEnu.Sun; pl2 <= PlanetEnu.Saturn; pl2++)
                        {
                            if (pl2 != varshesh && pl2 != pl)
                            {
                                double pl2_speed = Speeds[pl2];
                                double pl2_orb = Orbs[pl2];
                                double pl2_krish = _varPlanets.Krishamsha(pl2);
                                double meanOrb1 = (var_orb + pl2_orb) / 2;
                                double meanOrb2 = (pl1_orb + pl2_orb) / 2;
                                if (pl2_speed < var_speed && pl2_speed < pl1_speed)
                                {
                                    if (_varPlanets.IsMutualAspect(pl2, varshesh) && _varPlanets.IsMutualAspect(pl2, pl))
                                    {
                                        if (Math.Abs(var_krish - pl2_krish) <= meanOrb1 || Math.Abs(pl1_krish - pl2_krish) <= meanOrb2)
                                        {
                                            result.Add((varshesh, pl2, pl));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// For each Itthasala pair, takes the faster planet by Speeds and returns true as soon
            /// as IsPlanetInfluencedByMalefic reports it. Returns false when no pair qualifies or
            /// the list is empty.
            /// </summary>
            public bool Manahoo()
            {
                foreach(var itth in Itthasala)
                {
                    var pl1 = itth.Item1;
                    var pl2 = itth.Item2;
                    var pl1_speed = Speeds[pl1];
                    var pl2_speed = Speeds[pl2];
                    PlanetEnu young, elder;
                    if(pl1_speed > pl2_speed)
                    {
                        young = pl1;
                        elder = pl2;
                    }
                    else
                    {
                        young = pl2;
                        elder = pl1;
                    }
                    if (_basicsVarsha.IsPlanetInfluencedByMalefic(young))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Skips any pair that includes the Moon. For the rest, true as soon as the Moon is in
            /// mutual aspect with either member and within their mean orb. The Krishamsha values
            /// here are read without the 29 clamp.
            /// </summary>
            public bool Kamboola()
            {
                foreach(var itth in Itthasala)
                {
                    var pl1 = itth.Item1;
                    var pl2 = itth.Item2;
                    if(pl1 == PlanetEnu.Moon || pl2 == PlanetEnu.Moon)
                    {
                        continue;
                    }
                    var var_krish = _varPlanets.Krishamsha(pl1);
                    var pl_krish = _varPlanets.Krishamsha(pl2);
                    var m = PlanetEnu.Moon;
                    double orb_m = Orbs[m];
                    var krish_m = _varPlanets.Krishamsha(m);
                    if(_varPlanets.IsMutualAspect ( pl1, m ))
                    {
                        double meanOrb = (orb_m + Orbs[pl1]) / 2;
                        if (Math.Abs(var_krish -  krish_m) <= meanOrb)
                        {
                            return true;
                        }
                    }
                    if(_varPlanets.IsMutualAspect ( pl2, m ))
                    {
                        double meanOrb = (orb_m + Orbs[ pl2 ]) / 2;
                        if(Math.Abs(pl_krish - krish_m) <= meanOrb)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// True as soon as either member of any pair is retrograde, combust, debilitated, under
            /// malefic influence, or in the sixth, eighth or twelfth house.
            /// </summary>
            public bool Rudda()
            {
                foreach(var itth in Itthasala)
                {
                    var pl1 = itth.Item1;
                    var pl2 = itth.Item2;
                    if(_varPlanets.Retrograde(pl2) || _varPlanets.Retrograde(pl1) ||
                        _varPlanets.Combust(pl2) || _varPlanets.Combust(pl1) ||
                        _varPlanets.Debilitated(pl2) || _varPlanets.Debilitated(pl1) ||
                        _varPlanets.MaleficInfluenced(pl2) || _varPlanets.MaleficInfluenced(pl1) ||
                        _varPlanets.InHouse(pl2, new House[] { House.Sixth, House.Eighth, House.Twelfth }) ||
                        _varPlanets.InHouse(pl1, new House[] { House.Sixth, House.Eighth, House.Twelfth }))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Here young is the slower planet of the pair by Speeds. The method is true when that
            /// planet is exalted or in its own sign while the faster one is neither.
            /// </summary>
            public bool DuppariKuta()
            {
                foreach(var itth in Itthasala)
                {
                    var pl1 = itth.Item1;
                    var pl2 = itth.Item2;
                    var pl1_speed = Speeds[pl1];
                    var pl2_speed = Speeds[pl2];
                    PlanetEnu young, elder;
                    if (pl1_speed < pl2_speed)
                    {
                        young = pl1;
                        elder = pl2;
                    }
                    else
                    {
                        young = pl2;
                        elder = pl1;
                    }
                    if(_varPlanets.Exalted(young) || _varPlanets.InOwnHouse(young))
                    {
                        if(!_varPlanets.Exalted(elder) && !_varPlanets.InOwnHouse(elder))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// True when some pair has both planets Powerful and both in a kendra or panaphara
            /// house.
            /// </summary>
            public bool Kuttha()
            {
                foreach(var itth in Itthasala)
                {
                    var pl1 = itth.Item1;
                    var pl2 = itth.Item2;
                    if(Powerful(pl1) && Powerful(pl2))
                    {
                        if(_varPlanets.InKendraHouse ( pl1 ) || _varPlanets.InPanaphara(pl1))
                        {
                            if(_varPlanets.InKendraHouse ( pl2 ) || _varPlanets.InPanaphara(pl2))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// True when some pair has both planets Weak and at least one of them in a house
            /// InTrika accepts.
            /// </summary>
            public bool Durupha()
            {
                foreach(var itth in Itthasala)
                {
                    var pl1 = itth.Item1;
                    var pl2 = itth.Item2;
                    if(Weak(pl1) && Weak(pl2))
                    {
                        if(_varPlanets.InTrika(pl1) || _varPlanets.InTrika(pl2))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Own sign or exaltation is required, and MaleficInfluenced called with true must
            /// report no influence.
            /// </summary>
            public bool Powerful(PlanetEnu pl)
            {
                if(_varPlanets.InOwnHouse( pl ) || _varPlanets.Exalted(pl))
                {
                    if(!_varPlanets.MaleficInfluenced ( pl, true))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// An enemy sign is enough on its own; debilitation counts only together with
            /// combustion or retrogression.
            /// </summary>
            public bool Weak(PlanetEnu pl)
            {
                if(_varPlanets.InEnemyHouse(pl) || (_varPlanets.Debilitated( pl) && (_varPlanets.Combust ( pl ) || _varPlanets.Retrograde(pl))))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
