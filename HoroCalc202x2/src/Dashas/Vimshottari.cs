using static HoroCalc202x2.HoroCalc;

using System;
using System.Collections.Generic;

namespace HoroCalc202x2.Dashas {
    /// <summary>
    /// Moon-based period scheme of the nine nakshatra lords whose lengths in years sum to 120.
    /// </summary>
    public class Vimshottari {

        public enum YearOpt { Year365 = 1, Year360 = 2, Custom = 0 }
        /// <summary>
        /// Sub-periods split a parent in proportion to their lord's years over this total. For
        /// example, Moon (10) inside a 20-year Venus period lasts 20 * 10 / 120 = 1 2/3 years.
        /// </summary>
        public const double FULLSPAN = 120.0;

        public class Element {
            public DateTime Start { get; set; }
            public DateTime End { get; set; }
            /// <summary>
            /// In years.
            /// </summary>
            public double Duration { get; set; }
            public PlanetEnu Lord { get; set; }
            /// <summary>
            /// The nakshatra whose lord rules the period: the Moon's for the first major period,
            /// the next ones in order after it, so Lord is always this nakshatra's lord.
            /// </summary>
            public Nakshatras Nakshatra { get; set; }
        }

        public double DaysInYear { get; set; }
        public BasicAstroFactors Basics { get; set; }

        /// <summary>
        /// As in ShatTrimsha, Custom leaves DaysInYear at 0 until it is set afterwards.
        /// </summary>
        public Vimshottari(BasicAstroFactors basics, YearOpt yearMode) {
            Basics = basics;

            if (yearMode == YearOpt.Year360) {
                DaysInYear = 360.0;
            }
            else if (yearMode == YearOpt.Year365) {
                DaysInYear = Functions.YEARSPAN;
            }
        }

        /// <summary>
        /// The nine major periods, one full cycle of 120 years. The first belongs to the lord of
        /// the Moon's nakshatra; only its balance runs after birth, so its start is back-dated by
        /// the part already run.
        /// </summary>
        public List<Element> Compute() {
            var moon = Basics.GetPlanetPos(PlanetEnu.Moon);
            var nak = BasicAstroFactors.GetNakshatra(moon);
            var lord = Basics.GetNakshatraLord(nak);
            var end = Basics.CalcBase.BirthDetails.GetBirthDate().AddDays(GetBalanceOfDasha(moon, Basics) * DaysInYear);
            var start = end.AddDays(-Basics.GetVimSotPeriods(lord) * DaysInYear);
            return CalcDasha(lord, nak, start, FULLSPAN, 0);
        }

        /// <summary>
        /// Splits a period of duration years into its nine sub-periods laid end to end from start,
        /// beginning with its own lord and following the nakshatra order from nak. Called with the
        /// full 120 years it gives the major periods themselves.
        /// </summary>
        public List<Element> CalcDasha(PlanetEnu lord, Nakshatras nak, DateTime start, double duration, int depth) {
            var elements = new List<Element>();
            for (int i = 0; i < 9; i++) {
                var n = (Nakshatras)(int)Functions.Expunger((int)nak + i, 27);
                var subLord = i == 0 ? lord : Basics.GetNakshatraLord(n);
                var dur = duration * Basics.GetVimSotPeriods(subLord) / FULLSPAN;
                var end = start.AddDays(dur * DaysInYear);
                elements.Add(new Element {
                    Duration = dur,
                    End = end,
                    Lord = subLord,
                    Nakshatra = n,
                    Start = start
                });
                start = end;
            }
            return elements;
        }

        /// <summary>
        /// Years of the first period still to run at birth: its full length times the part of the
        /// Moon's nakshatra not yet crossed. For example, the Moon at 50° in Rohini (ends at
        /// 53.333°) leaves 3.333° of 13.333°, a quarter of the Moon's 10 years.
        /// </summary>
        public static double GetBalanceOfDasha(double degree, BasicAstroFactors basics) {
            var nakshatra = BasicAstroFactors.GetNakshatra(degree);
            double val = 360.0 / 27.0;
            var degreesLeft = (((int)nakshatra) * val) - degree;
            return basics.GetVimSotPeriods(basics.GetNakshatraLord(nakshatra)) / val * degreesLeft;
        }
    }
}
