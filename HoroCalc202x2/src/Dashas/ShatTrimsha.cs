/*
 * Builds the Shat-Trimsha dasha timeline from the Moon's longitude. The nakshatra holding the Moon
 * picks one of eight chakras, and GetBalanceOfDasha turns the Moon's remaining arc in that
 * nakshatra into the years still to run. The first period is placed so that it ends that many
 * years after birth. Compute and ComputeDasha then chain fifteen more periods end to start,
 * stepping with Next, and ComputeDasha also nests three levels of eight sub-periods through
 * CalcChildren. CalcDasha and Compute(parent) split one given period on demand, and all durations
 * are kept in years and turned into dates through DaysInYear.
 */
using static HoroCalc202x2.HoroCalc;

using System;
using System.Collections.Generic;

namespace HoroCalc202x2.Dashas {
    public class ShatTrimsha {

        /// <summary>
        /// Custom has no branch in the constructor, so with it DaysInYear stays 0 until the caller
        /// sets the property; at 0 every AddDays call adds nothing and all periods collapse onto
        /// the birth moment.
        /// </summary>
        public enum YearOpt { Year365 = 1, Year360 = 2, Custom = 0 }
        /// <summary>
        /// The eight chakra periods 1 through 8 sum to 36 years, so dividing a parent's duration by
        /// this and multiplying by a chakra's period makes eight distinct sub-periods add back up
        /// to the parent.
        /// </summary>
        public const double FULLSPAN = 36.0; //360/10
        /// <summary>
        /// Indexed by the chakra's enum value, so each chakra's period in years equals its number
        /// (Moon 1 … Rahu 8); index 0 belongs to None and gives a zero-length period.
        /// </summary>
        public static readonly double[] Periods = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };

        /// <summary>
        /// The enum values double as indexes into Periods and as the step unit for Next and Prev,
        /// so renumbering them changes every duration.
        /// </summary>
        public enum ShatTrimshaChakra
        {
            Moon = 1,
            Sun = 2,
            Jupiter = 3,
            Mars = 4,
            Mercury = 5,
            Saturn =6,
            Venus = 7,
            Rahu=8,
            None=0
        }

        /// <summary>
        /// One node of the timeline. Duration is in years, and Start and End are dates derived from
        /// it through DaysInYear. Depth 0 marks a top-level period with a null Parent, and each
        /// nested level adds one.
        /// </summary>
        public class Element {
            public DateTime Start { get; set; }
            public DateTime End { get; set; }
            public double Duration { get; set; }
            public int Depth { get; set; }
            public PlanetEnu Lord { get; set; }
            public ShatTrimshaChakra Name { get; set; }
            public Element Parent { get; set; }
            public List<Element> Children { get; set; }
        }

        public YearOpt YearMode { get; set; }
        public double DaysInYear { get; set; }
        public BasicAstroFactors Basics { get; set; }

        /// <summary>
        /// Only Year360 and Year365 set DaysInYear here; Year365 takes Functions.YEARSPAN.
        /// </summary>
        public ShatTrimsha(BasicAstroFactors basics, YearOpt yearMode) {
            YearMode = yearMode;
            Basics = basics;

            if (yearMode == YearOpt.Year360) {
                DaysInYear = 360.0;
            }
            else if (yearMode == YearOpt.Year365) {
                DaysInYear = Functions.YEARSPAN;
            }
        }

        /// <summary>
        /// Returns 16 top-level periods with empty Children lists: the period running at birth plus
        /// fifteen successors.
        /// </summary>
        public List<Element> Compute() {
            var elements = new List<Element>();

            var moon = Basics.GetPlanetPos(PlanetEnu.Moon);
            var moondasha = GetShatTrimshaForDegree(moon, Basics);
            // Example: if the Moon is at 20° and GetNakshatra returns 2 there, the chakra is Rahu
            // (8 years) and the balance is 4 years, so the first period ends 4 × DaysInYear days
            // after birth.
            var daycorrection = GetBalanceOfDasha(moon, moondasha, Basics) * DaysInYear;
            double dur = Periods[(int)moondasha];
            var end = Basics.CalcBase.BirthDetails.GetBirthDate().AddDays(daycorrection);
            // Counting the full period back from its end puts Start before birth whenever part of
            // the period had already elapsed; in the Rahu example it lies 4 years before birth.
            var start = end.AddDays(-dur * DaysInYear);
            PlanetEnu dashaLord = GetShatTrimshaLord(moondasha);
            var el1st = new Element {
                Depth = 0,
                Duration = dur,
                End = end,
                Lord = dashaLord,
                Name = moondasha,
                Parent = null,
                Start = start,
                Children = new List<Element>()
            };
            elements.Add(el1st);

            for (int i = 1; i <= 15; i++) {
                moondasha = Next(moondasha);

                dur = Periods[(int)moondasha];
                // Each period starts exactly at the previous End, so the chain has no gaps or
                // overlaps.
                start = end;
                end = start.AddDays(dur * DaysInYear);
                dashaLord = GetShatTrimshaLord(moondasha);

                var el = new Element {
                    Depth = 0,
                    Duration = dur,
                    End = end,
                    Lord = dashaLord,
                    Name = moondasha,
                    Parent = null,
                    Start = start,
                    Children = new List<Element>()
                };
                elements.Add(el);
            }

            return elements;
        }

        /// <summary>
        /// Builds the same top-level chain as Compute, but each of the fifteen periods built in the
        /// loop gets its sub-period tree filled by CalcChildren before it is added.
        /// </summary>
        public List<Element> ComputeDasha() {
            var elements = new List<Element>();

            var moon = Basics.GetPlanetPos(PlanetEnu.Moon);
            var moondasha = GetShatTrimshaForDegree(moon, Basics);
            var daycorrection = GetBalanceOfDasha(moon, moondasha, Basics) * DaysInYear;
            var dur = Periods[(int)moondasha];
            var end = Basics.CalcBase.BirthDetails.GetBirthDate().AddDays(daycorrection);
            var start = end.AddDays(-dur * DaysInYear);

            PlanetEnu dashaLord = GetShatTrimshaLord(moondasha);
            var el1st = new Element {
                Depth = 0,
                Duration = dur,
                End = end,
                Lord = dashaLord,
                Name = moondasha,
                Parent = null,
                Start = start,
                Children = new List<Element>()
            };
            elements.Add(el1st);

            for (int i = 1; i <= 15; i++) {
                moondasha = Next(moondasha);

                dur = Periods[(int)moondasha];
                start = end;
                end = start.AddDays(dur * DaysInYear);
                dashaLord = GetShatTrimshaLord(moondasha);

                var el = new Element {
                    Depth = 0,
                    Duration = dur,
                    End = end,
                    Lord = dashaLord,
                    Name = moondasha,
                    Parent = null,
                    Start = start,
                    Children = new List<Element>()
                };
                CalcChildren(ref el, 1);
                elements.Add(el);
            }

            return elements;
        }

        /// <summary>
        /// Fills elem.Children with eight periods and recurses until depth 3, so a top-level period
        /// started at depth 1 carries 8 + 64 + 512 = 584 descendants, and depth-3 nodes keep empty
        /// Children. The first child starts at the parent's Start, and each later child starts
        /// where its predecessor ends.
        /// </summary>
        private void CalcChildren(ref Element elem, int depth) {
            var div = elem.Duration / FULLSPAN;
            var mainIndex = (int)elem.Name;
            var start = elem.Start;
            for (int i = 1; i <= 8; i++) {
                var el = new Element();
                // The children start from the parent's own chakra and advance by one per step;
                // whatever Expunger returns must fall within 0..8, or the Periods lookup throws.
                var antarshat = (int)(mainIndex + i - 1).Expunger(8);
                // Example: under an 8-year parent, a Mars (4) sub-period lasts 4 × 8 / 36 ≈ 0.889
                // years, which is 320 days in Year360 mode.
                var adur = Periods[antarshat] * div;
                el.Depth = depth;
                el.Start = start;
                el.End = start.AddDays(adur * DaysInYear);
                el.Duration = adur;
                el.Lord = GetShatTrimshaLord((ShatTrimshaChakra)antarshat);
                el.Name = (ShatTrimshaChakra)antarshat;
                el.Parent = elem;
                el.Children = new List<Element>();
                if (depth < 3) {
                    CalcChildren(ref el, depth + 1);
                }
                elem.Children.Add(el);
                start = start.AddDays(adur * DaysInYear);
            }
        }


        /// <summary>
        /// Splits elem into eight sub-periods at the given depth and returns them as a new list.
        /// elem.Children is not modified and each returned child has an empty list, so deeper
        /// levels need another call per child.
        /// </summary>
        public List<Element> CalcDasha(Element elem, int depth) {
            var div = elem.Duration / FULLSPAN;
            var mainIndex = (int)elem.Name;
            var start = elem.Start;
            List<Element> elems = new List<Element>();
            for (int i = 1; i <= 8; i++) {
                var el = new Element();
                var antarshat = (int)(mainIndex + i - 1).Expunger(8);
                var adur = Periods[antarshat] * div;
                el.Depth = depth;
                el.Start = start;
                el.End = start.AddDays(adur * DaysInYear);
                el.Duration = adur;
                el.Lord = GetShatTrimshaLord((ShatTrimshaChakra)antarshat);
                el.Name = (ShatTrimshaChakra)antarshat;
                el.Parent = elem;
                el.Children = new List<Element>();
                elems.Add(el);
                start = start.AddDays(adur * DaysInYear);
            }
            return elems;
        }

        public static ShatTrimshaChakra Next(ShatTrimshaChakra shat) {
            return (ShatTrimshaChakra)((int)((int)shat + 1).Expunger(8));
        }

        public static ShatTrimshaChakra Prev(ShatTrimshaChakra shat) {
            return (ShatTrimshaChakra)((int)((int)shat - 1).Expunger(8));
        }

        /// <summary>
        /// Maps the 1-based nakshatra number to its chakra. Moon, Sun and Jupiter each cover four
        /// nakshatras and the other five chakras three each, which accounts for all 27; any other
        /// number yields None, whose Periods entry is 0.
        /// </summary>
        public static ShatTrimshaChakra GetShatTrimshaForDegree(double degree, BasicAstroFactors basics) {
            var nakshatra = (int)BasicAstroFactors.GetNakshatra(degree);
            var Adhipati = 0;

            switch (nakshatra) {
                case 3:
                case 11:
                case 19:
                case 22:
                    Adhipati = (int)ShatTrimshaChakra.Moon;
                    break;
                case 4:
                case 12:
                case 20:
                case 23:
                    Adhipati = (int)ShatTrimshaChakra.Sun;
                    break;
                case 5:
                case 13:
                case 21:
                case 24:
                    Adhipati = (int)ShatTrimshaChakra.Jupiter;
                    break;
                case 6:
                case 14:
                case 25:
                    Adhipati = (int)ShatTrimshaChakra.Mars;
                    break;
                case 7:
                case 15:
                case 26:
                    Adhipati = (int)ShatTrimshaChakra.Mercury;
                    break;
                case 8:
                case 16:
                case 27:
                    Adhipati = (int)ShatTrimshaChakra.Saturn;
                    break;
                case 1:
                case 9:
                case 17:
                    Adhipati = (int)ShatTrimshaChakra.Venus;
                    break;
                case 2:
                case 10:
                case 18:
                    Adhipati = (int)ShatTrimshaChakra.Rahu;
                    break;
                default:
                    Adhipati = 0;
                    break;
            }
            return (ShatTrimshaChakra)Adhipati;
        }

        /// <summary>
        /// Maps each chakra one-to-one to the planet of the same name; None and any out-of-range
        /// value give PlanetEnu.None.
        /// </summary>
        public static PlanetEnu GetShatTrimshaLord(ShatTrimshaChakra shat) {
            switch (shat) {
                case ShatTrimshaChakra.Moon:
                    return PlanetEnu.Moon;
                case ShatTrimshaChakra.Sun:
                    return PlanetEnu.Sun;
                case ShatTrimshaChakra.Jupiter:
                    return PlanetEnu.Jupiter;
                case ShatTrimshaChakra.Mars:
                    return PlanetEnu.Mars;
                case ShatTrimshaChakra.Mercury:
                    return PlanetEnu.Mercury;
                case ShatTrimshaChakra.Saturn:
                    return PlanetEnu.Saturn;
                case ShatTrimshaChakra.Venus:
                    return PlanetEnu.Venus;
                case ShatTrimshaChakra.Rahu:
                    return PlanetEnu.Rahu;
                case ShatTrimshaChakra.None:
                default:
                    return PlanetEnu.None;
            }
        }

        /// <summary>
        /// Treats the nakshatra number as 1-based, so that nakshatra ends at number × 13.333°. The
        /// Moon's remaining arc, as a fraction of the 13.333° span, scales the chakra's full
        /// period. Continuing the example: nakshatra 2 ends at 26.667°, 6.667° remain, and 8 /
        /// 13.333 × 6.667 = 4 years.
        /// </summary>
        public static double GetBalanceOfDasha(double degree, ShatTrimshaChakra dasha, BasicAstroFactors basics) {
            var nakshatra = BasicAstroFactors.GetNakshatra(degree);
            double val = 360.0 / 27.0;
            var degreesLeft = (((int)nakshatra) * val) - degree;
            return (Periods[(int)dasha] / val) * degreesLeft;
        }

        /// <summary>
        /// Splits a parent into eight sub-periods beginning with its own chakra. Durations are in
        /// years, as in the parent. The Children lists stay null.
        /// </summary>
        public List<ShatTrimsha.Element> Compute(ShatTrimsha.Element parent) {
            var elements = new List<ShatTrimsha.Element>();

            var parentDasha = parent.Name;
            var start = parent.Start;
            // The first sub-period reuses the parent's Lord, while the following seven derive
            // theirs from their own chakra.
            var dasha = parent.Lord;
            // Depth follows the parent, so this split works at any level, unlike the fixed depth
            // limit of 3 in CalcChildren.
            var depth = parent.Depth + 1;

            // Uses the same formula as CalcChildren: the parent's years divided by 36, times the
            // chakra's period.
            var dur = parent.Duration / FULLSPAN * Periods[(int)parentDasha];
            var end = start.AddDays(dur * DaysInYear);
            var el1st = new ShatTrimsha.Element {
                Depth = depth,
                Duration = dur,
                End = end,
                Lord = dasha,
                Name = parentDasha,
                Parent = parent,
                Start = start
            };
            elements.Add(el1st);

            // Seven more Next steps give eight sub-periods in total, chained end to start from the
            // parent's Start.
            for (int i = 1; i <= 7; i++) {
                parentDasha = Next(parentDasha);

                start = end;
                dasha = GetShatTrimshaLord(parentDasha);

                dur = parent.Duration / FULLSPAN * Periods[(int)parentDasha];
                end = start.AddDays(dur * DaysInYear);

                var el = new Element {
                    Depth = depth,
                    Duration = dur,
                    End = end,
                    Lord = dasha,
                    Name = parentDasha,
                    Parent = parent,
                    Start = start
                };
                elements.Add(el);
            }

            return elements;
        }

    }
}
