/*
 * Scores and classifies a chart's planets, houses and signs, and derives birth-time periods and
 * planetary states, all inside the nested BasicAstroFactors class. Planet and house strengths are
 * additive point tallies built from the class's boolean placement and aspect tests, and the rating
 * methods sort those tallies into PlanetStrength levels; the sign rating in turn builds on its
 * lord's planet rating. The planet-range methods walk the PlanetEnu members in enum order from Sun
 * up to Ketu, or up to Pluto when outer bodies are wanted. The chogadia and hora lookups take
 * period starts and spans from a Daily helper built over this instance and match the birth time
 * against them. Each avastha method runs an ordered chain of tests in which the first match wins.
 */
using System;
using System.Collections.Generic;
using static HoroCalc202x2.HoroCalc;
using System.Globalization;

namespace HoroCalc202x2
{
    public partial class HoroCalc
    {
        #region "Class: Basic Astronomical Factors"

        public partial class BasicAstroFactors
        {
            /// <summary>
            /// Adds signed points for each test that holds; the tests are independent, so one
            /// planet can score several at once. For example, exalted (+5) and aspected by an enemy
            /// (-1) gives 4.
            /// </summary>
            public int GetPlanetStrength(PlanetEnu planet)
            {
                int res = 0;
                if (IsPlanetAspectedByBenefic(planet)) res += 1;
                if (IsPlanetAspectedByEnemy(planet)) res -= 1;
                if (IsPlanetAspectedByFriend(planet)) res += 1;
                if (IsPlanetAspectedByMalefic(planet, true)) res -= 1;
                if (IsPlanetDebilitated(planet)) res -= 5;
                if (IsPlanetExalted(planet)) res += 5;
                if (IsPlanetInEnemySign(planet)) res -= 3;
                if (IsPlanetInFriendSign(planet)) res += 3;
                if (IsPlanetInGreatEnemyHouse(planet)) res -= 3;
                if (IsPlanetInGreatFriendHouse(planet)) res += 3;
                if (IsPlanetInOwnSign(planet)) res += 4;
                if (IsPlanetWithFriend(planet)) res += 1;
                if (IsPlanetWithEnemy(planet)) res -= 1;
                if (IsPlanetMoolTrikona(planet)) res += 2;
                return res;
            }
            /// <summary>
            /// Bands the tally: 5 and up is Very_Strong, 1 to 4 Strong, 0 Normal, -1 to -3 Weak,
            /// and -4 or lower Very_Weak.
            /// </summary>
            public PlanetStrength GetPlanetStrengthRating(PlanetEnu planet)
            {
                var res = GetPlanetStrength(planet);
                if (res >= 5) return PlanetStrength.Very_Strong;
                if (res > 0) return PlanetStrength.Strong;
                if (res == 0) return PlanetStrength.Normal;
                if (res >= -3) return PlanetStrength.Weak;
                if (res < -3) return PlanetStrength.Very_Weak;
                return PlanetStrength.Normal;
            }
            /// <summary>
            /// Lord tests use GetHouseLord, and occupant tests score once per condition however
            /// many occupants meet it. A lord sitting in its own house is also among the occupants,
            /// so its own sign state counts too. Example: lord at home (+5), an exalted occupant
            /// (+4) and a malefic aspect (-2) give 7.
            /// </summary>
            public int GetHouseStrength(House house)
            {
                int res = 0;
                if (IsPlanetAspecting(GetHouseLord(house), house)) res += 3;
                if (GetPlanetHouse(GetHouseLord(house)) == house) res += 5;
                if (IsHouseAspectedByBenefics(house)) res += 2;
                if (IsHouseAspectedByMalefics(house)) res -= 2;
                if (IsHouseHavingRetroGradePlanet(house)) res -= 1;
                var pls = GetPlanetsInAHouse(house);
                if (pls.Exists(x => IsPlanetMoolTrikona(x))) res += 5;
                if (pls.Exists(x => IsPlanetExalted(x))) res += 4;
                if (pls.Exists(x => IsPlanetInFriendSign(x))) res += 3;
                if (pls.Exists(x => IsPlanetInNeutralSign(x, GetPlanetSign(x)))) res += 2;
                if (pls.Exists(x => IsPlanetInEnemySign(x))) res -= 1;
                if (pls.Exists(x => IsPlanetDebilitated(x))) res -= 2;
                if (pls.Exists(x => IsPlanetWithEnemy(x))) res -= 3;
                return res;
            }
            /// <summary>
            /// Bands the house tally into the same PlanetStrength scale: -8 or lower Very_Weak, -7
            /// to -1 Weak, 0 Normal, 1 to 7 Strong, 8 and up Very_Strong; the total of 7 in the
            /// GetHouseStrength example rates Strong.
            /// </summary>
            public PlanetStrength GetHouseStrengthRating(House house)
            {
                var res = GetHouseStrength(house);
                if (res <= -8) return PlanetStrength.Very_Weak;
                if (res < 0) return PlanetStrength.Weak;
                if (res == 0) return PlanetStrength.Normal;
                if (res >= 8) return PlanetStrength.Very_Strong;
                if (res >= 0) return PlanetStrength.Strong;
                return PlanetStrength.Normal;
            }
            /// <summary>
            /// Each of these house-group methods returns a new list, so a caller may change it
            /// freely. The groups overlap: First is also a trikona, and Sixth, Eighth and Twelfth
            /// each belong to more than one group.
            /// </summary>
            public List<House> GetKendras()
            {
                return new List<House>() { House.First, House.Fourth, House.Seventh, House.Tenth };
            }
            public List<House> GetDusthanas()
            {
                return new List<House>() { House.Sixth, House.Eighth, House.Twelfth };
            }
            public List<House> GetPanapharas()
            {
                return new List<House>() { House.Second, House.Fifth, House.Eighth, House.Eleventh };
            }
            public List<House> GetApoklimas()
            {
                return new List<House>() { House.Third, House.Sixth, House.Ninth, House.Twelfth };
            }
            public List<House> GetTrikonas()
            {
                return new List<House>() { House.First, House.Fifth, House.Ninth };
            }
            /// <summary>
            /// Counts inclusively from pl2's house to pl1's house, adding 12 when pl1's house
            /// number is lower so that the count always runs forward. Example: pl2 in the 10th and
            /// pl1 in the 3rd gives 15 - 10 + 1 = 6, so pl1 is sixth from pl2; both planets in the
            /// same house give 1.
            /// </summary>
            public House GetPlanetDistance(PlanetEnu pl1, PlanetEnu pl2)
            {
                int h1 = (int)GetPlanetHouse(pl1);
                int h2 = (int)GetPlanetHouse(pl2);
                if (h1 < h2) h1 += 12;
                return (House)((int)Functions.Expunger12<int>(h1 - h2 + 1));
            }
            /// <summary>
            /// Same inclusive count as the overload above, this time from the planet's house to hs.
            /// </summary>
            public House GetPlanetDistance(House hs, PlanetEnu pl)
            {
                int h1 = (int)hs;
                int h2 = (int)GetPlanetHouse(pl);
                if (h1 < h2) h1 += 12;
                return (House)((int)Functions.Expunger12<int>(h1 - h2 + 1));
            }
            /// <summary>
            /// Counts inclusively: a Distance of 1 names referenceHouse itself, because one is
            /// taken away before Functions.Expunger12 reduces the sum.
            /// </summary>
            public House GetHouseFrom(House referenceHouse, int Distance)
            {
                return (House)((int)Functions.Expunger12<int>((int)referenceHouse + Distance - 1));
            }
            /// <summary>
            /// Walks PlanetEnu by value, so the enum order decides which bodies lie between Sun and
            /// the chosen upper bound.
            /// </summary>
            public List<PlanetEnu> GetPlanetsInKendras(bool includeUraNepPlu = false)
            {
                var res = new List<PlanetEnu>();
                PlanetEnu pluvalue;
                if (includeUraNepPlu)
                    pluvalue = PlanetEnu.Pluto;
                else pluvalue = PlanetEnu.Ketu;

                for (PlanetEnu cntr = PlanetEnu.Sun; cntr <= pluvalue; cntr++)
                {
                    if (IsPlanetInKendra(cntr)) res.Add(cntr);
                }
                return res;
            }
            /// <summary>
            /// Uses the same Sun-to-Ketu or Sun-to-Pluto range as GetPlanetsInKendras.
            /// </summary>
            public List<PlanetEnu> GetPlanetsAspectingHouse(House house, bool includeUraNepPlu = false)
            {
                var res = new List<PlanetEnu>();
                PlanetEnu pluvalue;
                if (includeUraNepPlu)
                    pluvalue = PlanetEnu.Pluto;
                else pluvalue = PlanetEnu.Ketu;

                for (PlanetEnu cntr = PlanetEnu.Sun; cntr <= pluvalue; cntr++)
                {
                    if (IsPlanetAspecting(cntr, house)) res.Add(cntr);
                }
                return res;
            }
            public List<PlanetEnu> GetPlanetsAspectingSign(Sign sign, bool includeUraNepPlu = false)
            {
                var res = new List<PlanetEnu>();
                PlanetEnu pluvalue;
                if (includeUraNepPlu)
                    pluvalue = PlanetEnu.Pluto;
                else pluvalue = PlanetEnu.Ketu;

                for (PlanetEnu cntr = PlanetEnu.Sun; cntr <= pluvalue; cntr++)
                {
                    if (IsPlanetAspecting(cntr, sign)) res.Add(cntr);
                }
                return res;
            }
            /// <summary>
            /// Tests only the given planets, in the order supplied; an empty list gives an empty
            /// result.
            /// </summary>
            public List<PlanetEnu> GetPlanetsAspectingSign(Sign sign, List<PlanetEnu> planets)
            {
                var res = new List<PlanetEnu>();
                foreach (PlanetEnu cntr in planets)
                {
                    if (IsPlanetAspecting(cntr, sign)) res.Add(cntr);
                }
                return res;
            }
            /// <summary>
            /// Works at house level, so it reports every planet that aspects the house holding the
            /// planet.
            /// </summary>
            public List<PlanetEnu> GetPlanetsAspectingPlanet(PlanetEnu planet, bool includeUraNepPlu = false)
            {
                var pl = GetPlanetHouse(planet);
                return GetPlanetsAspectingHouse(pl, includeUraNepPlu);
            }
            /// <summary>
            /// The lord's rating adds -2 to +2, Normal adding nothing. A benefic occupant adds 1,
            /// and the malefic test runs only when no benefic is present. Example: a Weak lord (-1)
            /// plus a benefic occupant (+1) gives 0, which is Normal.
            /// </summary>
            public PlanetStrength GetSignStrengthRating(Sign sign)
            {
                int value = 0;
                switch (GetPlanetStrengthRating(GetSignLord(sign)))
                {
                    case PlanetStrength.Strong: value += 1; break;
                    case PlanetStrength.Very_Strong: value += 2; break;
                    case PlanetStrength.Very_Weak: value -= 2; break;
                    case PlanetStrength.Weak: value -= 1; break;
                }
                if (IsSignHavingBenefic(sign)) value += 1;
                else
                  if (IsSignHavingMalefic(sign)) value -= 1;
                // Value lies between -3 and 3 here: 2 or more is Very_Strong, 1 Strong, 0 Normal,
                // -1 Weak, -2 or less Very_Weak.
                if (value >= 2) return PlanetStrength.Very_Strong;
                if (value > 0) return PlanetStrength.Strong;
                if (value == 0) return PlanetStrength.Normal;
                if (value == -1) return PlanetStrength.Weak;
                if (value < -1) return PlanetStrength.Very_Weak;
                return PlanetStrength.Normal;
            }
            public List<PlanetEnu> GetPlanetsInTrikona(bool IncludeUraNepPlu)
            {
                var res = new List<PlanetEnu>();
                var v = PlanetEnu.Pluto;
                if (!IncludeUraNepPlu)
                    v = PlanetEnu.Ketu;
                for (PlanetEnu cntr = PlanetEnu.Sun; cntr <= v; cntr++)
                {
                    if (IsPlanetInTrikona(cntr)) res.Add(cntr);
                }
                return res;
            }
            /// <summary>
            /// Fixed membership, independent of the chart; Sun appears in neither this list nor
            /// GetBenefics.
            /// </summary>
            public List<PlanetEnu> GetMalefics()
            {
                return new List<PlanetEnu>() { PlanetEnu.Saturn, PlanetEnu.Rahu, PlanetEnu.Ketu, PlanetEnu.Mars };
            }
            public List<PlanetEnu> GetBenefics()
            {
                return new List<PlanetEnu>() { PlanetEnu.Venus, PlanetEnu.Jupiter, PlanetEnu.Mercury, PlanetEnu.Moon };
            }
            /// <summary>
            /// Same three houses as GetDusthanas.
            /// </summary>
            public List<House> GetTrikhaHouses()
            {
                return new List<House>() { House.Sixth, House.Eighth, House.Twelfth };
            }
            /// <summary>
            /// Only the first period's span is read; the eight night periods split whatever of 24
            /// hours the eight day periods leave. Example: day span 1.625 gives (24 - 13) / 8 =
            /// 1.375 hours for each night period.
            /// </summary>
            public Chogadia GetChogadia()
            {
                var o = new Daily(this);
                var dayPeriodSpan = o.GetChogadiaSpan(1);
                var nightPeriodSpan = (24 - dayPeriodSpan * 8) / 8;

                DateTime birthDate = CalcBase.BirthDetails.GetBirthDate();

                // Decimal hours, the scale of the start values from Daily: 9:30 is 9.5.
                double bHr = birthDate.Hour + birthDate.Minute / 60.0;
                // Before sunrise the time belongs to the previous weekday's night, past its 24.
                if (bHr < o.GetChogadiaStart(1)) { bHr += 24; birthDate = birthDate.AddDays(-1); }
                // Periods 1 to 8 use the day span and 9 to 16 the night span. Both ends are
                // inclusive, so a time exactly on a boundary gets the earlier period; if nothing
                // matches, Amrit is returned.
                for (int i = 1; i <= 16; i++)
                {
                    var n = o.GetChogadiaName(i, birthDate.DayOfWeek);
                    var start = o.GetChogadiaStart(i);
                    var end = start + (i <= 8 ? dayPeriodSpan : nightPeriodSpan);
                    if (bHr >= start && bHr <= end)
                    {

                        return n;
                    }
                }
                return Chogadia.Amrit;
            }
            /// <summary>
            /// Same scheme as GetChogadia with twelve day and twelve night horas. Example: a first
            /// hora of 13/12 hours leaves (24 - 13) / 12 = 11/12 hour for each night hora; seconds
            /// are ignored in the birth time.
            /// </summary>
            public Hora GetHora()
            {
                var o = new Daily(this);
                var hour1 = o.GetHoraSpan(1);
                var hour2 = (24 - hour1 * 12) / 12;

                DateTime birthDate = CalcBase.BirthDetails.GetBirthDate();

                double bHr = birthDate.Hour + birthDate.Minute / 60.0;
                // Shifting before sunrise moves both the hour and the weekday used to name the
                // hora.
                if (bHr < o.GetHoraStart(1)) { bHr += 24; birthDate = birthDate.AddDays(-1); }
                for (int i = 1; i <= 24; i++)
                {
                    var n = o.GetHoraName(i, birthDate.DayOfWeek);
                    var start = o.GetHoraStart(i);
                    var end = start + (i <= 12 ? hour1 : hour2);
                    if (bHr >= start && bHr <= end)
                    {

                        return n;
                    }
                }
                return Hora.Sun;
            }
            /// <summary>
            /// Count 0 returns the same sign and 1 the next. Only one 12 is subtracted, so the
            /// result stays within 1 to 12 only for counts from 0 to 12. Example: 10 plus 4 is 14,
            /// which becomes 2.
            /// </summary>
            public Sign GetSignCountingFromSign(Sign sign, int count)
            {
                int v = (int)sign;
                v += count;
                if (v > 12) v -= 12;
                return (Sign)v;
            }
            /// <summary>
            /// Same one-step wrap as GetSignCountingFromSign; unlike GetHouseFrom, count 1 moves to
            /// the next house.
            /// </summary>
            public House GetHouseCountingFromHouse(House house, int count)
            {
                int v = (int)house;
                v += count;
                if (v > 12) v -= 12;
                return (House)v;
            }
            public List<PlanetEnu> GetAllPlanets(bool incuranepplu = false)
            {
                PlanetEnu v = PlanetEnu.Ketu;
                var res = new List<PlanetEnu>();
                if (incuranepplu) v = PlanetEnu.Pluto;
                for (PlanetEnu cntr = PlanetEnu.Sun; cntr <= v; cntr++)
                {
                    res.Add(cntr);
                }
                return res;
            }
            /// <summary>
            /// Includes the outer bodies, since GetAllPlanets is called with true, and leaves out
            /// pl itself.
            /// </summary>
            public List<PlanetEnu> GetPlanetsWithAPlanet(PlanetEnu pl)
            {
                var res = new List<PlanetEnu>();
                var hs = GetPlanetHouse(pl);

                foreach (PlanetEnu p in GetAllPlanets(true))
                {
                    if ((p != pl) && (GetPlanetHouse(p) == hs)) res.Add(p);
                }
                return res;
            }
            /// <summary>
            /// Every third sign from Aries is Chara, every third from Taurus Sthira, and every
            /// third from Gemini Ubhaya; a value outside these twelve falls back to Chara.
            /// </summary>
            public SignClass GetSignClass(PlanetEnu planet)
            {
                switch (GetPlanetSign(planet))
                {
                    case Sign.Aries:
                    case Sign.Cancer:
                    case Sign.Libra:
                    case Sign.Capricorn: return SignClass.Chara;
                    case Sign.Taurus:
                    case Sign.Leo:
                    case Sign.Scorpio:
                    case Sign.Aquarius: return SignClass.Sthira;
                    case Sign.Gemini:
                    case Sign.Virgo:
                    case Sign.Sagittarius:
                    case Sign.Pisces: return SignClass.Ubhaya;
                }

                return SignClass.Chara;
            }
            /// <summary>
            /// Counts inclusively from this chart's Nakshatra to nak, so the same mansion gives 1.
            /// A nak earlier than Nakshatra sends a negative number to ExpungeCustom, and the
            /// result after the second reduction, by 9, is cast to Tara.
            /// </summary>
            public Tara GetNavTara(Nakshatras nak)
            {
                int curr = (int)Nakshatra;
                return (Tara)(int)Functions.ExpungeCustom((int)Functions.ExpungeCustom((int)nak - curr + 1, 27), 9);
            }
            /// <summary>
            /// Splits the sign into five 6-degree bands with inclusive upper ends, so exactly 6
            /// degrees still falls in the first band. Odd signs run Mars, Saturn, Jupiter, Mercury,
            /// Venus and even signs the reverse; 14 degrees in an even sign gives Jupiter. Position
            /// and sign come from Planets, not from GetPlanetSign.
            /// </summary>
            public PlanetEnu GetPanchamamshaLord(PlanetEnu pl)
            {
                double longitude = Planets.Position(pl);
                double degreeInSign = GetKrishamsha(longitude);
                bool isOddSign;
                if ((int)Planets.Sign(pl) % 2 == 0)
                    isOddSign = false;
                else isOddSign = true;
                if (isOddSign)
                {
                    if (degreeInSign <= 6) return PlanetEnu.Mars;
                    if (degreeInSign <= 12) return PlanetEnu.Saturn;
                    if (degreeInSign <= 18) return PlanetEnu.Jupiter;
                    if (degreeInSign <= 24) return PlanetEnu.Mercury;
                    return PlanetEnu.Venus;
                }

                if (degreeInSign <= 6) return PlanetEnu.Venus;
                if (degreeInSign <= 12) return PlanetEnu.Mercury;
                if (degreeInSign <= 18) return PlanetEnu.Jupiter;
                if (degreeInSign <= 24) return PlanetEnu.Saturn;
                return PlanetEnu.Mars;
            }
            /// <summary>
            /// Its callers compare the result against degrees 0 to 30 within a sign.
            /// </summary>
            public double GetKrishamsha(double deg)
            {
                return Functions.Expunger<double>(deg, 30);
            }
            public Daily.Rudrakshas GetRudrakshaForNakshatra(Nakshatras nak)
            {
                // Mansions numbered 1 to 27; each bead repeats every nine mansions.
                switch ((int)nak)
                {
                    case 4:
                    case 13:
                    case 22: return Daily.Rudrakshas.Mukhi2;
                    case 2:
                    case 11:
                    case 20: return Daily.Rudrakshas.Mukhi6;
                    case 3:
                    case 12:
                    case 21: return Daily.Rudrakshas.Mukhi1;
                    case 5:
                    case 14:
                    case 23: return Daily.Rudrakshas.Mukhi3;
                    case 6:
                    case 15:
                    case 24: return Daily.Rudrakshas.Mukhi8;
                    case 7:
                    case 16:
                    case 25: return Daily.Rudrakshas.Mukhi5;
                    case 8:
                    case 17:
                    case 26: return Daily.Rudrakshas.Mukhi7;
                    case 9:
                    case 18:
                    case 27: return Daily.Rudrakshas.Mukhi4;
                    case 1:
                    case 10:
                    case 19: return Daily.Rudrakshas.Mukhi9;
                }
                // A value outside 1 to 27 lands here and gets the same bead as mansions 3, 12 and
                // 21.
                return Daily.Rudrakshas.Mukhi1;
            }
            /// <summary>
            /// Order decides overlaps: exaltation wins over an enemy sign, and a debilitated planet
            /// in a friend's or neutral sign gets Swapna, because those tests come first.
            /// </summary>
            public Avastha3 GetPlanetAvastha3(PlanetEnu pl)
            {

                var sign = GetPlanetSign(pl);
                if (IsPlanetExalted(pl) || IsPlanetInOwnHouse(pl)) return Avastha3.Jagrata;
                if (IsPlanetInFriendHouse(pl, sign) || IsPlanetInNeutralSign(pl, sign)) return Avastha3.Swapna;
                if (IsPlanetInEnemyHouse(pl, sign) || IsPlanetDebilitated(pl)) return Avastha3.Supta;
                return Avastha3.None;
            }
            /// <summary>
            /// Six-degree bands with inclusive upper ends; odd signs go from Baala to Mrita and
            /// even signs the reverse. Example: 20 degrees is Vriddha in an odd sign but Kumar in
            /// an even one. A degree below 0 or above 30 yields None.
            /// </summary>
            public Avastha5 GetPlanetAvastha5(PlanetEnu pl)
            {
                double sign = (int)GetPlanetSign(pl);
                var x = Functions.ExpungeCustom(CalcBase.GetPlanetPos(pl), 30);
                if ((sign % 2) != 0)
                {
                    if (x >= 0.0 && x <= 6.0) return Avastha5.Baala;
                    if (x >= 0.0 && x <= 12.0) return Avastha5.Kumar;
                    if (x >= 0.0 && x <= 18.0) return Avastha5.Yuva;
                    if (x >= 0.0 && x <= 24.0) return Avastha5.Vriddha;
                    if (x >= 0.0 && x <= 30.0) return Avastha5.Mrita;
                }
                else
                {
                    if (x >= 0.0 && x <= 6.0) return Avastha5.Mrita;
                    if (x >= 0.0 && x <= 12.0) return Avastha5.Vriddha;
                    if (x >= 0.0 && x <= 18.0) return Avastha5.Yuva;
                    if (x >= 0.0 && x <= 24.0) return Avastha5.Kumar;
                    if (x >= 0.0 && x <= 30.0) return Avastha5.Baala;
                }
                return Avastha5.None;
            }
            /// <summary>
            /// First match wins. Jupiter always meets the Mudita test, because its sign equals
            /// Jupiter's sign.
            /// </summary>
            public Avastha6 GetPlanetAvastha6(PlanetEnu pl)
            {
                var sign = GetPlanetSign(pl);
                if (IsPlanetExalted(pl)) return Avastha6.Garvita;
                if (IsPlanetInOwnHouse(pl, sign) || IsPlanetInFriendHouse(pl, sign) || sign == GetPlanetSign(PlanetEnu.Jupiter)) return Avastha6.Mudita;
                // The inner test has no else, so a fifth-house planet that shares no sign with
                // those bodies goes on to the later checks.
                if (GetPlanetHouse(pl) == House.Fifth)
                    if (GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Rahu) || GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Ketu) ||
                        GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Sun) || GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Saturn) ||
                       GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Mars))
                        return Avastha6.Lajjita;

                // Sharing Saturn's sign counts only for planets other than Saturn.
                if (IsPlanetInEnemyHouse(pl, GetPlanetSign(pl)) || IsPlanetWithEnemy(pl) || IsPlanetAspectedByEnemy(pl) ||
                    (GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Saturn) && (pl != PlanetEnu.Saturn))) return Avastha6.Kshudita;

                // Needs a water sign and a benefic aspect, and also no malefic aspect.
                if ((GetSignElement(GetPlanetSign(pl)) == Element.Water) && (IsPlanetAspectedByBenefic(pl)) && (!IsPlanetAspectedByMalefic(pl, true))) return Avastha6.Trishita;
                // Kshobhit needs both a shared sign with the Sun and some malefic or enemy
                // contact, by aspect or by sitting together.
                if (GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Sun))
                    if (IsPlanetAspectedByMalefic(pl, true) || IsPlanetWithMalefic(pl, true) || IsPlanetAspectedByEnemy(pl) || IsPlanetWithEnemy(pl)) return Avastha6.Kshobhit;

                return Avastha6.None;
            }
            /// <summary>
            /// First match wins, so for example a planet in an enemy house is Dhukhita even when it
            /// also sits with a malefic or shares the Sun's sign.
            /// </summary>
            public Avastha9 GetPlanetAvastha9(PlanetEnu pl)
            {
                var sign = GetPlanetSign(pl);
                if (IsPlanetExalted(pl)) return Avastha9.Deepta;
                if (IsPlanetInOwnHouse(pl)) return Avastha9.Swastha;
                if (IsPlanetInEnemyHouse(pl, GetPlanetSign(pl))) return Avastha9.Dhukhita;
                if (IsPlanetInGreatFriendHouse(pl)) return Avastha9.Pramudita;
                if (IsPlanetInFriendHouse(pl, GetPlanetSign(pl))) return Avastha9.Shanta;
                if (IsPlanetInNeutralSign(pl, GetPlanetSign(pl))) return Avastha9.Deena;
                if (IsPlanetWithMalefic(pl, true)) return Avastha9.Vikal;
                if (IsPlanetDebilitated(pl) || IsPlanetInGreatEnemyHouse(pl)) return Avastha9.Khala;
                if ((GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Sun) && pl != PlanetEnu.Sun)) return Avastha9.Kupita;

                return Avastha9.None;
            }
            public Avastha10 GetPlanetAvastha10(PlanetEnu pl)
            {
                if (IsPlanetExalted(pl)) return Avastha10.Deepta;
                if (IsPlanetInOwnHouse(pl)) return Avastha10.Swastha;
                if (IsPlanetInFriendHouse(pl, GetPlanetSign(pl))) return Avastha10.Harshita;
                // Once the earlier tests fail, any planet in one of these seven signs is Shanta,
                // whatever its other contacts.
                if (GetPlanetSign(pl) == Sign.Taurus || GetPlanetSign(pl) == Sign.Gemini || GetPlanetSign(pl) == Sign.Cancer ||
                    GetPlanetSign(pl) == Sign.Virgo || GetPlanetSign(pl) == Sign.Libra || GetPlanetSign(pl) == Sign.Sagittarius ||
                    GetPlanetSign(pl) == Sign.Pisces) return Avastha10.Shanta;

                // Raw difference of longitudes with no wrap past 360, so it is negative whenever
                // the planet's longitude is below the Sun's.
                var s = CalcBase.GetPlanetPos(pl) - CalcBase.GetPlanetPos(PlanetEnu.Sun);
                // Degree windows, inclusive at both ends: Mercury and Venus 7 to 8, Mars 8 to 9,
                // Jupiter and Saturn 9 to 10, Moon 12 to 13; any other planet is never Shakta.
                var isShaktaDistance = (pl == PlanetEnu.Mercury || pl == PlanetEnu.Venus) ? ((s >= 7 && s <= 8)) : (pl == PlanetEnu.Mars) ? (s >= 8 && s <= 9) : (pl == PlanetEnu.Jupiter || pl == PlanetEnu.Saturn) ? (s >= 9 && s <= 10) : pl == PlanetEnu.Moon ? (s >= 12 && s <= 13) : false;
                if (isShaktaDistance) return Avastha10.Shakta;

                if (GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Mars) || GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Saturn) ||
                    GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Rahu) || GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Ketu)) return Avastha10.Peedita;
                if (IsPlanetInEnemyHouse(pl, GetPlanetSign(pl))) return Avastha10.Bheeta;

                if (IsPlanetCombust(pl)) return Avastha10.Vikala;
                if (IsPlanetDebilitated(pl)) return Avastha10.Khala;

                return Avastha10.None;
            }
            public Avastha12 GetPlanetAvastha12(PlanetEnu pl)
            {
                double res;
                int tres;
                // The day runs from the previous day's sunrise to this day's sunrise, both at the
                // birth latitude and longitude with minutes scaled by 100 rather than 60 (30
                // minutes adds 0.30); a birth after this day's sunrise takes the day from it to
                // the next sunrise.
                DateTime prevSunrise = CalcBase.GetPlanetRiseTime(CalcBase.BirthDetails.GetBirthDate().AddDays(-1), CalcBase.BirthDetails.LatDeg + (CalcBase.BirthDetails.LatMT / 100d), CalcBase.BirthDetails.LongDeg + (CalcBase.BirthDetails.LongMT / 100d), PlanetEnu.Sun);
                DateTime sunrise = CalcBase.GetPlanetRiseTime(CalcBase.BirthDetails.GetBirthDate(), CalcBase.BirthDetails.LatDeg + (CalcBase.BirthDetails.LatMT / 100d), CalcBase.BirthDetails.LongDeg + (CalcBase.BirthDetails.LongMT / 100d), PlanetEnu.Sun);
                if (CalcBase.BirthDetails.GetBirthDate() >= sunrise) (prevSunrise, sunrise) = (sunrise, CalcBase.GetSunriseTime(1));

                // Length of the chosen sunrise-to-sunrise day, which scales the birth moment into
                // sixtieths of that day.
                double dayHours = (sunrise.Subtract(prevSunrise)).TotalHours;
                double hoursSincePrevSunrise = CalcBase.BirthDetails.GetBirthDate().Subtract(prevSunrise).TotalHours;
                res = ((hoursSincePrevSunrise / dayHours)) * 60;
                // Rounds any fraction up: 15.0 stays 15, while 15.25 becomes 16.
                if (res != (int)res) res = (int)res + 1;
                var pNak = GetPlanetNakshatra(pl);
                var astroSerial = GetPlanetAstroSerial(pl);
                // Ninths of the sign in 3 1/3-degree steps, counted from 1; 11 degrees gives 3 + 1
                // = 4.
                var pada = (int)(Functions.ExpungeCustom(CalcBase.GetPlanetPos(pl), 30) / 3.3333333333333335) + 1;
                // Example: mansion 5, serial 2, pada 4, res 16 and sign 3 give 5 * 2 * 4 + 16 + 3
                // = 59, which is then reduced by ExpungeCustom with 12.
                tres = (int)((int)pNak * astroSerial * pada + (res + (int)GetPlanetSign(pl)));
                tres = (int)Functions.ExpungeCustom(tres, 12);
                // A zero result is mapped to 12, so member 0 is never returned.
                if (tres == 0) tres = 12;
                return (Avastha12)tres;
            }
        }
        #endregion
    }
}
