/*
 * Finds which planet rules the sub and sub-sub division around a sidereal longitude, turns sub and
 * sub-sub serial numbers back into longitudes, and derives the Pars Fortuna point. The nested
 * PlanetData table holds each planet's dasha years in a fixed Ketu-to-Mercury cycle. Sub spans are
 * those years divided by nine, in degrees, so the nine spans fill one 13°20' nakshatra, and
 * sub-sub spans split a sub span in the same proportions. GetSubLord and GetSubSubLord get the
 * nakshatra and its lord from BasicAstroFactors and walk the cycle starting at that lord. Sub-sub
 * longitudes come from an embedded XML table that is loaded once and kept in a static field.
 */
using static HoroCalc202x2.HoroCalc;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace HoroCalc202x2
{
    public class Krishnamurthy
    {
        /// <summary>
        /// Cache for ParsFortuna; zero means not yet computed, so a real result of exactly zero is
        /// computed again on every read.
        /// </summary>
        private double _ParsFortuna = 0;

        /// <summary>
        /// Parsed sub-sub table shared by all instances, filled on first use by GetKPSubSubXML.
        /// </summary>
        static XElement _kpSubSubXML = null;

        /// <summary>
        /// Dasha years per planet. The nine values add up to 120, which the span formulas below
        /// rely on so that nine sub spans fill exactly one nakshatra.
        /// </summary>
        private struct PlanetData
        {
            public const int Ketu = 7;
            public const int Venus = 20;
            public const int Sun = 6;
            public const int Moon = 10;
            public const int Mars = 7;
            public const int Rahu = 18;
            public const int Jupiter = 16;
            public const int Saturn = 19;
            public const int Mercury = 17;


            /// <summary>
            /// Serials 1 to 9 follow the same order as GetNextPlanet. Any other number, including
            /// 0, gives Ascendant, whose dasha years and spans are zero.
            /// </summary>
            public static PlanetEnu GetPlanetFromSerNum(int serNum)
            {
                switch (serNum)
                {
                    case 1: return PlanetEnu.Ketu;
                    case 2: return PlanetEnu.Venus;
                    case 3: return PlanetEnu.Sun;
                    case 4: return PlanetEnu.Moon;
                    case 5: return PlanetEnu.Mars;
                    case 6: return PlanetEnu.Rahu;
                    case 7: return PlanetEnu.Jupiter;
                    case 8: return PlanetEnu.Saturn;
                    case 9: return PlanetEnu.Mercury;
                    default: return PlanetEnu.Ascendant;
                }
            }

            public static int GetPlanetDashaYears(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Ketu: return PlanetData.Ketu;
                    case PlanetEnu.Venus: return PlanetData.Venus;
                    case PlanetEnu.Sun: return PlanetData.Sun;
                    case PlanetEnu.Moon: return PlanetData.Moon;
                    case PlanetEnu.Mars: return PlanetData.Mars;
                    case PlanetEnu.Rahu: return PlanetData.Rahu;
                    case PlanetEnu.Jupiter: return PlanetData.Jupiter;
                    case PlanetEnu.Saturn: return PlanetData.Saturn;
                    case PlanetEnu.Mercury: return PlanetData.Mercury;
                    default: return 0;
                }
            }

            /// <summary>
            /// Mercury wraps round to Ketu, closing the nine-planet cycle; a planet outside the
            /// cycle gives Ascendant.
            /// </summary>
            public static PlanetEnu GetNextPlanet(PlanetEnu planet)
            {
                switch (planet)
                {
                    case PlanetEnu.Ketu: return PlanetEnu.Venus;
                    case PlanetEnu.Venus: return PlanetEnu.Sun;
                    case PlanetEnu.Sun: return PlanetEnu.Moon;
                    case PlanetEnu.Moon: return PlanetEnu.Mars;
                    case PlanetEnu.Mars: return PlanetEnu.Rahu;
                    case PlanetEnu.Rahu: return PlanetEnu.Jupiter;
                    case PlanetEnu.Jupiter: return PlanetEnu.Saturn;
                    case PlanetEnu.Saturn: return PlanetEnu.Mercury;
                    case PlanetEnu.Mercury: return PlanetEnu.Ketu;
                    default: return PlanetEnu.Ascendant;
                }
            }

            public static PlanetEnu GetPrevPlanet(PlanetEnu planet)
            {
                switch (planet)
                {
                    case PlanetEnu.Ketu: return PlanetEnu.Mercury;
                    case PlanetEnu.Venus: return PlanetEnu.Ketu;
                    case PlanetEnu.Sun: return PlanetEnu.Venus;
                    case PlanetEnu.Moon: return PlanetEnu.Sun;
                    case PlanetEnu.Mars: return PlanetEnu.Moon;
                    case PlanetEnu.Rahu: return PlanetEnu.Mars;
                    case PlanetEnu.Jupiter: return PlanetEnu.Rahu;
                    case PlanetEnu.Saturn: return PlanetEnu.Jupiter;
                    case PlanetEnu.Mercury: return PlanetEnu.Saturn;
                    default: return PlanetEnu.Ascendant;
                }
            }

            public static double GetPlanetSubArea(PlanetEnu pl)
            {
                // (20/3) × (5/3) = 100/9, so the span is years/9 degrees: Venus 20/9 ≈ 2.2222°,
                // Ketu 7/9 ≈ 0.7778°, and all nine sum to 120/9 ≈ 13.3333°.
                double premAllNakshatra = (20d / 3) * (double)PlanetData.GetPlanetDashaYears(pl) / 100;
                return (5d / 3) * premAllNakshatra;
            }

            public static double GetPlanetSubSubArea(PlanetEnu pl, double subArea)
            {
                // Splits a sub span in dasha proportion; for the Venus sub of 2.2222° the Sun part
                // is 6/120 × 2.2222 ≈ 0.1111°.
                return (double)PlanetData.GetPlanetDashaYears(pl) / 120 * subArea;
            }
        }




        /// <summary>
        /// Fortuna Formula, unadjusted
        /// Calculated by adding the Moon's position, subtracting the Sun's position, and then adding the ayanamsha.
        /// </summary>
        public double ParsFortuna
        {
            get
            {
                // The sum is passed through Expunger360 before it is cached.
                if (_ParsFortuna == 0d)
                    _ParsFortuna = (Basics.GetPlanetPos(PlanetEnu.Moon) - Basics.GetPlanetPos(PlanetEnu.Sun) + Basics.GetPlanetPos(PlanetEnu.Ayanamsh)).Expunger360();
                return _ParsFortuna;
            }
        }

        public BasicAstroFactors Basics { get; set; }


        public Krishnamurthy(BasicAstroFactors basics)
        {
            this.Basics = basics;
        }


        /// <summary>
        /// Walks the cycle from the nakshatra lord, adding each planet's sub span to a running end
        /// until that end reaches the offset inside the nakshatra. With Ketu as lord and an offset
        /// of 1.0°, Ketu ends at 0.7778° and Venus at 3.0°, so Venus is returned. An offset lying
        /// exactly on a boundary belongs to the sub that ends there.
        /// </summary>
        public PlanetEnu GetSubLord(double longi)
        {
            Nakshatras nakshatra = BasicAstroFactors.GetNakshatra(longi);
            PlanetEnu lord = Basics.GetNakshatraLord(nakshatra);
            double nakshatraSpan = 13.333333333333333333333333333333;
            double longiInNakshatra = longi.ExpungeCustom(nakshatraSpan);
            double subEnd = 0d;
            double subSpan = 0;
            PlanetEnu planetIter = lord;
            for (int i = 1; i <= 9; i++)
            {
                subSpan = PlanetData.GetPlanetSubArea(planetIter);
                subEnd += subSpan;
                if (subEnd >= longiInNakshatra)
                    break;
                planetIter = PlanetData.GetNextPlanet(planetIter);
            }
            return planetIter;
        }


        /// <summary>
        /// Finds the sub as GetSubLord does, then walks sub-sub spans from that sub's start,
        /// beginning with the sub lord itself. With Ketu as lord and an offset of 1.2°, the Venus
        /// sub starts at 0.7778°; its Venus part ends at 1.1481° and its Sun part at 1.2593°, so
        /// Sun is returned. If no sub end reaches the offset, the nakshatra lord is returned.
        /// </summary>
        public PlanetEnu GetSubSubLord(double longi)
        {
            Nakshatras nakshatra = BasicAstroFactors.GetNakshatra(longi);
            PlanetEnu lord = Basics.GetNakshatraLord(nakshatra);
            double nakshatraSpan = 13.333333333333333333333333333333;
            double longiInNakshatra = longi.ExpungeCustom(nakshatraSpan);

            double longiRatesBeforeSubSub = 0d;
            double longiRatesAfterSubSub = 0d;
            double subSpan = 0;
            PlanetEnu planetIterSub = lord;
            PlanetEnu planetIterSubSub = lord;
            for (int i = 1; i <= 9; i++)
            {
                subSpan = PlanetData.GetPlanetSubArea(planetIterSub);
                longiRatesBeforeSubSub += subSpan;

                if (longiRatesBeforeSubSub >= longiInNakshatra)
                {
                    // Rewinds to the start of the found sub, so the inner walk covers only that
                    // sub.
                    longiRatesAfterSubSub = longiRatesBeforeSubSub - subSpan;
                    planetIterSubSub = planetIterSub;

                    for (int j = 1; j <= 9; j++)
                    {
                        longiRatesAfterSubSub += PlanetData.GetPlanetSubSubArea(planetIterSubSub, subSpan);
                        if (longiRatesAfterSubSub >= longiInNakshatra)
                            break;
                        planetIterSubSub = PlanetData.GetNextPlanet(planetIterSubSub);
                    }
                    break;
                }
                planetIterSub = PlanetData.GetNextPlanet(planetIterSub);
            }
            return planetIterSubSub;
        }

        /// <summary>
        /// Converts a sub serial number into the longitude, in degrees, where that sub starts. Five
        /// numbers map straight to sign boundaries, and higher numbers are lowered by one to six
        /// before nine subs are counted per nakshatra. For sub 30 the number drops to 29, and the
        /// loop takes off three nakshatras (repeat 3, 40°) and leaves 2. The result is then 40 plus
        /// the span of the first planet walked.
        /// </summary>
        public static double GetLongiFromSub(int sub)
        {
            int repeat = 0;
            int startNak = 0;


            // These numbers return a sign boundary directly: 30, 90, 150, 210 or 300 degrees.
            if (sub == 23) return 30d;
            if (sub == 63) return 90d;
            if (sub == 106) return 150d;
            if (sub == 146) return 210d;
            if (sub == 229) return 300d;

            if (sub > 228) sub -= 6;
            else if (sub >= 188) sub -= 5;
            else if (sub > 145) sub -= 4;
            else if (sub >= 105) sub -= 3;
            else if (sub >= 62) sub -= 2;
            else if (sub >= 22) sub -= 1;

            // Each pass removes one nakshatra of nine subs. A remainder of exactly 9 stays, so the
            // last sub of a nakshatra counts as 9 rather than 0.
            while (sub > 9)
            {
                sub -= 9;
                repeat++;
            }

            double longiFromXRepeats = repeat * 13.333333333333333333333333333333d;
            if (sub > 0)
                startNak = (int)((double)(repeat + 1)).ExpungeCustom(9);

            double longiInStep = 0;
            double lastPlanetSubAry = 0;

            for (int i = 1; i <= sub; i++)
            {
                lastPlanetSubAry = PlanetData.GetPlanetSubArea(PlanetData.GetPlanetFromSerNum((int)((double)(startNak + i - 1)).ExpungeCustom(9)));
                longiInStep += lastPlanetSubAry;
            }

            // Subtracting the last span gives the start of the sub rather than its end. A zero
            // result, as for sub 1 or below, is returned as 1.
            double retVal = longiFromXRepeats + longiInStep - lastPlanetSubAry;
            if (retVal == 0) retVal = 1;

            return retVal;
        }

        public static double GetLongiFromSubSub(int subsub)
        {
            return Convert.ToDouble(GetKPSubSubXML().Elements("rec").ElementAt(subsub - 1).Element("to").Value) / 60d / 60d;
        }

        /// <summary>
        /// Loads the embedded resource on the first call and returns the cached element on later
        /// calls.
        /// </summary>
        private static XElement GetKPSubSubXML()
        {
            if (_kpSubSubXML == null)
            {
                _kpSubSubXML = XElement.Load(new StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("HoroCalc202x.kpsubsub.xml")));
            }
            return _kpSubSubXML;
        }
    }
}
