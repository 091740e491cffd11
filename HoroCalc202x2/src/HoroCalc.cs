/*
 * Derives astrological factors from a chart's computed planet longitudes: the sign, house,
 * nakshatra and pada a longitude falls in, plus fixed lookup tables for lords, nadi, first
 * letters, direction and karakas. BasicAstroFactors wraps one Calculation and reads positions
 * through it, so a chart must already be calculated before these methods give meaningful results.
 * Sign and nakshatra numbers are found by dividing a longitude by the span of one segment, 30° or
 * 13.333°, and rounding up to a 1-based number. House numbers are then counted from the
 * ascendant's sign. The retrograde check for the ascendant builds a second Calculation two hours
 * later and compares the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HoroCalc202x2.Calculator;

namespace HoroCalc202x2
{
    public partial class HoroCalc
    {
        public HoroCalc()
        {
        }
        /// <summary>
        /// Angular houses (1, 4, 7, 10), kept as a shared static list so callers can test
        /// membership with Contains.
        /// </summary>
        public static List<House> HouseKendras = new List<House>() { House.First, House.Fourth, House.Seventh, House.Tenth };
        /// <summary>
        /// Trine houses 5 and 9; the first house is not included here.
        /// </summary>
        public static List<House> HouseTrikona = new List<House> { House.Fifth, House.Ninth };
        public partial class BasicAstroFactors
        {
            /// <summary>
            /// Source of all planet positions; BirthDetails below is taken from it in the
            /// constructor.
            /// </summary>
            public Calculation CalcBase;
            public Calculation.BirthDetailsStru BirthDetails;
            int _TithiNum;

            public Planets Planets { get; set; }

            double _SignNum;
            double _LagnaNum;
            double _NakshatraNum;
            DateTime _SunRiseTime;
            DateTime _SunSetTime;
            public BasicAstroFactors(Calculation CalcBase)
            {
                this.CalcBase = CalcBase;
                this.BirthDetails = CalcBase.BirthDetails;
                // Planets is built last and receives this instance, so CalcBase and BirthDetails
                // are already assigned when it is constructed.
                Planets = new Planets(this);
            }

            public Sign GetPlanetSign(PlanetEnu PlanetName)
            {
                // Rounds the quotient up so that every 30° band maps to one 1-based sign number,
                // e.g. 45° gives 1.5, which becomes 2. A position of exactly 60° gives 2 with no
                // rounding, so it still counts as sign 2. A position of 0 yields 0.
                double Num = GetPlanetPos(PlanetName) / 30;
                if ((int)Num != Num) Num = (int)Num + 1; // covers the case when pos is perfectly divisible by 30 without remainder.
                return (Sign)Num;
            }
            public static Sign GetDegreeSign(double Degrees)
            {
                // Normalises the input first so that values outside one circle are accepted. It
                // then applies the same round-up rule as GetPlanetSign.
                Degrees = Functions.Expunger360(Degrees);
                double Num = Degrees / 30;
                if ((int)Num != Num) Num = (int)Num + 1; // covers the case when pos is perfectly divisible by 30 without remainder.
                return (Sign)Num;
            }
            public House GetPlanetHouse(PlanetEnu tPlanet)
            {
                Sign Asc = GetPlanetSign(PlanetEnu.Ascendant);
                // Counts signs from the ascendant's sign, which is house 1. For example, planet
                // sign 5 with ascendant sign 2 gives 5 − 2 + 1 = 4. Expunger12 brings negative or
                // over-12 counts back into range when the planet's sign lies before the
                // ascendant's.
                return (House)Functions.Expunger12((int)GetPlanetSign(tPlanet) - (int)Asc + 1d);
            }
            public PlanetEnu GetSignLord(Sign tSign)
            {
                switch (tSign)
                {
                    case Sign.Aries:
                    case Sign.Scorpio:
                        return PlanetEnu.Mars;

                    case Sign.Taurus:
                    case Sign.Libra:
                        return PlanetEnu.Venus;

                    case Sign.Gemini:
                    case Sign.Virgo:
                        return PlanetEnu.Mercury;

                    case Sign.Cancer:
                        return PlanetEnu.Moon;

                    case Sign.Leo:
                        return PlanetEnu.Sun;

                    case Sign.Sagittarius:
                    case Sign.Pisces:
                        return PlanetEnu.Jupiter;

                    case Sign.Capricorn:
                    case Sign.Aquarius:
                        return PlanetEnu.Saturn;
                }
                // Ascendant serves as the fallback result for any value not matched by the switch.
                return PlanetEnu.Ascendant;
            }
            public PlanetEnu GetNakshatraLord(Nakshatras NakshatraNum)
            {
                // The nakshatra number is reduced to 1–9 by repeatedly subtracting 9, because the
                // lords repeat in a nine-step cycle. For example, 20 becomes 11 and then 2, which
                // gives Venus. Numbers of 0 or below fall through to Ascendant.
                int n = Convert.ToInt32(NakshatraNum);
                while (n > 9)
                {
                    n -= 9;
                }
                switch (n)
                {
                    case 1:
                        return PlanetEnu.Ketu;

                    case 2:
                        return PlanetEnu.Venus;

                    case 3:
                        return PlanetEnu.Sun;

                    case 4:
                        return PlanetEnu.Moon;

                    case 5:
                        return PlanetEnu.Mars;

                    case 6:
                        return PlanetEnu.Rahu;

                    case 7:
                        return PlanetEnu.Jupiter;

                    case 8:
                        return PlanetEnu.Saturn;

                    case 9:
                        return PlanetEnu.Mercury;
                }
                return PlanetEnu.Ascendant;
            }
            public string ConvertVasyaToText(Vasya Vasy)
            {
                switch (Vasy)
                {
                    case Vasya.Chatuspad:
                        return "CHATUSPAD";

                    case Vasya.Jalchar:
                        return "JALCHAR";

                    case Vasya.Keet:
                        return "KEET";

                    case Vasya.Manav:
                        return "MANAV";

                    case Vasya.Vanachar:
                        return "VANACHAR";
                }
                return "";
            }
            public Nadi GetNadi(Nakshatras Nak)
            {
                // All 27 named nakshatras fall into one of three groups of nine; any other enum
                // value returns 0 cast to Nadi.
                switch (Nak)
                {
                    case Nakshatras.Ashwini:
                    case Nakshatras.Aridra:
                    case Nakshatras.Punarvasu:
                    case Nakshatras.UttaraPhalguni:
                    case Nakshatras.Hasta:
                    case Nakshatras.Jyestha:
                    case Nakshatras.Mula:
                    case Nakshatras.Shatbhisha:
                    case Nakshatras.PurvaBhadrapad:
                        return Nadi.Aadi;

                    case Nakshatras.Bharani:
                    case Nakshatras.MrigShiras:
                    case Nakshatras.Pushya:
                    case Nakshatras.PurvaPhalguni:
                    case Nakshatras.Chitra:
                    case Nakshatras.Anuradha:
                    case Nakshatras.Purvashada:
                    case Nakshatras.Dhanistha:
                    case Nakshatras.UttaraBhadrapad:
                        return Nadi.Madhya;

                    case Nakshatras.Krittika:
                    case Nakshatras.Rohini:
                    case Nakshatras.Ashlesha:
                    case Nakshatras.Magha:
                    case Nakshatras.Swati:
                    case Nakshatras.Vishaka:
                    case Nakshatras.Uttarashada:
                    case Nakshatras.Shravana:
                    case Nakshatras.Revati:
                        return Nadi.Anta;
                }
                return 0;
            }
            public FirstLetters GetFirstLetters(Nakshatras Nak)
            {
                // Switches on the integer value, so it is tied to the enum's numbering 1–27 rather
                // than its names. Any value outside 1–27 returns 0.
                switch ((int)Nak)
                {
                    case 1:
                        return FirstLetters.Chu;

                    case 22:
                        return FirstLetters.Ju;

                    case 13:
                        return FirstLetters.Pu;

                    case 12:
                        return FirstLetters.Tay;

                    case 2:
                        return FirstLetters.Li;

                    case 19:
                        return FirstLetters.Yay;

                    case 26:
                        return FirstLetters.Du;

                    case 14:
                        return FirstLetters.Pay;

                    case 7:
                        return FirstLetters.Kay;

                    case 17:
                        return FirstLetters.Naa;

                    case 27:
                        return FirstLetters.De;

                    case 10:
                        return FirstLetters.Maa;

                    case 3:
                        return FirstLetters.Aa;

                    case 18:
                        return FirstLetters.No;

                    case 24:
                        return FirstLetters.Saa;

                    case 4:
                        return FirstLetters.O;

                    case 9:
                        return FirstLetters.Dee;

                    case 16:
                        return FirstLetters.Thee;

                    case 5:
                        return FirstLetters.Vay;

                    case 20:
                        return FirstLetters.Bu;

                    case 6:
                        return FirstLetters.Koo;

                    case 23:
                        return FirstLetters.Go;

                    case 25:
                        return FirstLetters.Say;

                    case 15:
                        return FirstLetters.Ru;

                    case 21:
                        return FirstLetters.Bay;

                    case 8:
                        return FirstLetters.Hoo;

                    case 11:
                        return FirstLetters.Mo;
                }
                return 0;
            }

            public DirRetro GetPlanetDirection(PlanetEnu plName)
            {
                if (plName != PlanetEnu.Ascendant)
                {
                    // Compares the planet's position with the one stored under the enum member 13
                    // places later. A smaller current value means Direct, and an equal or larger
                    // one means Retrograde.
                    if (CalcBase.GetPlanetPos(plName) < CalcBase.GetPlanetPos(plName + 13)) return DirRetro.Direct;
                    return DirRetro.Retrograde;
                }
                else
                {
                    // The ascendant has no such paired value, so the chart is recomputed for a
                    // later time. A new details object is filled field by field so that the
                    // two-hour shift below changes it and not CalcBase's own birth details.
                    Calculation.BirthDetailsStru detailsCopy = new Calculation.BirthDetailsStru();
                    DateTime birthDate = CalcBase.BirthDetails.GetBirthDate();
                    detailsCopy.SetBirthDate(birthDate);
                    detailsCopy.SetLatitude(CalcBase.BirthDetails.Latitude);
                    detailsCopy.SetLongitude(CalcBase.BirthDetails.Longitude);
                    detailsCopy.GMTDiff = CalcBase.BirthDetails.GMTDiff;
                    detailsCopy.Gender = CalcBase.BirthDetails.Gender;
                    // Reuses the same node mode and ayanamsa type so that the only difference
                    // between the two charts is the time.
                    Calculation Calc = new Calculation(detailsCopy, CalcBase.RahuKetuMode, CalcBase.AyanType);
                    Calc.BirthDetails.SetBirthDate(Calc.BirthDetails.GetBirthDate().AddHours(2));
                    Calc.Calculate();
                    // If the ascendant's longitude two hours later is greater, it is reported as
                    // Direct; otherwise it is Retrograde.
                    if (GetPlanetPos(plName) < Calc.GetPlanetPos(plName)) return DirRetro.Direct;
                    return DirRetro.Retrograde;
                }
            }
            public Direction GetPlanetDirectionEWNS(PlanetEnu pl)
            {
                // Groups the twelve signs into four sets of three by the planet's current sign. An
                // unmatched sign returns 0.
                switch (GetPlanetSign(pl))
                {
                    case Sign.Aries:
                    case Sign.Leo:
                    case Sign.Sagittarius:
                        return Direction.East;

                    case Sign.Gemini:
                    case Sign.Libra:
                    case Sign.Aquarius:
                        return Direction.West;

                    case Sign.Taurus:
                    case Sign.Virgo:
                    case Sign.Capricorn:
                        return Direction.South;

                    case Sign.Cancer:
                    case Sign.Scorpio:
                    case Sign.Pisces:
                        return Direction.North;
                }
                return 0;
            }
            public string GetDegreesText(double degree, bool expungeSign = true)
            {
                // Formats the text with the invariant culture so that the decimal separator is
                // always '.', whatever the machine's locale, and STRFract can split off the
                // fraction. For example, 45.5 gives a fraction of 0.5, which becomes 30 minutes.
                double Mins = Functions.STRFract(degree.ToString(System.Globalization.CultureInfo.InvariantCulture));
                Mins *= 60;
                double Secs = Functions.STRFract(Mins.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // The leftover fraction of the minutes becomes seconds, rounded to the nearest
                // whole number by Convert.ToInt32, which rounds .5 values to the nearest even
                // number.
                Secs = Convert.ToInt32(Secs * 60);
                // Minutes and seconds were already taken from the unreduced value, so this
                // reduction affects only the whole-degree part of the text.
                if (expungeSign) degree = Functions.ExpungeCustom(degree, 30);
                return ((int)degree).ToString("00") + ":" + ((int)Mins).ToString("00") + ":" + Secs.ToString("00");
            }
            public int GetNakshatraPad(PlanetEnu pl, bool includeAbhijit = false)
            {
                double nakVal = GetPlanetPos(pl);
                return GetNakshatraPad(nakVal, includeAbhijit);
            }
            public int GetNakshatraPad(double nakVal, bool includeAbhijit = false)
            {
                // Each nakshatra spans 13.333°, and each of its four padas spans 3.333°. The
                // position is first reduced to its offset within its nakshatra and then compared
                // against the quarter boundaries. For example, an offset of 11.667 fails the first
                // three tests and gives pad 4.
                Func<double, int> padGet = (nakValin) =>
                {
                    nakValin = Functions.ExpungeCustom(nakValin, 13.333333333333334);
                    if ((nakValin <= 3.33333333333))
                        return 1;
                    else if ((nakValin > 3.33333333) && (nakValin <= 6.6666667))
                        return 2;
                    else if ((nakValin > 6.6666667) && (nakValin <= 10))
                        return 3;
                    return 4;
                };
                if (!includeAbhijit)
                    return padGet(nakVal);
                else
                {
                    Nakshatras nak = GetNakshatra(nakVal, true);

                    // The Abhijit-aware path changes only the three nakshatras that Abhijit
                    // overlaps. Every other nakshatra uses the plain 13.333° division.
                    if (!(new List<Nakshatras> { Nakshatras.Abhijit, Nakshatras.Shravana, Nakshatras.Uttarashada }.Contains(nak))) return padGet(nakVal);
                    double newVal = 0;
                    // Each of these three nakshatras gets its own width and start longitude.
                    // Uttarashada runs from 266.667° with a width of 10, which ends at 276.667°.
                    // Abhijit starts there with a width of 4.222, which ends at 280.889°. Shravana
                    // then runs 12.444° from that point, which ends at 293.333°.
                    if (nak == Nakshatras.Abhijit)
                    {
                        newVal = 4.222222222200003;
                        nakVal -= 276.6666666667;
                    }
                    else if (nak == Nakshatras.Uttarashada)
                    {
                        newVal = 10;
                        nakVal -= 266.6666666667;
                    }
                    else if (nak == Nakshatras.Shravana)
                    {
                        newVal = 12.444444444430019;
                        nakVal -= 280.8888888889;
                    }
                    // Splits the adjusted span into four equal padas. For example, Abhijit has
                    // quarters of 1.0556, so a position of 278° has an offset of 1.333 and gives
                    // pad 2. An offset beyond four quarters returns 0.
                    double divVal = newVal / 4;
                    if (nakVal <= divVal)
                        return 1;
                    if (nakVal <= divVal * 2)
                        return 2;
                    if (nakVal <= divVal * 3)
                        return 3;
                    if (nakVal <= divVal * 4)
                        return 4;
                    return 0;
                }
            }
            public Nakshatras GetPlanetNakshatra(PlanetEnu pl)
            {
                // Reads the position directly from CalcBase and rounds up to a 1-based nakshatra
                // number. For example, 20° / 13.333 = 1.5 gives 2. An exact multiple of the span
                // is not rounded up, so it stays in the lower nakshatra.
                double Num = CalcBase.GetPlanetPos(pl) / 13.333333333333334;
                if ((int)Num == Num) return (Nakshatras)(int)Num; // no need to add 1
                return (Nakshatras)((int)Num + 1);
            }

            public SthiraKarak GetPlanetSthiraKaraka(PlanetEnu plName)
            {
                // The mapping is fixed per planet and does not depend on the chart. Any planet not
                // listed, including Ascendant, returns 0.
                switch (plName)
                {
                    case PlanetEnu.Sun:
                        return SthiraKarak.Father;

                    case PlanetEnu.Mercury:
                        return SthiraKarak.Intellect;

                    case PlanetEnu.Venus:
                        return SthiraKarak.Spouse;

                    case PlanetEnu.Mars:
                        return SthiraKarak.Courage;

                    case PlanetEnu.Jupiter:
                        return SthiraKarak.Wealth;

                    case PlanetEnu.Saturn:
                        return SthiraKarak.Longevity;

                    case PlanetEnu.Moon:
                        return SthiraKarak.Mother;

                    case PlanetEnu.Rahu:
                        return SthiraKarak.Desire;

                    case PlanetEnu.Ketu:
                        return SthiraKarak.Emancipation;
                }
                return 0;
            }
            public PlanetPlacementState GetPlanetPlacementState(PlanetEnu pl)
            {
                // The checks run in a fixed order and the first match wins, so a planet satisfying
                // several tests gets the earliest state. For example, own house is reported only
                // if none of the five earlier tests match.
                if (IsPlanetExalted(pl, GetPlanetSign(pl))) return PlanetPlacementState.Exalted;
                if (IsPlanetDebilitated(pl, GetPlanetSign(pl))) return PlanetPlacementState.Debilitated;
                if (IsPlanetInFriendHouse(pl, GetPlanetSign(pl))) return PlanetPlacementState.InFriendHouse;
                if (IsPlanetInEnemyHouse(pl, GetPlanetSign(pl))) return PlanetPlacementState.InEnemyHouse;
                if (IsPlanetInNeutralSign(pl, GetPlanetSign(pl))) return PlanetPlacementState.Neutral;
                if (IsPlanetInOwnHouse(pl)) return PlanetPlacementState.InOwnHouse;
                return PlanetPlacementState.Normal;
            }
            public House GetDefaultHouseLordshipForPlanet(PlanetEnu pl, Sign Asc)
            {
                Sign planetSign;
                // Uses a single representative sign for each planet, even for planets that rule
                // two signs, and then counts houses from the given ascendant in the same way as
                // GetPlanetHouse. For example, sign 10 with ascendant sign 5 gives house 6.
                // Planets not listed return 0.
                switch (pl)
                {
                    case PlanetEnu.Sun:
                        planetSign = Sign.Leo;
                        break;

                    case PlanetEnu.Moon:
                        planetSign = Sign.Cancer;
                        break;

                    case PlanetEnu.Mars:
                        planetSign = Sign.Aries;
                        break;

                    case PlanetEnu.Mercury:
                        planetSign = Sign.Gemini;
                        break;

                    case PlanetEnu.Jupiter:
                        planetSign = Sign.Sagittarius;
                        break;

                    case PlanetEnu.Venus:
                        planetSign = Sign.Taurus;
                        break;

                    case PlanetEnu.Saturn:
                        planetSign = Sign.Capricorn;
                        break;

                    case PlanetEnu.Rahu:
                        planetSign = Sign.Aquarius;
                        break;

                    case PlanetEnu.Ketu:
                        planetSign = Sign.Scorpio;
                        break;

                    default: return 0;
                }
                return (House)Functions.Expunger12((int)planetSign - (int)Asc + 1);
            }
            public PlanetEnu GetVimSotPlanetLord(long TaraNum)
            {
                // Uses the same nine-lord sequence as GetNakshatraLord but does no reduction, so
                // only TaraNum values 1–9 map to a planet. Any other value, such as 10, returns
                // Ascendant.
                long Rem = TaraNum - 1;
                switch (Rem)
                {
                    case 0:
                        return PlanetEnu.Ketu;

                    case 1:
                        return PlanetEnu.Venus;

                    case 2:
                        return PlanetEnu.Sun;

                    case 3:
                        return PlanetEnu.Moon;

                    case 4:
                        return PlanetEnu.Mars;

                    case 5:
                        return PlanetEnu.Rahu;

                    case 6:
                        return PlanetEnu.Jupiter;

                    case 7:
                        return PlanetEnu.Saturn;

                    case 8:
                        return PlanetEnu.Mercury;
                }
                return PlanetEnu.Ascendant;
            }
        }
    }
}
