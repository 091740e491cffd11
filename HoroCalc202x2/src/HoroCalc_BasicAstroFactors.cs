using System;
using System.Collections.Generic;
using System.Linq;
using HoroCalc202x2.Calculator;
using static System.Math;

namespace HoroCalc202x2
{
    public partial class HoroCalc
    {
        public partial class BasicAstroFactors
        {
            public Gender GetPlanetGender(PlanetEnu pl)
            {
                // Any unlisted planet, such as Rahu, Ketu or Ascendant, gets the enum's default
                // value.
                return pl switch
                {
                    PlanetEnu.Sun => Gender.Male,
                    PlanetEnu.Venus or PlanetEnu.Moon => Gender.Female,
                    PlanetEnu.Mercury or PlanetEnu.Saturn => Gender.Neutral,
                    PlanetEnu.Mars or PlanetEnu.Jupiter => Gender.Male,
                    _ => default
                };
            }

            public double GetPlanetKrishamsha(PlanetEnu pl)
            {
                var degree = GetPlanetPos(pl);
                while (degree >= 30) degree -= 30;
                return degree;
            }

            public HouseTypes GetHouseType(House house)
            {
                switch (house)
                {
                    // Angles are houses 1, 4, 7 and 10, and each later group steps one house on
                    // from them.
                    case House.First or House.Fourth or House.Seventh or House.Tenth:
                        return HouseTypes.Angle;
                    case House.Second or House.Fifth or House.Eighth or House.Eleventh:
                        return HouseTypes.Succedent;
                    case House.Third or House.Sixth or House.Ninth or House.Twelfth:
                        return HouseTypes.Cadent;
                    default:
                        return default;
                }
            }

            public List<Sign> GetPlanetOwnSigns(PlanetEnu pl)
            {
                // Planets outside the list get an empty list, not null.
                return pl switch
                {
                    PlanetEnu.Sun => new List<Sign>() { Sign.Leo },
                    PlanetEnu.Mercury => new List<Sign>() { Sign.Gemini, Sign.Virgo },
                    PlanetEnu.Venus => new List<Sign>() { Sign.Taurus, Sign.Libra },
                    PlanetEnu.Mars => new List<Sign>() { Sign.Aries, Sign.Scorpio },
                    PlanetEnu.Jupiter => new List<Sign>() { Sign.Sagittarius, Sign.Pisces },
                    PlanetEnu.Moon => new List<Sign>() { Sign.Cancer },
                    PlanetEnu.Saturn => new List<Sign>() { Sign.Capricorn, Sign.Aquarius },
                    PlanetEnu.Rahu => new List<Sign>() { Sign.Aquarius },
                    PlanetEnu.Ketu => new List<Sign>() { Sign.Scorpio },
                    _ => new List<Sign>(),
                };
            }

            /// <summary>
            /// These are absolute sidereal longitudes, e.g. 298 is 28 degrees into the tenth sign.
            /// Rahu, Ketu and any other planet get 0.
            /// </summary>
            public double GetPlanetExaltationDegree(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Sun: return 10;
                    case PlanetEnu.Jupiter: return 95;
                    case PlanetEnu.Moon: return 33;
                    case PlanetEnu.Saturn: return 200;
                    case PlanetEnu.Mars: return 298;
                    case PlanetEnu.Mercury: return 165;
                    case PlanetEnu.Venus: return 357;
                    default: return 0;
                }
            }

            /// <summary>
            /// Each value is exactly 180 degrees from the matching exaltation degree, taken modulo
            /// 360, e.g. 10 and 190.
            /// </summary>
            public double GetPlanetDebilitationDegree(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Sun: return 190;
                    case PlanetEnu.Moon: return 213;
                    case PlanetEnu.Mars: return 118;
                    case PlanetEnu.Mercury: return 345;
                    case PlanetEnu.Jupiter: return 275;
                    case PlanetEnu.Venus: return 177;
                    case PlanetEnu.Saturn: return 20;
                    default: return 0;
                }
            }

            public DeclinationClass GetPlanetDeclinationClass(PlanetEnu pl)
            {
                // The ayanamsha is added back to turn the stored position into a tropical
                // longitude before it is classed; results above 0 and below 180 count as North.
                var pos = Functions.Expunger360<double>(GetPlanetPos(PlanetEnu.Ayanamsh) + GetPlanetPos(pl));
                if (pos > 0 && pos < 180)
                {
                    return DeclinationClass.North;
                }
                else if (pos == 0 || pos == 180)
                {
                    return DeclinationClass.Equator;
                }
                else
                {
                    return DeclinationClass.South;
                }
            }

            public double GetPlanetDeclination(PlanetEnu pl)
            {
                var pos = Functions.Expunger360<double>(CalcBase.GetPlanetPos(PlanetEnu.Ayanamsh) + CalcBase.GetPlanetPos(pl));
                // Truncating to int makes the whole degree 90.x and 270.x return the full 23.45
                // before the range tests below run.
                if ((int)pos == 90 || (int)pos == 270)
                {
                    return 23.45;
                }
                else if (pos > 0 && pos <= 90)
                {
                    // This is a linear ramp, not a sine: 0 degrees gives 0 and 45 gives 11.725.
                    // Every branch returns a non-negative magnitude, so southern positions are not
                    // given a minus sign.
                    return 23.45 * (pos / 90);
                }
                else if (pos > 90 && pos <= 180)
                {
                    return 23.45 - ((pos - 90) / 90 * 23.45);
                }
                else if (pos > 180 && pos <= 270)
                {
                    return ((pos - 180) / 90) * 23.45;
                }
                else if (pos > 270 && pos <= 360)
                {
                    return 23.45 - (((pos - 270) / 90) * 23.45);
                }
                // Reached only for a position of 0 or one outside every range above.
                return 0;
            }

            public PlanetEnu GetWeekdayLord(DayOfWeek day)
            {
                // Unknown day values fall back to Ascendant, which is never a weekday lord.
                return day switch
                {
                    DayOfWeek.Sunday => PlanetEnu.Sun,
                    DayOfWeek.Monday => PlanetEnu.Moon,
                    DayOfWeek.Tuesday => PlanetEnu.Mars,
                    DayOfWeek.Wednesday => PlanetEnu.Mercury,
                    DayOfWeek.Thursday => PlanetEnu.Jupiter,
                    DayOfWeek.Friday => PlanetEnu.Venus,
                    DayOfWeek.Saturday => PlanetEnu.Saturn,
                    _ => PlanetEnu.Ascendant,
                };
            }

            /// <summary>
            /// Calculates day duration from sunrise to sunset
            /// </summary>
            public double GetDayDuration()
            {
                // Hour plus minute/100 builds an H.MM value, e.g. 18:45 gives 18.45, which
                // DegToDec turns into decimal hours before subtracting. The result is only
                // positive when sunset falls later on the same clock day than sunrise.
                return (Functions.DegToDec(SunsetTime.Hour + (SunsetTime.Minute / 100.0)) - Functions.DegToDec(SunriseTime.Hour + (SunriseTime.Minute / 100.0)));
            }

            /// <summary>
            /// Calculates night duration from sunset and sunrise
            /// </summary>
            public double GetNightDuration()
            {
                // The branch depends on whether the birth time is before noon, not on the sunrise
                // or sunset values themselves.
                if (CalcBase.BirthDetails.GetBirthDate().Hour < 12)
                {
                    return Abs(Functions.DegToDec(SunriseTime.Hour + (SunriseTime.Minute / 100.0)) + 24 - Functions.DegToDec(SunsetTime.Hour + (SunsetTime.Minute / 100.0)));
                }
                else
                {
                    return Abs(Functions.DegToDec(SunriseTime.Hour + (SunriseTime.Minute / 100.0)) + 24 - Functions.DegToDec(SunsetTime.Hour + (SunsetTime.Minute / 100.0)));
                }
            }

            public double GetPlanetPos(PlanetEnu pl)
            {
                return CalcBase.GetPlanetPos(pl);
            }

            public double GetPlanetSpeed(PlanetEnu pl)
            {
                // The speed is read as the position stored 13 enum slots after the planet minus
                // its own position, so the enum layout must keep each planet's companion value
                // exactly 13 slots later.
                var spd = CalcBase.GetPlanetPos((PlanetEnu)((int)pl + 13)) - CalcBase.GetPlanetPos(pl);
                // The Ascendant has no such companion slot, so its speed is measured by
                // recalculating the chart one hour later and taking the difference in degrees per
                // hour, wrapped so that a crossing of 0/360 still counts forward.
                if (pl == PlanetEnu.Ascendant)
                {
                    // A separate Calculation instance is built so that the whole chart is
                    // recalculated for the shifted time; the hour is added to the BirthDetails
                    // reached through that new instance.
                    var c = new Calculation(CalcBase.BirthDetails, CalcBase.RahuKetuMode, CalcBase.AyanType);
                    c.BirthDetails.SetBirthDate(c.BirthDetails.GetBirthDate().AddHours(1));
                    c.Calculate();
                    spd = Functions.Expunger360(c.GetPlanetPos(PlanetEnu.Ascendant) - CalcBase.GetPlanetPos(PlanetEnu.Ascendant));
                }

                return spd;
            }

            public static Nakshatras GetNakshatra(double longi)
            {
                // Each mansion spans 360/27 = 13.333... degrees and the result is 1-based, e.g.
                // 100.0 / 13.333 = 7.5, which truncates to 7 and gives enum value 8. Longitude is
                // assumed to lie in [0, 360); a value of exactly 360 gives 28.
                return (Nakshatras)((int)(longi / 13.333333333333334) + 1);
            }

            public Nakshatras GetNakshatra(double longi, bool includeAbhijit)
            {
                // Without Abhijit this repeats the static overload's formula, so the two must use
                // the same divisor.
                if (!includeAbhijit)
                    return (Nakshatras)((int)(longi / 13.333333333333334) + 1);
                else
                {
                    // Abhijit is 276°40'00" to 280°53'20"
                    if (longi >= 276.666666667 && longi <= 280.8888888889)
                        return Nakshatras.Abhijit;
                    else
                        return GetNakshatra(longi);
                }
            }

            public Sign GetSign(double longi)
            {
                return (Sign)((int)(longi / 30.0) + 1);
            }

            public KarakaSapta GetPlanetKarakaSapta(PlanetEnu pl)
            {
                // The rank is 1 plus the number of other planets from Sun to Saturn that sit at a
                // higher degree within their sign, so the most advanced planet gets 1. Ties do not
                // raise the rank, so two planets can share one.
                var kr = GetPlanetKrishamsha(pl);
                int sapta = 1;
                // This iterates over the enum range Sun..Saturn, so it depends on the enum order
                // placing exactly the intended planets between those two values.
                for (PlanetEnu plTmp = PlanetEnu.Sun; plTmp <= PlanetEnu.Saturn; plTmp = (PlanetEnu)((int)plTmp + 1))
                {
                    if (pl != plTmp && kr < GetPlanetKrishamsha(plTmp)) sapta++;
                }
                // With seven planets compared, at most 6 others can be ahead, so the rank stays
                // within 1 to 7 whenever pl is one of them.
                if (sapta <= 7)
                    return (KarakaSapta)sapta;
                else
                    return KarakaSapta.None;
            }

            public KarakaAshta GetPlanetKarakaAshta(PlanetEnu pl)
            {
                var kr = GetPlanetKrishamsha(pl);
                int ashta = 1;
                for (PlanetEnu plTmp = PlanetEnu.Sun; plTmp <= PlanetEnu.Saturn; plTmp = (PlanetEnu)((int)plTmp + 1))
                {
                    if (pl != plTmp && kr < GetPlanetKrishamsha(plTmp)) ashta++;
                }
                // The loop covers the same Sun..Saturn range as the seven-karaka version, so the
                // value 8 is only reached if that range holds more than seven planets.
                if (ashta <= 8)
                    return (KarakaAshta)ashta;
                else
                    return KarakaAshta.None;
            }

            public List<PlanetEnu> GetPlanetsAspectedParashari(PlanetEnu pl)
            {
                // Sign numbers are 1-based and Expunger12 wraps sums back onto the 12 signs. Each
                // offset below is the count minus one, so +6 is the 7th sign, and for Mars +5 and
                // +9 are the 6th and 10th.
                var plSignInt = (int)GetPlanetSign(pl);
                var foundSignInt = 0;
                var retList = new List<PlanetEnu>();
                for (PlanetEnu plTmp = PlanetEnu.Sun; plTmp <= PlanetEnu.Moon; plTmp = (PlanetEnu)((int)plTmp + 1))
                {
                    foundSignInt = (int)GetPlanetSign(plTmp);
                    if (plTmp != pl)
                    {
                        // The switch is on the other planet (plTmp), so a planet is listed when
                        // its own special aspect falls on pl's sign.
                        switch (plTmp)
                        {
                            case PlanetEnu.Mars:
                                {
                                    if (foundSignInt == Functions.Expunger12<int>(plSignInt + 6) ||
                                    foundSignInt == Functions.Expunger12<int>(plSignInt + 5) ||
                                    foundSignInt == Functions.Expunger12<int>(plSignInt + 9))
                                        retList.Add(plTmp);
                                    break;
                                }
                            case PlanetEnu.Jupiter:
                                {
                                    if (foundSignInt == Functions.Expunger12<int>(plSignInt + 6) ||
                                    foundSignInt == Functions.Expunger12<int>(plSignInt + 4) ||
                                    foundSignInt == Functions.Expunger12<int>(plSignInt + 8))
                                        retList.Add(plTmp);
                                    break;
                                }

                            case PlanetEnu.Saturn:
                                {
                                    if (foundSignInt == Functions.Expunger12<int>(plSignInt + 6) ||
                                    foundSignInt == Functions.Expunger12<int>(plSignInt + 10) ||
                                    foundSignInt == Functions.Expunger12<int>(plSignInt + 3))
                                        retList.Add(plTmp);
                                    break;
                                }

                            default:
                                {
                                    if (foundSignInt == Functions.Expunger12<int>(plSignInt + 6))
                                        retList.Add(plTmp);
                                    break;
                                }
                        }
                    }
                }
                return retList;
            }

            public AspectDegree GetPlanetAspectDegree(PlanetEnu pl1, PlanetEnu pl2)
            {
                // The absolute difference lies in [0, 360), so each aspect is also tested at 360
                // minus its angle. Tests run in order and the first match wins, and with a 3.33
                // orb no two windows overlap.
                var deg = Abs(GetPlanetPos(pl1) - GetPlanetPos(pl2));
                // 3.33 degrees is slightly less than 3°20', which equals 3.333... degrees.
                const double orb = 3.33; // Orb is 3°20'

                // Conjunction
                if (deg <= 0 + orb && deg >= 0 || deg <= 360 && deg >= 360 - orb)
                    return AspectDegree.Conjunction;
                // Opposition
                if (deg <= 180 + orb && deg >= 180 - orb)
                    return AspectDegree.Opposition;
                // Square
                if (deg <= 90 + orb && deg >= 90 - orb || deg <= 270 + orb && deg >= 270 - orb)
                    return AspectDegree.Square;
                // Trine 
                if (deg <= 120 + orb && deg >= 120 - orb || deg <= 240 + orb && deg >= 240 - orb)
                    return AspectDegree.Trine;
                // Sextile
                if (deg <= 60 + orb && deg >= 60 - orb || deg <= 300 + orb && deg >= 300 - orb)
                    return AspectDegree.Sextile;
                // Sesquiquadrate
                if (deg <= 135 + orb && deg >= 135 - orb || deg <= 225 + orb && deg >= 225 - orb)
                    return AspectDegree.Sesquiquadrate;
                // SemiSquare
                if (deg <= 45 + orb && deg >= 45 - orb || deg <= 315 + orb && deg >= 315 - orb)
                    return AspectDegree.SemiSquare;
                // Quincunx
                if (deg <= 150 + orb && deg >= 150 - orb || deg <= 210 + orb && deg >= 210 - orb)
                    return AspectDegree.Quincunx;
                // Semi-Sextile
                if (deg <= 30 + orb && deg >= 30 - orb || deg <= 330 + orb && deg >= 330 - orb)
                    return AspectDegree.SemiSextile;
                // Quintile
                if (deg <= 72 + orb && deg >= 72 - orb || deg <= 288 + orb && deg >= 288 - orb)
                    return AspectDegree.Quintile;
                // Bi-Quintile
                if (deg <= (72 + 72) + orb && deg >= (72 + 72) - orb || deg <= (288 - 72) + orb && deg >= (288 - 72) - orb)
                    return AspectDegree.BiQuintile;

                return AspectDegree.None;
            }

            public string GetStringForAspectDegree(AspectDegree val)
            {
                switch (val)
                {
                    case AspectDegree.Conjunction: return "CNJ";
                    case AspectDegree.Opposition: return "OPP";
                    case AspectDegree.Square: return "SQU";
                    case AspectDegree.Trine: return "TRN";
                    case AspectDegree.Sextile: return "SXT";
                    case AspectDegree.Sesquiquadrate: return "SQQ";
                    case AspectDegree.SemiSquare: return "SSQ";
                    case AspectDegree.Quincunx: return "QNC";
                    case AspectDegree.SemiSextile: return "SSX";
                    case AspectDegree.Quintile: return "QNT";
                    case AspectDegree.BiQuintile: return "BQT";
                    case AspectDegree.None: return "";
                    default: return "";
                }
            }
            public Sign GetSignCountingHouseFromPlanet(PlanetEnu pl, int housesToCount)
            {
                var sign = GetPlanetSign(pl);
                // The offset is added straight to the 1-based sign number, so housesToCount = 6
                // lands on the 7th sign counted from the planet's sign.
                sign = (Sign)Functions.Expunger12<int>((int)sign + housesToCount);
                return sign;
            }

            public string GetStringPlanetNameShort(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Sun: return "Sun";
                    case PlanetEnu.Moon: return "Moon";
                    case PlanetEnu.Mars: return "Mar";
                    case PlanetEnu.Mercury: return "Mer";
                    case PlanetEnu.Jupiter: return "Jup";
                    case PlanetEnu.Venus: return "Ven";
                    case PlanetEnu.Saturn: return "Sat";
                    case PlanetEnu.Rahu: return "Rah";
                    case PlanetEnu.Ketu: return "Ket";
                    case PlanetEnu.Ayanamsh: return "Ayan";
                    case PlanetEnu.Ascendant: return "Asc";
                    case PlanetEnu.Uranus: return "Ura";
                    case PlanetEnu.Neptune: return "Nep";
                    case PlanetEnu.Pluto: return "Plu";
                    default: return "";
                }
            }

            public string GetStringPlanetNameFull(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Sun: return "Sun";
                    case PlanetEnu.Moon: return "Moon";
                    case PlanetEnu.Mars: return "Mars";
                    case PlanetEnu.Mercury: return "Mercury";
                    case PlanetEnu.Jupiter: return "Jupiter";
                    case PlanetEnu.Venus: return "Venus";
                    case PlanetEnu.Saturn: return "Saturn";
                    case PlanetEnu.Rahu: return "Rahu";
                    case PlanetEnu.Ketu: return "Ketu";
                    case PlanetEnu.Ayanamsh: return "Ayanamsh";
                    case PlanetEnu.Ascendant: return "Ascendant";
                    case PlanetEnu.Uranus: return "Uranus";
                    case PlanetEnu.Neptune: return "Neptune";
                    case PlanetEnu.Pluto: return "Pluto";
                    default: return "";
                }
            }

            public Nakshatras GetPlanetNakshatra(PlanetEnu pl, bool includeAbhijit)
            {
                if (!includeAbhijit)
                    return GetPlanetNakshatra(pl);
                else
                {
                    // Abhijit is 276°40'00" to 280°53'20"
                    if (GetPlanetPos(pl) >= 276.666666666667 && GetPlanetPos(pl) <= 280.8888888889)
                        return Nakshatras.Abhijit;
                    else
                        return GetPlanetNakshatra(pl);
                }
            }

            /// <summary>
            /// Converts nakshatra count to its corresponding name
            /// </summary>
            /// <param name="nakName">Nakshatras enumeration value</param>
            /// <returns>Nakshatra name corresponding to its enum value supplied</returns>
            public string GetStringForNak(Nakshatras nakName)
            {
                switch (nakName)
                {
                    case Nakshatras.Abhijit: return "ABHIJIT";
                    case Nakshatras.Anuradha: return "ANURADHA";
                    case Nakshatras.Aridra: return "ARIDRA";
                    case Nakshatras.Ashlesha: return "ASHLESHA";
                    case Nakshatras.Ashwini: return "ASHWINI";
                    case Nakshatras.Bharani: return "BHARANI";
                    case Nakshatras.Chitra: return "CHITRA";
                    case Nakshatras.Dhanistha: return "DHANISTHA";
                    case Nakshatras.Hasta: return "HASTA";
                    case Nakshatras.Jyestha: return "JYESTHA";
                    case Nakshatras.Krittika: return "KRITTIKA";
                    case Nakshatras.Magha: return "MAGHA";
                    case Nakshatras.Mula: return "MULA";
                    case Nakshatras.MrigShiras: return "MRIGSHIRA";
                    case Nakshatras.Punarvasu: return "PUNARVASU";
                    case Nakshatras.PurvaBhadrapad: return "PBHADRAPAD"; // Purva Bhadrapada
                    case Nakshatras.PurvaPhalguni: return "PPHALGUNI"; // Purva Phalguni
                    case Nakshatras.Purvashada: return "PURVASHADA";
                    case Nakshatras.Pushya: return "PUSHYA";
                    case Nakshatras.Revati: return "REVATI";
                    case Nakshatras.Rohini: return "ROHINI";
                    case Nakshatras.Shatbhisha: return "SATABHISAJ";
                    case Nakshatras.Shravana: return "SHRAVANA";
                    case Nakshatras.Swati: return "SWATI";
                    case Nakshatras.UttaraBhadrapad: return "UBHADRAPADA"; // Uttar Bhadrapada
                    case Nakshatras.UttaraPhalguni: return "UPHALGUNI"; // Uttar Phalguni
                    case Nakshatras.Uttarashada: return "UTTARASHADA";
                    case Nakshatras.Vishaka: return "VISHAKA";
                    default: return "";
                }
            }

            public YoniGroup GetYoniGroup(Nakshatras nak)
            {
                // The switch is on the raw enum number 1..27, so it relies on the Nakshatras
                // ordering starting at 1. Abhijit and any other value fall through to default.
                switch ((int)nak)
                {
                    case 1: return YoniGroup.Horse;
                    case 2: return YoniGroup.Elephant;
                    case 3: return YoniGroup.Sheep;
                    case 4: return YoniGroup.Serpent;
                    case 5: return YoniGroup.Serpent;
                    case 6: return YoniGroup.Dog;
                    case 7: return YoniGroup.Cat;
                    case 8: return YoniGroup.Sheep;
                    case 9: return YoniGroup.Cat;
                    case 10: return YoniGroup.Rat;
                    case 11: return YoniGroup.Rat;
                    case 12: return YoniGroup.Cow;
                    case 13: return YoniGroup.Buffalo;
                    case 14: return YoniGroup.Tiger;
                    case 15: return YoniGroup.Buffalo;
                    case 16: return YoniGroup.Tiger;
                    case 17: return YoniGroup.Hare;
                    case 18: return YoniGroup.Hare;
                    case 19: return YoniGroup.Dog;
                    case 20: return YoniGroup.Monkey;
                    case 21: return YoniGroup.Mongoose;
                    case 22: return YoniGroup.Monkey;
                    case 23: return YoniGroup.Lion;
                    case 24: return YoniGroup.Horse;
                    case 25: return YoniGroup.Lion;
                    case 26: return YoniGroup.Cow;
                    case 27: return YoniGroup.Elephant;
                    default: return default;
                }
            }
        }
    }
}
