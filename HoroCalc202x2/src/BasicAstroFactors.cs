/*
 * Answers yes/no questions about one chart and maps a planet to its sign in a chosen divisional
 * chart. The predicates read placement through GetPlanetHouse, GetPlanetSign, GetPlanetPos and the
 * occupant and aspect lists, and several build on others: IsPlanetAfflicted and IsHouseAfflicted
 * OR together narrower tests, and IsSignAfflicted reaches IsHouseAfflicted through GetSignHouse.
 * GetVargaRashi hands off to ComputeVarga, which turns a longitude into a sign for the chosen
 * varga. GetVargaPlanetHouse runs that for the Ascendant and a planet and counts the houses
 * between them. The methods here store nothing, so each call recomputes from the chart's current
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using HoroCalc202x2.Calculator;

namespace HoroCalc202x2;

public partial class HoroCalc
{
    public partial class BasicAstroFactors
    {
        #region Public_SandhiLogic_Group


        /// <summary>
        /// True as soon as one of Mars, Saturn, Sun, Rahu or Ketu aspects the house, with the
        /// checks stopping at the first true one. The Sun is in this list but is not among the
        /// occupants tested by IsHouseHavingMalefics.
        /// </summary>
        public bool IsHouseAspectedByMalefics(House house)
        {
            if (IsPlanetAspecting(PlanetEnu.Mars, house) || IsPlanetAspecting(PlanetEnu.Saturn, house) ||
                IsPlanetAspecting(PlanetEnu.Sun, house) || IsPlanetAspecting(PlanetEnu.Rahu, house) ||
                IsPlanetAspecting(PlanetEnu.Ketu, house))
                return true;
            return false;
        }

        #endregion

        #region Public_Temporal_Group
        public bool IsEarthSleeping()
        {
            // degree is ExpungeCustom of the Sun's longitude by 30, the same reduction
            // ComputeVarga stores as degreeInSign.
            double degree = Functions.ExpungeCustom(GetPlanetPos(PlanetEnu.Sun), 30);
            // Each of the five windows includes its lower bound and excludes its upper, so they
            // cover six degrees in all: 5.0 counts and 6.0 does not, and 9 to 11 is the only
            // two-degree span.
            if (degree >= 05 && degree < 06) return true;
            if (degree >= 07 && degree < 08) return true;
            if (degree >= 09 && degree < 11) return true;
            if (degree >= 21 && degree < 22) return true;
            if (degree >= 28 && degree < 29) return true;
            return false;
        }

        #endregion

        #region Public_Assessment_Group

        /// <summary>
        /// Empty means GetPlanetsInAHouse returns no planets for the house.
        /// </summary>
        public bool IsHouseEmpty(House house)
        {
            if (GetPlanetsInAHouse(house).Count == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Benefics here are Jupiter, Mercury and Venus only, and the Moon is not tested.
        /// </summary>
        public bool IsHouseHavingBenefics(House house)
        {
            List<PlanetEnu> occupants = GetPlanetsInAHouse(house);
            if (occupants.Contains(PlanetEnu.Jupiter) || occupants.Contains(PlanetEnu.Mercury) ||
                occupants.Contains(PlanetEnu.Venus))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Malefic occupants here are Saturn, Mars, Rahu and Ketu, and the Sun is not among them.
        /// </summary>
        public bool IsHouseHavingMalefics(House house)
        {
            List<PlanetEnu> occupants = GetPlanetsInAHouse(house);
            if (occupants.Contains(PlanetEnu.Saturn) || occupants.Contains(PlanetEnu.Mars) ||
                occupants.Contains(PlanetEnu.Rahu) ||
                occupants.Contains(PlanetEnu.Ketu))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests whether the planet's house is in the list. An empty list gives false, and
        /// duplicate entries change nothing.
        /// </summary>
        public bool IsPlanetInHouses(List<House> houses, PlanetEnu planet)
        {
            House h = GetPlanetHouse(planet);
            if (houses.Contains(h))
                return true;
            return false;
        }

        /// <summary>
        /// Only seven planet-house pairs return true: Mercury or Jupiter in the First, Moon or
        /// Venus in the Fourth, Saturn in the Seventh, and Mars or Sun in the Tenth. Every other
        /// planet, including Rahu, Ketu and the Ascendant, always gets false.
        /// </summary>
        public bool IsPlanetDigbali(PlanetEnu planet)
        {
            House h = GetPlanetHouse(planet);
            if (h == House.First)
            {
                if (planet == PlanetEnu.Mercury || planet == PlanetEnu.Jupiter)
                    return true;
            }

            if (h == House.Fourth)
            {
                if (planet == PlanetEnu.Moon || planet == PlanetEnu.Venus)
                    return true;
            }

            if (h == House.Seventh)
            {
                if (planet == PlanetEnu.Saturn)
                    return true;
            }

            if (h == House.Tenth)
            {
                if (planet == PlanetEnu.Mars || planet == PlanetEnu.Sun)
                    return true;
            }
            return false;
        }

        public bool IsPlanetInConjunction(PlanetEnu pl1, PlanetEnu pl2)
        {
            //WARNING! Rasi aspectual will return same house! Not accurate for next house influence!
            if (GetPlanetHouse(pl1) == GetPlanetHouse(pl2))
                return true;

            return false;
        }

        /// <summary>
        /// True when GetPlanetDistance(house, planet) is First, Fourth, Seventh or Tenth. Every
        /// other result is false.
        /// </summary>
        public bool IsPlanetInKendraFromHouse(House house, PlanetEnu planet)
        {
            House dst = GetPlanetDistance(house, planet);

            switch (dst)
            {
                case House.First:
                case House.Fourth:
                case House.Seventh:
                case House.Tenth:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same benefic set as IsHouseHavingBenefics, but reads GetPlanetsInASign, so it
        /// works on the sign directly without the Ascendant-based house.
        /// </summary>
        public bool IsSignHavingBenefic(Sign sign)
        {
            List<PlanetEnu> occupants = GetPlanetsInASign(sign);
            if (occupants.Contains(PlanetEnu.Jupiter) || occupants.Contains(PlanetEnu.Mercury) ||
                occupants.Contains(PlanetEnu.Venus))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sign counterpart of IsHouseHavingMalefics, testing the same four planets.
        /// </summary>
        public bool IsSignHavingMalefic(Sign sign)
        {
            List<PlanetEnu> occupants = GetPlanetsInASign(sign);
            if (occupants.Contains(PlanetEnu.Saturn) || occupants.Contains(PlanetEnu.Mars) ||
                occupants.Contains(PlanetEnu.Rahu) ||
                occupants.Contains(PlanetEnu.Ketu))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Afflicted if any of eight tests holds; they are tried in the order written and stop at
        /// the first true one. The malefic-aspect test is called with true as its second argument.
        /// </summary>
        public bool IsPlanetAfflicted(PlanetEnu planet)
        {
            if (IsPlanetCombust(planet) ||
                IsPlanetDebilitated(planet) ||
                IsPlanetAspectedByMalefic(planet, true)
                || IsPlanetAspectedByEnemy(planet)
                || IsPlanetInEnemyHouse(planet, GetPlanetSign(planet))
                || IsPlanetInEnemySign(planet)
                || IsPlanetInGreatEnemyHouse(planet)
                || IsPlanetWithEnemy(planet))
                return true;
            return false;
        }

        /// <summary>
        /// Counts inclusively from the Ascendant's sign to the given sign. With the Ascendant's
        /// sign valued 5 and the sign valued 2, the second branch gives 2 + 12 - 5 + 1 = 10, and
        /// the Ascendant's own sign gives 1. If both values lie from 1 to 12, the result does too.
        /// </summary>
        public House GetSignHouse(Sign sign)
        {
            int asc = (int)GetPlanetSign(PlanetEnu.Ascendant);
            int sg = (int)sign;
            if (sg >= asc)
                return (House)(sg + 1 - asc);
            return (House)(sg + 12 - asc + 1);
        }

        /// <summary>
        /// ORs three house tests and stops at the first true one. Malefics merely occupying the
        /// house, as IsHouseHavingMalefics tests, are not among them.
        /// </summary>
        public bool IsHouseAfflicted(House house)
        {
            if (IsHouseAspectedByMalefics(house) ||
                IsHouseHavingDebiPlanet(house) ||
                IsHouseHavingEnemyPlanet(house))
                return true;
            return false;
        }

        /// <summary>
        /// The sign is first turned into its house from the Ascendant, so the same sign can be
        /// afflicted in one chart and not in another with a different Ascendant.
        /// </summary>
        public bool IsSignAfflicted(Sign sign)
        {
            House house = GetSignHouse(sign);
            return IsHouseAfflicted(house);
        }

        public bool IsPlanetInHouse(PlanetEnu planet, House house)
        {
            return GetPlanetHouse(planet) == house;
        }

        /// <summary>
        /// This overload is sign-based: sharing a sign counts before any aspect test is made, while
        /// the House overload below compares houses.
        /// </summary>
        public bool IsPlanetConjunctOrAspects(PlanetEnu pl, PlanetEnu pl2)
        {
            if (GetPlanetSign(pl) == GetPlanetSign(pl2))
                return true;
            if (IsPlanetAspecting(pl, pl2))
                return true;
            return false;
        }

        /// <summary>
        /// A planet sitting in h2 counts at once; otherwise IsPlanetAspecting(pl, h2) decides.
        /// </summary>
        public bool IsPlanetConjunctOrAspects(PlanetEnu pl, House h2)
        {
            if (GetPlanetHouse(pl) == h2)
                return true;
            if (IsPlanetAspecting(pl, h2))
                return true;
            return false;
        }

        /// <summary>
        /// Male means an odd Sign value and female an even one. IsPlanetInOddSign and
        /// IsPlanetInEvenSign apply the same parity to a planet's sign.
        /// </summary>
        public bool IsSignMale(Sign sign)
        {
            int num = (int)sign;
            if (num % 2 == 1)
                return true;
            return false;
        }

        public bool IsSignFemale(Sign sign)
        {
            int num = (int)sign;
            if (num % 2 == 0)
                return true;
            return false;
        }

        /// <summary>
        /// True within one degree of either edge of the sign, with both ends inclusive: reduced
        /// values of 29.0 or 1.0 count, and 1.5 does not.
        /// </summary>
        public bool IsPlanetInSignSandhi(PlanetEnu pl)
        {
            double deg = Functions.ExpungeCustom(GetPlanetPos(pl), 30);
            if (deg >= 29 || deg <= 1)
                return true;
            return false;
        }

        /// <summary>
        /// The upachaya houses here are Third, Sixth, Tenth and Eleventh; the list is rebuilt on
        /// each call.
        /// </summary>
        public bool IsPlanetInUpachaya(PlanetEnu pl)
        {
            House h = GetPlanetHouse(pl);
            List<House> hl = new List<House>
            {
                House.Third,
                House.Sixth,
                House.Tenth,
                House.Eleventh
            };
            if (hl.Contains(h))
                return true;
            return false;
        }

        /// <summary>
        /// True when GetPlanetsInAHouse, for the planet's own house, returns exactly one entry.
        /// </summary>
        public bool IsPlanetAloneInHouse(PlanetEnu pl)
        {
            House h = GetPlanetHouse(pl);
            if (GetPlanetsInAHouse(h).Count == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Tests aspects on the planet's house, not on the planet itself, and passes false to
        /// GetPlanetsAspectingHouse. Any planet aspecting that house makes this false.
        /// </summary>
        public bool IsPlanetNotAspected(PlanetEnu pl)
        {
            House h = GetPlanetHouse(pl);
            if (GetPlanetsAspectingHouse(h, false).Count == 0)
                return true;
            return false;
        }

        /// <summary>
        /// A new Daily is built from this object on every call to obtain the Rahu Kaal start.
        /// </summary>
        public bool IsBirthInRahukaal()
        {
            Daily hcd = new Daily(this);
            double rahukaal_start = hcd.GetRahuKaalStart();
            DateTime birth = CalcBase.BirthDetails.GetBirthDate();
            // Decimal hours, the scale of Daily's start: 9:30 is 9.5.
            double bth = birth.Hour + birth.Minute / 60.0;
            // The end is the start plus the span that Daily works out from sunrise and sunset,
            // both converted by TimeToDec.
            double rahukaal_end = rahukaal_start +
                                  hcd.GetRahuKaalSpan(Functions.TimeToDec(SunriseTime), Functions.TimeToDec(SunsetTime));
            // Both ends are inclusive. The seconds of the birth time are dropped, so 9:30:59
            // compares as 9.5.
            if (bth >= rahukaal_start && bth <= rahukaal_end)
                return true;
            return false;
        }

        public bool IsPlanetInEvenSign(PlanetEnu pl)
        {
            return (int)GetPlanetSign(pl) % 2 == 0;
        }

        public bool IsPlanetInOddSign(PlanetEnu pl)
        {
            return (int)GetPlanetSign(pl) % 2 == 1;
        }

        //Calculates using count from house and checks if it matches the int count
        public bool IsPlanetInHouseCountingFromHouse(House hs, PlanetEnu pl, int count)
        {
            // Counts inclusively forward from the planet's house to hs and compares the result
            // with count. With the planet in house 10 and hs valued 2, the count is 2 + 12 - 10 +
            // 1 = 5; the same house gives 1.
            int planet_h = (int)GetPlanetHouse(pl);
            int house_h = (int)hs;
            int diff = 0;
            if (house_h >= planet_h)
                diff = house_h - planet_h + 1;
            if (house_h < planet_h) diff = house_h + 12 - planet_h + 1;
            if (diff == count)
                return true;
            return false;
        }

        //Calculates using count from planet and checks if it matches the int count
        public bool IsPlanetInHouseCountingFromPlanet(PlanetEnu plfrom, PlanetEnu pl2, int count)
        {
            // Counts inclusively forward from pl2's house to plfrom's house. With pl2 in house 3
            // and plfrom in house 7, the count is 7 - 3 + 1 = 5, and both in one house gives 1.
            int planet_h = (int)GetPlanetHouse(pl2);
            int house_h = (int)GetPlanetHouse(plfrom);
            int diff = 0;
            if (house_h >= planet_h)
                diff = house_h - planet_h + 1;
            if (house_h < planet_h) diff = house_h + 12 - planet_h + 1;
            if (diff == count)
                return true;
            return false;
        }

        /// <summary>
        /// Six signs are head-rising here, and below only Taurus and Capricorn are hind-rising.
        /// Gemini, Cancer, Aquarius and Pisces therefore return false from both methods.
        /// </summary>
        public bool IsSignHeadRising(Sign sign)
        {
            List<Sign> signs = new List<Sign>
            {
                Sign.Aries, Sign.Leo, Sign.Virgo, Sign.Libra,
                Sign.Scorpio, Sign.Sagittarius
            };
            if (signs.Contains(sign))
                return true;
            return false;
        }

        public bool IsSignHindRising(Sign sign)
        {
            List<Sign> signs = new List<Sign>
            {
                Sign.Taurus, Sign.Capricorn
            };
            if (signs.Contains(sign))
                return true;
            return false;
        }

        #endregion

        #region Public_Vargas_Group

        /// <summary>
        /// Public entry point; all the work is done in ComputeVarga.
        /// </summary>
        public Sign GetVargaRashi(KundliVargas varga, PlanetEnu planet)
        {
            return ComputeVarga(varga, planet);
        }

        /// <summary>
        /// Picks one varga rule through a chain of ifs, and each matched branch returns. The rules
        /// that count parts reuse PTS, which is reassigned just before each block that reads it. A
        /// block moved above its own assignment would read the previous varga's value.
        /// </summary>
        private Sign ComputeVarga(KundliVargas varga, PlanetEnu planet)
        {
            Sign returnSign;

            // longitude comes from CalcBase.GetPlanetPos, while sg and returnSign come from
            // GetPlanetSign. The multiplying vargas use the full longitude, and the rest use
            // degreeInSign or sg.
            double longitude = CalcBase.GetPlanetPos(planet);
            double lng_hs_pln = longitude / 30;
            double degreeInSign = 0;
            int sg;
            int wholeSigns;

            // wholeSigns is the zero-based count of whole signs in the full longitude (95° gives 3). sg is
            // the Sign enum value. Each varga below uses one or the other.
            wholeSigns = (int)lng_hs_pln;
            sg = (int)GetPlanetSign(planet);
            // degreeInSign is the degree within the sign that most vargas split into parts.
            degreeInSign = Functions.ExpungeCustom(longitude, 30);
            returnSign = GetPlanetSign(planet);

            //Lagna Varga//
            if (varga == KundliVargas.Lagna)
            {
                return returnSign;
            }

            //Hora Varga//
            if (varga == KundliVargas.Hora)
            {
                // Signs with even values start with Cancer for the first half and odd ones with
                // Leo; exactly 15.0 stays in the first half.
                if (sg % 2 == 0)
                {
                    if (degreeInSign <= 15)
                        return Sign.Cancer;
                    return Sign.Leo;
                }
                else
                {
                    if (degreeInSign <= 15)
                        return Sign.Leo;
                    return Sign.Cancer;
                }
            }

            //Drekkana//
            if (varga == KundliVargas.Drekkana)
            {
                //0-10 same//
                if (degreeInSign <= 10)
                {
                    // Boundaries go to the lower part: exactly 10.0 keeps the planet's own sign,
                    // and exactly 20.0 still falls in the middle third, which passes sg + 4.
                    return returnSign;
                }
                //10-20 5th house//
                if (degreeInSign > 10 && degreeInSign <= 20)
                {
                    return (Sign)Functions.Expunger12(sg + 4);
                }
                //20-30 9th house//
                if (degreeInSign > 20 && degreeInSign <= 30)
                {
                    return (Sign)Functions.Expunger12(sg + 8);
                }
            }

            //Chaturthamsa//
            if (varga == KundliVargas.Chaturthamsha)
            {
                //0-7:30 same//
                if (degreeInSign > 0 && degreeInSign <= 7.5)
                {
                    return returnSign;
                }
                //7:30-15 4th house//
                if (degreeInSign > 7.5 && degreeInSign <= 15)
                {
                    return (Sign)Functions.Expunger12(sg + 3);
                }
                //15-22:30 7th house//
                if (degreeInSign > 15 && degreeInSign <= 22.5)
                {
                    return (Sign)Functions.Expunger12(sg + 6);
                }
                //22:30-30 10th house//
                if (degreeInSign > 22.5 && degreeInSign <= 30)
                {
                    return (Sign)Functions.Expunger12(sg + 9);
                }
            }

            //Saptamsa//
            if (varga == KundliVargas.Saptamsha)
            {
                // Multiplies the full longitude, not the degree in the sign. At 45° this is
                // (int)(315 / 30) = 10, plus 1, so Expunger12 receives 11.
                return (Sign)Functions.Expunger12((int)((longitude * 7) / 30) + 1);
            }

            //Ashtamamsha//
            if (varga == KundliVargas.Ashtamamsha)
            {
                // Same pattern with 8 parts: at 45° it gives (int)12.0 + 1 = 13.
                return (Sign)Functions.Expunger12((int)((longitude * 8) / 30) + 1);
            }

            //Navamsha//
            if (varga == KundliVargas.Navamsha)
            {
                // Same pattern with 9 parts: at 45° it gives (int)13.5 + 1 = 14.
                return (Sign)Functions.Expunger12((int)((longitude * 9) / 30) + 1);
            }

            //Dashamamsha//
            if (varga == KundliVargas.Dashamamsha)
            {
                // points is the tenth of the sign, 0 to 9. startOffset adds 1 for even wholeSigns and 9 for
                // odd wholeSigns. At 45°, wholeSigns is 1 and points is 5, so 1 + 5 + 9 = 15 goes to Expunger12.
                int points = (int)(10 * Functions.Fract(longitude / 30));
                int startOffset = 0;
                if (wholeSigns % 2 == 0)
                    startOffset = 1;
                else
                    startOffset = 9;
                return (Sign)Functions.Expunger12(wholeSigns + points + startOffset);
            }

            //Dwadashamamsha//
            if (varga == KundliVargas.DwaDashamamsha)
            {
                // points is the twelfth of the sign, 0 to 11: at 45°, wholeSigns 1 and points 6 give 8.
                int points = (int)(12 * Functions.Fract(longitude / 30));
                return (Sign)Functions.Expunger12(wholeSigns + points + 1);
            }

            //Shodashamamsha//
            if (varga == KundliVargas.Shodashmasha)
            {
                // Unlike the three vargas above, this divides by 30 first: at 45° it gives
                // (int)(1.5 * 16 + 1) = 25.
                return (Sign)Functions.Expunger12(((int)(((longitude / 30) * 16) + 1)));
            }

            //Vimshamsha//
            int PTS = (int)(degreeInSign / 1.5);
            // PTS counts 1.5° parts, twenty per sign, so 15° in the sign gives PTS 10. The switch
            // starts each of its three sign groups at offset 1, 9 or 5.
            if (varga == KundliVargas.Vimshamsha)
            {
                switch (returnSign)
                {
                    case Sign.Aries:
                    case Sign.Cancer:
                    case Sign.Libra:
                    case Sign.Capricorn:
                        return (Sign)Functions.Expunger12(PTS + 1);
                    case Sign.Taurus:
                    case Sign.Leo:
                    case Sign.Scorpio:
                    case Sign.Aquarius:
                        return (Sign)Functions.Expunger12(PTS + 9);
                    case Sign.Gemini:
                    case Sign.Virgo:
                    case Sign.Sagittarius:
                    case Sign.Pisces:
                        return (Sign)Functions.Expunger12(PTS + 5);
                }
            }

            //ChaturVimshamsha//
            if (varga == KundliVargas.Chaturvimshamsha)
            {
                // degreeInSign * 0.8 counts 1.25° parts, 24 per sign, and is rounded up unless it
                // is whole. At 10.0° ptsBasis is 8.0 and pts is 8; at 10.1° ptsBasis is 8.08 and
                // pts is 9.
                double ptsBasis = degreeInSign * 0.8;
                int pts = 0;
                if (ptsBasis % 1 == 0)
                    pts = (int)ptsBasis;
                else
                    pts = (int)ptsBasis + 1;
                // The start is 3 for even-valued signs and 4 for odd ones, so part 1 is Cancer or Leo.
                return (Sign)Functions.Expunger12(((sg % 2 == 0) ? 3 : 4) + pts);
            }

            //Saptvimshamsha//
            PTS = (int)(degreeInSign / (30.0 / 27.0));
            // PTS counts 27 parts of 30/27° each, so 15° gives (int)13.5 = 13. The four three-sign
            // groups start at offsets 1, 4, 7 and 10.
            if (varga == KundliVargas.Saptvimshamsha)
            {
                switch (returnSign)
                {
                    case Sign.Aries:
                    case Sign.Leo:
                    case Sign.Sagittarius:
                        return (Sign)Functions.Expunger12(PTS + 1);
                    case Sign.Taurus:
                    case Sign.Virgo:
                    case Sign.Capricorn:
                        return (Sign)Functions.Expunger12(PTS + 4);
                    case Sign.Gemini:
                    case Sign.Libra:
                    case Sign.Aquarius:
                        return (Sign)Functions.Expunger12(PTS + 7);
                    case Sign.Cancer:
                    case Sign.Scorpio:
                    case Sign.Pisces:
                        return (Sign)Functions.Expunger12(PTS + 10);
                }
            }

            //Trimshamsha//
            if (varga == KundliVargas.Trimshamsha)
            {
                // Part lengths are uneven, with inclusive upper bounds, and each group maps to its
                // own fixed five signs regardless of sg. At 12°, a sign in the first group gives
                // Sagittarius and one in the second gives Virgo.
                switch (returnSign)
                {
                    case Sign.Aries:
                    case Sign.Gemini:
                    case Sign.Leo:
                    case Sign.Libra:
                    case Sign.Sagittarius:
                    case Sign.Aquarius:
                        if (degreeInSign <= 5)
                            return Sign.Aries;
                        if (degreeInSign > 5 && degreeInSign <= 10)
                            return Sign.Aquarius;
                        if (degreeInSign > 10 && degreeInSign <= 18)
                            return Sign.Sagittarius;
                        if (degreeInSign > 18 && degreeInSign <= 25)
                            return Sign.Gemini;
                        if (degreeInSign > 25 && degreeInSign <= 30)
                            return Sign.Libra;
                        break;
                    case Sign.Taurus:
                    case Sign.Cancer:
                    case Sign.Virgo:
                    case Sign.Scorpio:
                    case Sign.Capricorn:
                    case Sign.Pisces:
                        if (degreeInSign <= 5)
                            return Sign.Taurus;
                        if (degreeInSign > 5 && degreeInSign <= 12)
                            return Sign.Virgo;
                        if (degreeInSign > 12 && degreeInSign <= 20)
                            return Sign.Pisces;
                        if (degreeInSign > 20 && degreeInSign <= 25)
                            return Sign.Capricorn;
                        if (degreeInSign > 25 && degreeInSign <= 30)
                            return Sign.Scorpio;
                        break;
                }
            }

            //Khavedamsha//
            PTS = (int)(degreeInSign / (30.0 / 40.0));
            // PTS counts 40 parts of 0.75° each, so 15° gives 20. The first group starts at offset
            // 1 and the second at 7.
            if (varga == KundliVargas.Khavedamsha)
            {
                switch (returnSign)
                {
                    case Sign.Aries:
                    case Sign.Gemini:
                    case Sign.Leo:
                    case Sign.Libra:
                    case Sign.Sagittarius:
                    case Sign.Aquarius:
                        return (Sign)Functions.Expunger12(PTS + 1);
                    case Sign.Taurus:
                    case Sign.Cancer:
                    case Sign.Virgo:
                    case Sign.Scorpio:
                    case Sign.Capricorn:
                    case Sign.Pisces:
                        return (Sign)Functions.Expunger12(PTS + 7);
                }
            }

            //Akshavedamsha//
            PTS = (int)(degreeInSign / (30.0 / 45.0));
            // PTS counts 45 parts of 30/45° each, so 15° gives 22. The three groups start at
            // offsets 1, 5 and 9.
            if (varga == KundliVargas.Akshavedamsha)
            {
                switch (returnSign)
                {
                    case Sign.Aries:
                    case Sign.Cancer:
                    case Sign.Libra:
                    case Sign.Capricorn:
                        return (Sign)Functions.Expunger12(PTS + 1);
                    case Sign.Taurus:
                    case Sign.Leo:
                    case Sign.Scorpio:
                    case Sign.Aquarius:
                        return (Sign)Functions.Expunger12(PTS + 5);
                    case Sign.Gemini:
                    case Sign.Virgo:
                    case Sign.Sagittarius:
                    case Sign.Pisces:
                        return (Sign)Functions.Expunger12(PTS + 9);
                }
            }

            //Shashtiamsha//
            if (varga == KundliVargas.Shashtiamsha)
            {
                // Unlike the other part-based vargas, the part number here comes from
                // ExpungeCustom(degreeInSign, 6) rather than from a division. pts - 1 then counts
                // forward from the planet's own sign value.
                int pts = (int)((Functions.ExpungeCustom(degreeInSign, 6) * 2) + 1);
                return (Sign)Functions.Expunger12(sg + (pts - 1));
            }

            //Ekadashamshamsha//
            if (varga == KundliVargas.Ekadashamsha)
            {
                // Eleven parts of 30/11° each, counted from 1: at 15° PTS is (int)5.5 + 1 = 6.
                PTS = (int)(degreeInSign / (30.0 / 11.0)) + 1;
                // Counts backward from the sign value: with sg 4 and PTS 6, Expunger12 receives
                // -2.
                return (Sign)Functions.Expunger12(sg - PTS);
            }

            // Reached when no varga block has returned; the 0 is cast to Sign.
            return 0;
        }
        /// <summary>
        /// Counts the planet's varga sign inclusively from the Ascendant's varga sign, with the
        /// same arithmetic as GetSignHouse, so each call runs ComputeVarga twice. An Ascendant
        /// varga sign valued 10 and a planet's valued 3 give 3 + 12 - 10 + 1 = 6.
        /// </summary>
        public House GetVargaPlanetHouse(KundliVargas varga, PlanetEnu planet)
        {
            int asc = (int)GetVargaRashi(varga, PlanetEnu.Ascendant);
            int vpln = (int)GetVargaRashi(varga, planet);

            if (vpln >= asc)
                return (House)(vpln - asc + 1);
            return (House)(vpln + 12 - asc + 1);
        }
        #endregion
    }
}
