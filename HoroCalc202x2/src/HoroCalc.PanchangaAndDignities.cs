/*
 * Derives panchanga and matching factors (tithi, nakshatra, yoga, karana, pada and their
 * groupings) and planetary dignity checks for a chart held by BasicAstroFactors, mostly from the
 * Moon and Sun longitudes. Longitudes, signs and houses come from CalcBase and helpers such as
 * GetPlanetPos, GetPlanetSign and GetPlanetHouse; this code only divides, reduces and looks them
 * up in fixed tables. Tithi, Moon sign, lagna sign, nakshatra, sunrise and sunset are computed on
 * first read and kept in backing fields, so later reads return the stored value until a setter
 * replaces it. Tatwa, Gana, Vihaga, Yoni and FirstLetter build on the cached Nakshatra, while
 * Paya, Varna and the dignity checks read signs and houses on each call.
 */
using System;
using System.Timers;
using System.Linq;



namespace HoroCalc202x2
{
    public partial class HoroCalc
    {
        #region AstroFactors CLASS

        public partial class BasicAstroFactors
        {
            #region Public properties for baisc astro factors

            /// <summary>
            /// Computes the tithi from the Moon–Sun elongation: the difference divided by 12 is
            /// shifted up by 30 when negative, then rounded up unless already whole. For Moon 10°
            /// and Sun 350° the difference −340 gives −28.33, plus 30 is 1.67, so tithi 2; Moon
            /// 100° and Sun 40° give exactly 5.0, which stays 5. The result is cached only when
            /// positive, so an exact conjunction yields 0 and is recomputed on every read.
            /// </summary>
            public int TithiNum { get { if (_TithiNum <= 0) { Int32 moontithi, whole; double a = (CalcBase.GetPlanetPos(PlanetEnu.Moon) - CalcBase.GetPlanetPos(PlanetEnu.Sun)) / 12.0; if (a < 0) a += 30; whole = (Int32)(a); moontithi = whole == a ? whole : whole + 1; _TithiNum = moontithi; } return _TithiNum; }

                // A positive value set here replaces the computed tithi; zero or a negative value
                // makes the next read compute it again.
                set { _TithiNum = value; }
            }
            /// <summary>
            /// Moon sign as the ceiling of longitude/30, cached in _SignNum once nonzero: 45° gives
            /// 1.5 and so sign value 2, while exactly 30° stays 1. A longitude of 0 leaves the
            /// field at 0, so it is recomputed on each read and returned as (Sign)0. The setter
            /// stores the enum's integer value, which then takes precedence over the computed one.
            /// </summary>
            public Sign Sign { get { if (_SignNum == 0.0) { double s = CalcBase.GetPlanetPos(PlanetEnu.Moon) / 30; if ((int)s == s) _SignNum = s; else _SignNum = (int)s + 1; }; return (Sign)((int)_SignNum); } set { _SignNum = (int)value; } }

            /// <summary>
            /// Same ceiling rule as Sign, applied to the Ascendant longitude and cached in
            /// _LagnaNum; 95° gives 3.17 and so sign value 4.
            /// </summary>
            public Sign LagnaNum { get { if (_LagnaNum == 0.0) { double s = CalcBase.GetPlanetPos(PlanetEnu.Ascendant) / 30; if ((int)s == s) _LagnaNum = s; else _LagnaNum = (int)s + 1; }; return (Sign)((int)_LagnaNum); } set { _LagnaNum = (int)value; } }

            public Nakshatras Nakshatra
            {
                get
                {
                    // Zero marks the cached nakshatra as not yet computed; setting a value whose
                    // integer is 0 has the same effect.
                    if (_NakshatraNum == 0.0)
                    {
                        // Each nakshatra spans 120/9 ≈ 13.333°, so dividing the Moon longitude by
                        // that width and rounding up gives a 1-based index: 20° gives 1.5, hence
                        // 2, and 360° gives exactly 27.
                        double s = CalcBase.GetPlanetPos(PlanetEnu.Moon) / (120 / 9.0);

                        if ((int)s == s)
                            _NakshatraNum = s;
                        else
                            _NakshatraNum = (int)s + 1;
                    }
                    // Tatwa, Gana, Vihaga, Yoni and FirstLetter all read this value, so a value
                    // set here flows into each of them.
                    return (Nakshatras)((int)_NakshatraNum);
                }
                set { _NakshatraNum = (int)value; }
            }
            #region Paya
            /// <summary>
            /// Classifies the Moon sign by how many signs it lies after the lagna sign: offsets 0,
            /// 5 and 10 give Gold, 1, 4 and 8 Silver, 2, 6 and 9 Copper, and 3, 7 and 11 Iron. For
            /// lagna sign 3 and Moon sign 8 the offset is 5, so the first test matches and Gold is
            /// returned. If no comparison matches, (Paya)0 is returned.
            /// </summary>
            public Paya Paya
            {
                get
                {
                    Sign moonsg, lagnasg;
                    // Signs come from GetPlanetSign here, not from the Sign and LagnaNum
                    // properties.
                    moonsg = GetPlanetSign(PlanetEnu.Moon);
                    lagnasg = GetPlanetSign(PlanetEnu.Ascendant);
                    // The | operator does not short-circuit, so all three comparisons in a group
                    // run; each shifted lagna sign passes through Functions.Expunger12 before
                    // being compared with the Moon sign's integer value.
                    if (moonsg == lagnasg |
                        (int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 5)) |
                        (int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 10)))
                    {
                        return Paya.Gold;
                    }
                    else if ((int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 1)) |
                        (int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 4)) |
                        (int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 8)))
                    {
                        return Paya.Silver;
                    }
                    else if ((int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 2)) |
                        (int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 6)) |
                        (int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 9)))
                    {
                        return Paya.Copper;
                    }
                    else if ((int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 3)) |
                        (int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 7)) |
                        (int)moonsg == Functions.Expunger12((Sign)((int)lagnasg + 11)))
                    {
                        return Paya.Iron;
                    }
                    else
                        return (Paya)0;
                }
            }
            #endregion
            #region Vasya
            public Vasya Vasya
            {
                get
                {
                    // Uses the cached Sign property; the five groups together cover all twelve
                    // signs, and any other value, such as the (Sign)0 a zero longitude produces,
                    // falls to (Vasya)0.
                    switch (this.Sign)
                    {
                        case Sign.Gemini:
                        case Sign.Virgo:
                        case Sign.Libra:
                            return Vasya.Manav;
                        case Sign.Aries:
                        case Sign.Taurus:
                        case Sign.Sagittarius:
                            return Vasya.Chatuspad;
                        case Sign.Cancer:
                        case Sign.Capricorn:
                        case Sign.Aquarius:
                        case Sign.Pisces:
                            return Vasya.Jalchar;
                        case Sign.Scorpio:
                            return Vasya.Keet;
                        case Sign.Leo:
                            return Vasya.Vanachar;
                        default:
                            return (Vasya)0;
                    }
                }
            }
            #endregion
            #region Yoga
            public YogaSS Yoga
            {
                get
                {
                    int x;

                    // Adds Moon and Sun longitudes, reduces the sum with Expunger360, divides by
                    // the 13.333° nakshatra width and truncates, then adds 1 and reduces with
                    // Expunger against 27. Moon 100° plus Sun 40° is 140°, which is 10.5 widths,
                    // so 10 + 1 = 11 goes into the final reduction.
                    x = (int)(Functions.Expunger<Int32>((int)(Functions.Expunger360<double>(GetPlanetPos(PlanetEnu.Moon) + GetPlanetPos(PlanetEnu.Sun)) / (120 / 9.0)) + 1, 27));

                    return (YogaSS)x;
                }
            }
            #endregion
            #region Sunrise
            public DateTime SunriseTime
            {
                get
                {
                    // DateTime.MinValue marks sunrise as not yet computed; the first read computes
                    // and stores it for every later read.
                    if (_SunRiseTime == DateTime.MinValue)
                    {
                        // Latitude and longitude are built as degrees plus minutes divided by 100,
                        // so 28° 36' becomes 28.36, not 28.6; GetPlanetRiseTime receives values in
                        // this form.
                        double LatVal = CalcBase.BirthDetails.LatDeg + CalcBase.BirthDetails.LatMT / 100.0;
                        double LongVal = CalcBase.BirthDetails.LongDeg + CalcBase.BirthDetails.LongMT / 100.0;
                        // Any exception from GetPlanetRiseTime reaches the caller, whereas
                        // SunsetTime substitutes a fixed time.
                        _SunRiseTime = CalcBase.GetPlanetRiseTime(CalcBase.BirthDetails.GetBirthDate(), LatVal, LongVal, PlanetEnu.Sun);
                    }
                    return _SunRiseTime;
                }
            }
            #endregion
            #region Sunset
            public DateTime SunsetTime
            {
                get
                {
                    // Same MinValue cache marker and degree-plus-minutes/100 coordinate form as
                    // SunriseTime.
                    if (_SunSetTime == DateTime.MinValue)
                    {
                        DateTime _rightnow;
                        double LatVal = CalcBase.BirthDetails.LatDeg + CalcBase.BirthDetails.LatMT / 100.0;
                        double LongVal = CalcBase.BirthDetails.LongDeg + CalcBase.BirthDetails.LongMT / 100.0;
                        // If GetPlanetSetTime throws for any reason, sunset becomes 18:00:00 on
                        // the birth date, and that fallback is stored like a computed value, so
                        // later reads keep it.
                        try
                        {
                            _SunSetTime = CalcBase.GetPlanetSetTime(CalcBase.BirthDetails.GetBirthDate(), LatVal, LongVal, PlanetEnu.Sun);
                        }
                        catch (Exception)
                        {
                            _rightnow = CalcBase.BirthDetails.GetBirthDate();
                            _SunSetTime = new DateTime(_rightnow.Year, _rightnow.Month, _rightnow.Day, 18, 00, 00);
                        }
                    }
                    return _SunSetTime;
                }
            }
            #endregion
            #region Sidrial Time
            public double SidrealTime
            {
                // Read straight from CalcBase.SidTime on each access; nothing is cached here.
                get { return CalcBase.SidTime; }
            }
            #endregion
            #region Karan
            public Karan Karan
            {
                get
                {
                    double moondiff;
                    int karanNum = 0;
                    // moondiff is the Moon–Sun elongation after reduction with Expunger360.
                    moondiff = Functions.Expunger360(CalcBase.GetPlanetPos(PlanetEnu.Moon) - CalcBase.GetPlanetPos(PlanetEnu.Sun));
                    // The first 6° slot gives karana 11, and the three 6° slots from 342° to 360°
                    // give 8, 9 and 10 in turn.
                    if (moondiff <= 6)  // 0 to 6
                        karanNum = 11;
                    else if (moondiff > 6 & moondiff <= 342) // 6 to 342
                    {
                        // In the middle span the elongation is counted in 6° slots starting from
                        // 6°; for 30° the quotient is (30 − 6)/6 = 4.0, and that value reduced by
                        // ExpungeCustom against 7, truncated and plus 1 is the karana number.
                        moondiff = moondiff - 6;
                        karanNum = (int)Functions.ExpungeCustom(moondiff / 6, 7) + 1;
                    }
                    else if (moondiff > 342 & moondiff <= 348) // 342 to 348
                        karanNum = 8;
                    else if (moondiff > 348 & moondiff <= 354) // 348 to 354
                        karanNum = 9;
                    else if (moondiff > 354 & moondiff <= 360) // 354 to 360
                        karanNum = 10;
                    // A moondiff above 360 matches no branch and leaves karanNum at 0.
                    return (Karan)karanNum;
                }
                // The setter discards its value, so Karan is always recomputed from the
                // longitudes.
                set { }
            }
            #endregion
            #region Tara
            public Tara Tara
            {
                get
                {
                    // Takes the Moon's nakshatra from GetPlanetNakshatra rather than the cached
                    // Nakshatra property and hands it to GetNavTara.
                    return GetNavTara(GetPlanetNakshatra(PlanetEnu.Moon));
                }
            }
            #endregion
            #region Tatwa
            public Tatwa Tatwa
            {
                get
                {
                    // Splits the 27 nakshatras into five consecutive runs of 5, 6, 6, 5 and 5; an
                    // index of 0 or above 27 gives (Tatwa)0.
                    switch ((int)Nakshatra)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            return Tatwa.Earth;
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                            return Tatwa.Water;
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                            return Tatwa.Fire;
                        case 18:
                        case 19:
                        case 20:
                        case 21:
                        case 22:
                            return Tatwa.Wind;
                        case 23:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                            return Tatwa.Ether;
                        default:
                            return (Tatwa)0;
                    }
                }
            }
            #endregion
            #region Nakshatra Pada
            public int NakshatraPada
            {
                get
                {
                    // Reduces the Moon longitude with ExpungeCustom against one nakshatra width
                    // (13.333°), divides by a quarter of that width (120/36 ≈ 3.333°), truncates
                    // and adds 1; a reduced value of 7° is 2.1 quarters, so pada 3.
                    return (int)(Functions.ExpungeCustom(GetPlanetPos(PlanetEnu.Moon), (120 / 9.0)) / (120 / (9.0 * 4.0))) + 1;
                }
            }
            #endregion
            #region Varna
            /// <summary>
            /// Looks up the Moon sign from GetPlanetSign in one of two tables chosen by mode. The
            /// tables agree only for the water signs, Leo and Sagittarius; any other mode, or a
            /// sign outside the table, returns (Varna)0.
            /// </summary>
            public Varna GetVarna(CalculationMode mode)
            {
                Sign sign;
                sign = GetPlanetSign(PlanetEnu.Moon);
                if (mode == CalculationMode.North)
                {
                    switch (sign)
                    {
                        case Sign.Cancer:
                        case Sign.Scorpio:
                        case Sign.Pisces:
                            return Varna.Brahmin;
                        case Sign.Aries:
                        case Sign.Leo:
                        case Sign.Sagittarius:
                            return Varna.Kshatriya;
                        case Sign.Taurus:
                        case Sign.Virgo:
                        case Sign.Capricorn:
                            return Varna.Vaishya;
                        case Sign.Gemini:
                        case Sign.Libra:
                        case Sign.Aquarius:
                            return Varna.Shudra;
                        default:
                            return (Varna)0;
                    }
                }
                else if (mode == CalculationMode.South)
                {
                    switch (sign)
                    {
                        case Sign.Cancer:
                        case Sign.Scorpio:
                        case Sign.Pisces:
                            return Varna.Brahmin;
                        case Sign.Leo:
                        case Sign.Libra:
                        case Sign.Sagittarius:
                            return Varna.Kshatriya;
                        case Sign.Aries:
                        case Sign.Gemini:
                        case Sign.Aquarius:
                            return Varna.Vaishya;
                        case Sign.Taurus:
                        case Sign.Virgo:
                        case Sign.Capricorn:
                            return Varna.Shudra;
                        default:
                            return (Varna)0;
                    }
                }
                return (Varna)0;
            }
            #endregion
            #region Yoni

            public Yoni Yoni
            {
                get
                {
                    // Casts the nakshatra's integer straight to Yoni, so each Yoni value must
                    // share its number with its nakshatra; reordering either enum changes the
                    // mapping.
                    return (Yoni)(Nakshatra);
                }
            }
            #endregion
            #region Gana
            public Gana Gana
            {
                get
                {
                    // Nine nakshatras fall in each of the three groups; indexes outside 1–27
                    // return (Gana)0.
                    switch ((int)Nakshatra)
                    {
                        case 2:
                        case 4:
                        case 6:
                        case 11:
                        case 12:
                        case 20:
                        case 21:
                        case 25:
                        case 26:
                            return Gana.Manushya;
                        case 1:
                        case 5:
                        case 7:
                        case 8:
                        case 13:
                        case 15:
                        case 17:
                        case 22:
                        case 27:
                            return Gana.Deva;
                        case 3:
                        case 9:
                        case 10:
                        case 14:
                        case 16:
                        case 18:
                        case 19:
                        case 23:
                        case 24:
                            return Gana.Rakshasha;
                        default:
                            return (Gana)0;
                    }
                }
            }
            #endregion
            #region NadiPada
            public NadiPada NadiPada
            {
                get
                {
                    // Reduces the Moon longitude with ExpungeCustom against 40° (three nakshatras)
                    // and splits it into twelve 3.333° quarters numbered from 1; a reduced value
                    // of 11° is 3.3 quarters, so checknaadi 4.3, which gives Anta.
                    var checknaadi = (Functions.ExpungeCustom(GetPlanetPos(PlanetEnu.Moon), 40) / (40 / 12.0)) + 1;
                    // Truncation picks the quarter, and the groups run in a 1-2-3-3-2-1 zigzag:
                    // Aadi at 1, 6, 7 and 12, Madhya next to it, Anta in the middle.
                    switch ((int)checknaadi)
                    {
                        case 1:
                        case 6:
                        case 7:
                        case 12:
                            return NadiPada.Aadi;
                        case 2:
                        case 5:
                        case 8:
                        case 11:
                            return NadiPada.Madhya;
                        case 3:
                        case 4:
                        case 9:
                        case 10:
                            return NadiPada.Anta;
                        default:
                            return (NadiPada)0;
                    }
                }
            }
            #endregion
            #region Vihaga
            public Vihaga Vihaga
            {
                get
                {
                    // Nakshatras 1–25 cycle through the five birds in steps of five, and 26 and 27
                    // also go to Shikkaval, which therefore holds seven; anything else gives
                    // (Vihaga)0.
                    switch ((int)Nakshatra)
                    {
                        case 1:
                        case 6:
                        case 11:
                        case 16:
                        case 21:
                            return Vihaga.Bherund;
                        case 2:
                        case 7:
                        case 12:
                        case 17:
                        case 22:
                            return Vihaga.Pingala;
                        case 3:
                        case 8:
                        case 13:
                        case 18:
                        case 23:
                            return Vihaga.Vayas;
                        case 4:
                        case 9:
                        case 14:
                        case 19:
                        case 24:
                            return Vihaga.Karanda;
                        case 5:
                        case 10:
                        case 15:
                        case 20:
                        case 25:
                        case 26:
                        case 27:
                            return Vihaga.Shikkaval;
                        default:
                            return (Vihaga)0;
                    }
                }
            }
            #endregion
            #region BhootaMitra
            public FirstLetters FirstLetter
            {
                get
                {
                    // Like Yoni, a direct cast, so FirstLetters values must line up numerically
                    // with nakshatra numbers.
                    return (FirstLetters)(Nakshatra);
                }
            }
            #endregion
            #region Decanate
            public int Decanate
            {
                get
                {

                    int dn;

                    // Uses the Sun, not the Moon: its longitude is reduced with ExpungeCustom
                    // against 30° to a position within its sign.
                    double a = GetPlanetPos(PlanetEnu.Sun);
                    a = Functions.ExpungeCustom(a, 30.0);

                    // Each decanate is a 10° band closed at its top, so 15° falls in (10, 20] and
                    // gives 2; a reduced value of exactly 0 matches no band and returns 0.
                    if (a > 0.0 && a <= 10.0)
                        dn = 1;
                    else if (a > 10.0 && a <= 20.0)
                        dn = 2;
                    else if (a > 20.0 && a <= 30.0)
                        dn = 3;
                    else
                        dn = 0;

                    return dn;
                }
            }
            #endregion
            #region Obliq
            public double Obliq
            {
                get
                {
                    // Read straight from CalcBase.Obliq on each access.
                    return CalcBase.Obliq;
                }
            }
            #endregion
            #endregion
            #region calculator func

            public bool CheckIfExalted(PlanetEnu PlanetNo, int SignNo)
            {
                // Compares SignNo with the integer value of the one exaltation sign listed for
                // each of nine planets. A listed planet in another sign breaks out to the final
                // false, and any planet not listed hits default and returns false.
                switch (PlanetNo)
                {
                    case PlanetEnu.Sun:
                        if (SignNo == (int)Sign.Aries)
                            return true;
                        break;
                    case PlanetEnu.Mercury:
                        if (SignNo == (int)Sign.Virgo)
                            return true;
                        break;
                    case PlanetEnu.Venus:
                        if (SignNo == (int)Sign.Pisces)
                            return true;
                        break;
                    case PlanetEnu.Mars:
                        if (SignNo == (int)Sign.Capricorn)
                            return true;
                        break;
                    case PlanetEnu.Jupiter:
                        if (SignNo == (int)Sign.Cancer)
                            return true;
                        break;
                    case PlanetEnu.Saturn:
                        if (SignNo == (int)Sign.Libra)
                            return true;
                        break;
                    case PlanetEnu.Moon:
                        if (SignNo == (int)Sign.Taurus)
                            return true;
                        break;
                    case PlanetEnu.Rahu:
                        if (SignNo == (int)Sign.Gemini)
                            return true;
                        break;
                    case PlanetEnu.Ketu:
                        if (SignNo == (int)Sign.Sagittarius)
                            return true;
                        break;
                    default:
                        return false;
                }
                return false;
            }
            #region IsPlanetAloneInHouseTillKetu
            public bool IsPlanetAloneInHouseTillKetu(PlanetEnu plnt)
            {
                House hs;
                PlanetEnu pln;
                bool found = false;
                // Check all planet from SUN - KETU [9]
                hs = GetPlanetHouse(plnt);
                // Returns true when no other planet whose enum value lies from Sun through Ketu
                // shares plnt's house. The loop steps the enum with ++, so it depends on those
                // planets having consecutive values; plnt itself is skipped, and the loop stops at
                // the first shared house.
                for (pln = PlanetEnu.Sun; pln <= PlanetEnu.Ketu; pln++)
                {
                    if (pln != plnt)
                    {
                        if (hs == GetPlanetHouse(pln))
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (found)
                    return false;
                else
                    return true;
            }
            #endregion
            #region IsPlanetInOwnSign
            public bool IsPlanetInOwnSign(PlanetEnu plnt)
            {
                // Each test joins a planet check to a sign check with the non-short-circuit & and
                // |, so GetPlanetSign is called for every clause whatever plnt is; only the
                // clauses for plnt's own value can return true. Sun, Moon, Rahu and Ketu have one
                // sign each, the other five planets two.
                if (plnt == PlanetEnu.Sun & GetPlanetSign(plnt) == Sign.Leo)
                    return true;

                if (plnt == PlanetEnu.Moon & GetPlanetSign(plnt) == Sign.Cancer)
                    return true;

                if ((plnt == PlanetEnu.Mars & GetPlanetSign(plnt) == Sign.Aries) | (plnt == PlanetEnu.Mars & GetPlanetSign(plnt) == Sign.Scorpio))
                    return true;

                if ((plnt == PlanetEnu.Mercury & GetPlanetSign(plnt) == Sign.Gemini) | (plnt == PlanetEnu.Mercury & GetPlanetSign(plnt) == Sign.Virgo))
                    return true;

                if ((plnt == PlanetEnu.Jupiter & GetPlanetSign(plnt) == Sign.Sagittarius) | (plnt == PlanetEnu.Jupiter & GetPlanetSign(plnt) == Sign.Pisces))
                    return true;

                if ((plnt == PlanetEnu.Venus & GetPlanetSign(plnt) == Sign.Taurus) | (plnt == PlanetEnu.Venus & GetPlanetSign(plnt) == Sign.Libra))
                    return true;

                if ((plnt == PlanetEnu.Saturn & GetPlanetSign(plnt) == Sign.Capricorn) | (plnt == PlanetEnu.Saturn & GetPlanetSign(plnt) == Sign.Aquarius))
                    return true;

                if ((plnt == PlanetEnu.Rahu & GetPlanetSign(plnt) == Sign.Aquarius))
                    return true;

                if ((plnt == PlanetEnu.Ketu & GetPlanetSign(plnt) == Sign.Scorpio))
                    return true;

                return false;
            }
            #endregion
            #region IsPlanetInOwnHouse
            public bool IsPlanetInOwnHouse(PlanetEnu planet)
            {
                // Delegates entirely to IsPlanetInOwnSign, so it tests signs, not houses.
                if (IsPlanetInOwnSign(planet))
                    return true;

                return false;
            }
            #endregion
            #region IsPlanetInOwnHouseOfAnotherPlanet
            public bool IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu pl1, PlanetEnu pl2)
            {
                // Tests whether pl2 sits in a house paired with pl1: Sun 5th, Moon 4th, Mars 1st
                // and 8th, Mercury and Rahu 3rd and 6th, Jupiter and Ketu 9th and 12th, Venus 2nd
                // and 7th, Saturn 10th and 11th. Only pl2's house from GetPlanetHouse is used, not
                // its sign; a pl1 with no entry gives false.
                if (pl1 == PlanetEnu.Sun & GetPlanetHouse(pl2) == House.Fifth)
                    return true;
                if (pl1 == PlanetEnu.Moon & GetPlanetHouse(pl2) == House.Fourth)
                    return true;
                if (pl1 == PlanetEnu.Mars)
                {
                    if (GetPlanetHouse(pl2) == House.First || GetPlanetHouse(pl2) == House.Eighth)
                        return true;
                }
                if (pl1 == PlanetEnu.Mercury)
                {
                    if (GetPlanetHouse(pl2) == House.Third || GetPlanetHouse(pl2) == House.Sixth)
                        return true;
                }
                if (pl1 == PlanetEnu.Jupiter)
                {
                    if (GetPlanetHouse(pl2) == House.Ninth || GetPlanetHouse(pl2) == House.Twelfth)
                        return true;
                }
                if (pl1 == PlanetEnu.Venus)
                {
                    if (GetPlanetHouse(pl2) == House.Second || GetPlanetHouse(pl2) == House.Seventh)
                        return true;
                }
                if (pl1 == PlanetEnu.Saturn)
                {
                    if (GetPlanetHouse(pl2) == House.Tenth || GetPlanetHouse(pl2) == House.Eleventh)
                        return true;
                }
                if (pl1 == PlanetEnu.Rahu)
                {
                    if (GetPlanetHouse(pl2) == House.Third || GetPlanetHouse(pl2) == House.Sixth)
                        return true;
                }
                if (pl1 == PlanetEnu.Ketu)
                {
                    if (GetPlanetHouse(pl2) == House.Ninth || GetPlanetHouse(pl2) == House.Twelfth)
                        return true;
                }
                return false;
            }
            #endregion
            #region IsPlanetInSignOfAnotherPlanet
            public bool IsPlanetInSignOfAnotherPlanet(PlanetEnu pl1, PlanetEnu pl2)
            {
                // Takes pl2's sign from GetPlanetSign, finds that sign's lord with GetSignLord and
                // compares it with pl1; passing the same planet twice tells whether it occupies a
                // sign it rules.
                if (GetSignLord(GetPlanetSign(pl2)) == pl1)
                    return true;

                return false;
            }
            #endregion
            #region  IsPlanetExalted
            public bool IsPlanetExalted(PlanetEnu pl)
            {
                // Reads pl's current sign and passes its integer value to CheckIfExalted.
                return CheckIfExalted(pl, (int)(GetPlanetSign(pl)));
            }
            #endregion
            #region IsPlanetInNeutralSign
            public bool IsPlanetInNeutralSign(PlanetEnu pl, Sign sign)
            {
                // Checks the supplied sign against a fixed neutral-sign list per planet; the sign
                // is taken as given, not read from the chart. Sun and Rahu have no list and always
                // return false.
                if (pl == PlanetEnu.Moon)
                {
                    if (sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                if (pl == PlanetEnu.Mars)
                {
                    if (sign == Sign.Taurus || sign == Sign.Gemini || sign == Sign.Virgo || sign == Sign.Libra)
                        return true;
                }
                if (pl == PlanetEnu.Mercury)
                {
                    if (sign == Sign.Sagittarius || sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                if (pl == PlanetEnu.Jupiter)
                {
                    if (sign == Sign.Gemini || sign == Sign.Virgo || sign == Sign.Aquarius)
                        return true;
                }
                if (pl == PlanetEnu.Venus)
                {
                    if (sign == Sign.Aries || sign == Sign.Cancer || sign == Sign.Scorpio)
                        return true;
                }
                if (pl == PlanetEnu.Saturn)
                {
                    if (sign == Sign.Cancer || sign == Sign.Sagittarius || sign == Sign.Pisces)
                        return true;
                }
                if (pl == PlanetEnu.Ketu)
                {
                    if (sign == Sign.Cancer || sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                return false;
            }
            #endregion
            #region IsPlanetInNeutralSign
            public bool IsPlanetInNeutralSign(PlanetEnu pl)
            {
                Sign sign;
                // Same table as the two-argument overload, applied to the sign GetPlanetSign
                // returns for pl; the two copies must be changed together to stay consistent.
                sign = GetPlanetSign(pl);
                if (pl == PlanetEnu.Moon)
                {
                    if (sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                if (pl == PlanetEnu.Mars)
                {
                    if (sign == Sign.Taurus || sign == Sign.Gemini || sign == Sign.Virgo || sign == Sign.Libra)
                        return true;
                }
                if (pl == PlanetEnu.Mercury)
                {
                    if (sign == Sign.Sagittarius || sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                if (pl == PlanetEnu.Jupiter)
                {
                    if (sign == Sign.Gemini || sign == Sign.Virgo || sign == Sign.Aquarius)
                        return true;
                }
                if (pl == PlanetEnu.Venus)
                {
                    if (sign == Sign.Aries || sign == Sign.Cancer || sign == Sign.Scorpio)
                        return true;
                }
                if (pl == PlanetEnu.Saturn)
                {
                    if (sign == Sign.Cancer || sign == Sign.Sagittarius || sign == Sign.Pisces)
                        return true;
                }
                if (pl == PlanetEnu.Ketu)
                {
                    if (sign == Sign.Cancer || sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                return false;
            }
            #endregion
            #region IsPlanetInEnemyHouse
            public bool IsPlanetInEnemyHouse(PlanetEnu pl, Sign sign)
            {
                // An else-if chain keyed on pl, so only that planet's list is checked. Despite the
                // name it compares a sign, not a house, and a planet with no branch returns false.
                if (pl == PlanetEnu.Sun)
                {
                    if (sign == Sign.Taurus || sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                else if (pl == PlanetEnu.Moon)
                {
                    if (sign == Sign.Gemini || sign == Sign.Virgo || sign == Sign.Libra)
                        return true;
                }
                else if (pl == PlanetEnu.Mars)
                {
                    if (sign == Sign.Aquarius)
                        return true;
                }
                else if (pl == PlanetEnu.Mercury)
                {
                    if (sign == Sign.Aries || sign == Sign.Cancer || sign == Sign.Scorpio)
                        return true;
                }
                else if (pl == PlanetEnu.Jupiter)
                {
                    if (sign == Sign.Taurus || sign == Sign.Libra)
                        return true;
                }
                else if (pl == PlanetEnu.Venus)
                {
                    if (sign == Sign.Leo || sign == Sign.Sagittarius)
                        return true;
                }
                else if (pl == PlanetEnu.Saturn)
                {
                    if (sign == Sign.Leo || sign == Sign.Scorpio)
                        return true;
                }
                else if (pl == PlanetEnu.Rahu)
                {
                    if (sign == Sign.Taurus || sign == Sign.Libra || sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                else if (pl == PlanetEnu.Ketu)
                {
                    if (sign == Sign.Taurus || sign == Sign.Virgo || sign == Sign.Libra)
                        return true;
                }
                return false;
            }
            #endregion
            #region  IsPlanetInFriendHouse
            public bool IsPlanetInFriendHouse(PlanetEnu pl, Sign sign)
            {
                // Same structure as IsPlanetInEnemyHouse with a friend-sign list per planet; any
                // planet without a branch returns false, and the sign passed in is taken as given
                // rather than read from the chart.
                if (pl == PlanetEnu.Sun)
                {
                    if (sign == Sign.Gemini || sign == Sign.Cancer || sign == Sign.Virgo || sign == Sign.Scorpio || sign == Sign.Sagittarius)
                        return true;
                }
                else if (pl == PlanetEnu.Moon)
                {
                    if (sign == Sign.Aries || sign == Sign.Leo || sign == Sign.Sagittarius || sign == Sign.Pisces)
                        return true;
                }
                else if (pl == PlanetEnu.Mars)
                {
                    if (sign == Sign.Leo || sign == Sign.Sagittarius || sign == Sign.Pisces)
                        return true;
                }
                else if (pl == PlanetEnu.Jupiter)
                {
                    if (sign == Sign.Aries || sign == Sign.Leo || sign == Sign.Scorpio)
                        return true;
                }
                else if (pl == PlanetEnu.Venus)
                {
                    if (sign == Sign.Gemini || sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                else if (pl == PlanetEnu.Saturn)
                {
                    if (sign == Sign.Taurus || sign == Sign.Gemini || sign == Sign.Virgo)
                        return true;
                }
                else if (pl == PlanetEnu.Rahu)
                {
                    if (sign == Sign.Taurus || sign == Sign.Libra || sign == Sign.Capricorn || sign == Sign.Aquarius)
                        return true;
                }
                else if (pl == PlanetEnu.Ketu)
                {
                    if (sign == Sign.Aries || sign == Sign.Leo || sign == Sign.Scorpio)
                        return true;
                }
                return false;
            }
            #endregion

            #endregion
        }
        #endregion

    }
}
