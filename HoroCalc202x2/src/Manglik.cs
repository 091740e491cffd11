/*
 * Tests whether a chart is Manglik from where Mars falls, counted from the ascendant, the Moon or
 * Venus, and in the navamsha. It also lists the combinations the code reports as cancelling that
 * result. The house set depends on calcMode: North uses houses 1, 4, 7, 8 and 12, and the other
 * set is 2, 4, 7, 8 and 12. Every check reads placements, signs, houses and aspects through the
 * BasicAstroFactors given to the constructor, so the results follow whatever chart that object
 * holds. The methods keep no state of their own and can be called in any order.
 */
using static HoroCalc202x2.HoroCalc;
using System;
using System.Collections.Generic;

namespace HoroCalc202x2
{
    public class Manglik
    {
        /// <summary>
        /// The mode stored here decides which house set every Manglik test uses.
        /// </summary>
        public Manglik(BasicAstroFactors basic, Person person,CalculationMode calcMode)
        {
            this.basic = basic;
            this.person = person;
            this.calcMode = calcMode;
        }

        /// <summary>
        /// Chart queried by every method; none of them checks it for null.
        /// </summary>
        BasicAstroFactors basic;
        Person person;
        CalculationMode calcMode;


        /// <summary>
        /// Asks for the planets in each listed house, counted from the ascendant, and returns true
        /// as soon as one of them holds Mars, since the || chain stops at the first match. Any mode
        /// other than North falls to the 2/4/7/8/12 set.
        /// </summary>
        public bool IsManglikFromAscendant()
        {
            if (calcMode == CalculationMode.North)
            {
                // 2, 4, 7, 8, 12   - south indian
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 1).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars))
                    return true;
            }
            else
            {
                // In this branch Mars in house 1 is not Manglik, but Mars in house 2 is.
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 2).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars))
                        return true;

            }
            return false;
        }

        /// <summary>
        /// Same test as IsManglikFromAscendant, with houses counted from the Moon; any mode other
        /// than North again takes the second set.
        /// </summary>
        public bool IsManglikFromMoon()
        {
            if (calcMode == CalculationMode.North)
            {
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 1).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 4).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 8).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 12).Contains(PlanetEnu.Mars))
                    return true;
            }
            else
            {
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 2).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 4).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 8).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 12).Contains(PlanetEnu.Mars))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same test with houses counted from Venus; any mode other than North again takes the
        /// second set.
        /// </summary>
        public bool IsManglikFromVenus()
        {
            if (calcMode == CalculationMode.North)
            {
                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 1).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 4).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 8).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 12).Contains(PlanetEnu.Mars))
                    return true;
            }
            else
            {

                if (basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 2).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 4).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 7).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 8).Contains(PlanetEnu.Mars) || basic.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 12).Contains(PlanetEnu.Mars))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Works on navamsha signs rather than houses of the birth chart. With the ascendant in
        /// navamsha sign 3 and Mars in sign 9, the count is 9 - 3 + 1 = 7, which is Manglik in both
        /// modes. Unlike the three tests above, a mode that is neither North nor South gives false
        /// here.
        /// </summary>
        public bool IsManglikNavamsha()
        {
            // from lag
            int lagRasi = (int)basic.GetVargaRashi(KundliVargas.Navamsha, PlanetEnu.Ascendant);
            // Counted forward from the ascendant; Expunger12 folds the count into the 1 to 12 house range.
            int toHouse = (int)((int)basic.GetVargaRashi(KundliVargas.Navamsha, PlanetEnu.Mars) - lagRasi + 1).Expunger12();
            if (calcMode == CalculationMode.North)
            {
                // 2, 4, 7, 8, 12   - south indian
                if (new List<int>() { 1, 4, 7, 8, 12 }.Contains(toHouse))
                    return true;
                else
                    return false;
            }
            if (calcMode == CalculationMode.South)
            {
                if (new List<int>() { 2, 4, 7, 8, 12 }.Contains(toHouse))
                    return true;
                else
                    return false;
            }
            // Reached only when the mode is neither North nor South.
            return false;
        }


        /// <summary>
        /// Runs each rule on its own and appends one Combination for every rule that holds, in the
        /// fixed order below. A single Mars placement can therefore add several entries: Mars in
        /// the seventh house in Capricorn adds both MARSINSIGN1/8/10 and MARSIN7SIGN4/10. The mode
        /// is not consulted, and an empty list means no rule matched.
        /// </summary>
        public List<Combination> GetCancellationCombinations()
        {
            List<Combination> combList = new List<Combination>();
            if (basic.GetHouseLord(House.Seventh) == PlanetEnu.Venus)
                combList.Add(new Combination() { Description = "Venus is the lord of 7th House", Code = "VENLORD7" });
            // Needs Mars and Saturn each in house 1, 4, 7, 8 or 12, and both in the same house.
            if (new List<int>() { 1, 4, 7, 8, 12 }.Contains((int)basic.GetPlanetHouse(PlanetEnu.Mars)))
                if (new List<int>() { 1, 4, 7, 8, 12 }.Contains((int)basic.GetPlanetHouse(PlanetEnu.Saturn)))
                    if (basic.GetPlanetHouse(PlanetEnu.Mars) == basic.GetPlanetHouse(PlanetEnu.Saturn))
                        combList.Add(new Combination() { Description = "Saturn and Mars are placed together in house 1/4/7/8/12", Code = "SATMARIN1/4/7/8/12" });
            // Being in the same sign counts as being placed together, here and in the later
            // conjunction rules.
            if (basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Venus) || basic.IsPlanetAspecting(PlanetEnu.Venus, PlanetEnu.Mars))
                combList.Add(new Combination() { Description = "Mars is placed with Venus or they aspect each other", Code = "MARW/ASPVEN" });
            if (basic.IsPlanetInKendra(PlanetEnu.Moon))
                combList.Add(new Combination() { Description = "Moon is in kendra.", Code = "MOONINKENDRA" });
            if (basic.GetPlanetHouse(PlanetEnu.Venus) == House.Seventh)
                combList.Add(new Combination() { Description = "Venus is in seventh house.", Code = "VENIN7" });
            if (basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Aries || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Scorpio || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
                combList.Add(new Combination() { Description = "Mars is in Aries/Scorpio/Capricorn", Code = "MARSINSIGN1/8/10" });
            // Passes if Mars stands in a house owned by any one of the three planets, as judged by
            // IsPlanetInOwnHouseOfAnotherPlanet.
            if (basic.IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Sun) || basic.IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Jupiter) || basic.IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Moon))
                combList.Add(new Combination() { Description = "Mars in house of a friend (Sun/Jup/Moon)", Code = "MARSINFRIENDHOUSE" });
            // Each of the next four rules needs both a given house and one of two signs for Mars.
            if (basic.GetPlanetHouse(PlanetEnu.Mars) == House.Second)
                if (basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Gemini || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Virgo)
                    combList.Add(new Combination() { Description = "Mars in 2nd house in Gemini/Virgo sign", Code = "MARSINHOUSE2SIGN3/6" });
            if (basic.GetPlanetHouse(PlanetEnu.Mars) == House.Twelfth)
                if (basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Taurus || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Libra)
                    combList.Add(new Combination() { Description = "Mars in 12th House in Libra/Taurus", Code = "MARSIN12SIGN2/7" });
            if (basic.GetPlanetHouse(PlanetEnu.Mars) == House.Seventh)
                if (basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Cancer || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
                    combList.Add(new Combination() { Description = "Mars is in 7th House, Cancer/Capricorn", Code = "MARSIN7SIGN4/10" });
            if (basic.GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
                if (basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Sagittarius || basic.GetPlanetSign(PlanetEnu.Mars) == Sign.Pisces)
                    combList.Add(new Combination() { Description = "Mars is in 8th House, Sagittarius/Pisces", Code = "MARSIN8SIGN9/12" });
            // Depends only on the ascendant sign, so it is added for every Leo or Cancer
            // ascendant, wherever Mars is.
            if (basic.GetPlanetSign(PlanetEnu.Ascendant) == Sign.Leo || basic.GetPlanetSign(PlanetEnu.Ascendant) == Sign.Cancer)
                combList.Add(new Combination() { Description = "Ascendant is Leo or Cancer. Mars becomes Yogakarak", Code = "ASCLEO/CANCER" });
            // An Aquarius ascendant alone is not enough; Mars must also sit in the fourth or
            // eighth house.
            if (basic.GetPlanetSign(PlanetEnu.Ascendant) == Sign.Aquarius)
                if (basic.GetPlanetHouse(PlanetEnu.Mars) == House.Fourth || basic.GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
                    combList.Add(new Combination() { Description = "Ascendant is Aquarius, Mars is in 4/8", Code = "ASC11MARIN4/8" });
            // Either Jupiter or Venus in the first house is enough on its own.
            if (basic.GetPlanetHouse(PlanetEnu.Jupiter) == House.First || basic.GetPlanetHouse(PlanetEnu.Venus) == House.First)
                combList.Add(new Combination() { Description = "Venus or Jupiter are in Ascendant", Code = "VEN/JUPINASC" });
            if (basic.IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mars) || basic.IsPlanetAspecting(PlanetEnu.Moon, PlanetEnu.Mars))
                combList.Add(new Combination() { Description = "Mars is aspected by Jupiter or Moon", Code = "MARSASPJUP/MOON" });
            if (basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Jupiter) || basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Moon))
                combList.Add(new Combination() { Description = "Mars is in conjunction with Jup/Moon", Code = "MARSWITHJUP/MOON" });
            // This rule and the next follow the two before them, with Sun, Mercury, Saturn and
            // Rahu in place of Jupiter and the Moon.
            if (basic.IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Mars) || basic.IsPlanetAspecting(PlanetEnu.Mercury, PlanetEnu.Mars) || basic.IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Mars) || basic.IsPlanetAspecting(PlanetEnu.Rahu, PlanetEnu.Mars))
                combList.Add(new Combination() { Description = "Mars is aspectd by Sun/Mercury/Saturn/Rahu", Code = "MARSASPSUN/MERC/SAT/RAH" });
            if (basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Sun) || basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Mercury) || basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Saturn) || basic.GetPlanetSign(PlanetEnu.Mars) == basic.GetPlanetSign(PlanetEnu.Rahu))
                combList.Add(new Combination() { Description = "Mars with Sun/Mercury/Saturn/Rahu", Code = "MARSWITHSUN/MERC/SAT/RAH" });
            // The list order follows the order of the checks above.
            return combList;
        }


        /// <summary>
        /// One matched rule: Description is readable text, and Code is a short tag such as VENIN7
        /// that callers can compare against.
        /// </summary>
        public struct Combination
        {
            public string Description;
            public string Code;
        }
    }
}
