using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2.Dashas
{
    /// <summary>
    /// Yogini periods: eight yoginis, Mangala (Moon, 1 year) to Sankata (Rahu, 8 years), 36 years
    /// in all.
    /// </summary>
    public class Yogini
    {
        public enum YoginiChakra
        {
            Mangala = 1,
            Pingala = 2,
            Dhanya = 3,
            Bhramari = 4,
            Bhadrika = 5,
            Ulka = 6,
            Siddha = 7,
            Sankata = 8
        }

        /// <summary>
        /// Years of each yogini, indexed by its number; index 0 is unused.
        /// </summary>
        public static readonly double[] Periods = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };

        public static PlanetEnu GetYoginiLord(YoginiChakra yogini)
        {
            switch (yogini)
            {
                case YoginiChakra.Mangala: return PlanetEnu.Moon;
                case YoginiChakra.Pingala: return PlanetEnu.Sun;
                case YoginiChakra.Dhanya: return PlanetEnu.Jupiter;
                case YoginiChakra.Bhramari: return PlanetEnu.Mars;
                case YoginiChakra.Bhadrika: return PlanetEnu.Mercury;
                case YoginiChakra.Ulka: return PlanetEnu.Saturn;
                case YoginiChakra.Siddha: return PlanetEnu.Venus;
                case YoginiChakra.Sankata: return PlanetEnu.Rahu;
            }
            return PlanetEnu.None;
        }

        public enum YearOpt { Year365 = 1, Year360 = 2, Custom = 0 }
        /// <summary>
        /// Sub-periods split a parent in proportion to their yogini's years over this total.
        /// </summary>
        public const double FULLSPAN = 36.0;

        public class Element
        {
            public DateTime Start { get; set; }
            public DateTime End { get; set; }
            /// <summary>In years.</summary>
            public double Duration { get; set; }
            public PlanetEnu Lord { get; set; }
            public YoginiChakra Name { get; set; }
        }

        public double DaysInYear { get; set; }
        public BasicAstroFactors Basics { get; set; }

        /// <summary>
        /// As in ShatTrimsha, Custom leaves DaysInYear at 0 until it is set afterwards.
        /// </summary>
        public Yogini(BasicAstroFactors basics, YearOpt yearMode)
        {
            Basics = basics;

            if (yearMode == YearOpt.Year360)
            {
                DaysInYear = 360.0;
            }
            else if (yearMode == YearOpt.Year365)
            {
                DaysInYear = Functions.YEARSPAN;
            }
        }

        /// <summary>
        /// Three cycles of eight major periods, 108 years. The first yogini is the Moon's nakshatra
        /// number plus 3, expunged by 8 (Ardra, 6, gives Mangala); only its balance runs after
        /// birth, so its start is back-dated by the part already run.
        /// </summary>
        public List<Element> Compute()
        {
            var moon = Basics.GetPlanetPos(PlanetEnu.Moon);
            var nak = BasicAstroFactors.GetNakshatra(moon);
            var yogini = (int)Functions.Expunger((int)nak + 3, 8);
            double span = 360.0 / 27.0;
            var balance = Periods[yogini] / span * ((int)nak * span - moon);
            var end = Basics.CalcBase.BirthDetails.GetBirthDate().AddDays(balance * DaysInYear);
            var elements = new List<Element>();
            var start = end.AddDays(-Periods[yogini] * DaysInYear);
            for (int i = 0; i < 24; i++)
            {
                var n = (int)Functions.Expunger(yogini + i, 8);
                end = start.AddDays(Periods[n] * DaysInYear);
                elements.Add(new Element { Duration = Periods[n], Start = start, End = end,
                    Lord = GetYoginiLord((YoginiChakra)n), Name = (YoginiChakra)n });
                start = end;
            }
            return elements;
        }

        /// <summary>
        /// The eight sub-periods of parent laid end to end from its start, beginning with its own
        /// yogini.
        /// </summary>
        public List<Element> CalcDasha(Element parent, int depth)
        {
            var elements = new List<Element>();
            var start = parent.Start;
            for (int i = 0; i < 8; i++)
            {
                var n = (int)Functions.Expunger((int)parent.Name + i, 8);
                var dur = parent.Duration * Periods[n] / FULLSPAN;
                var end = start.AddDays(dur * DaysInYear);
                elements.Add(new Element { Duration = dur, Start = start, End = end,
                    Lord = GetYoginiLord((YoginiChakra)n), Name = (YoginiChakra)n });
                start = end;
            }
            return elements;
        }
    }
}
