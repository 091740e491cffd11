/*
 * Evaluates a set of named yogas for one chart. Each one is a parameterless method that returns a
 * new Yoga holding a fixed Condition text, a Found flag and its own method name as Identifier.
 * Every method seeds a local Found flag and then tests house placements, sign states and aspects.
 * It reads the yg-prefixed members of the partial class and queries Basics. Only Kulvardhan starts
 * from true and clears the flag. No method here assigns to a field or calls another yoga method,
 * so they can be run in any order. They do assume the yg values describe the same chart Basics
 * answers for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using static HoroCalc202x2.HoroCalc;

namespace Yogas202x2
{
    public partial class Yogas202x2
    {
        /// <summary>
        /// All three tests must hold: Rahu in H7, Saturn aspecting Rahu through the
        /// planet-to-planet overload, and the planet stored in yglord12 sitting in H12.
        /// </summary>
        public Yoga Patnityag()
        {
            bool Found = false;
            if (ygRahuHouse == House.Seventh && Basics.IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Rahu) && Basics.GetPlanetHouse(yglord12) == House.Twelfth) Found = true;
            // The Yoga is built and returned whether or not the rule matched; callers tell the two
            // apart only by Found, while Condition always carries the rule text.
            Yoga y = new Yoga()
            {
                Condition = "Rahu is in 7th house and aspected by Saturn, 7th-lord is in 12th house",
                Found = Found,
                Identifier = nameof(Patnityag)
            };
            return y;
        }
        /// <summary>
        /// Mixes both aspect overloads. Jupiter must aspect the 2nd house as a house, and Mars must
        /// aspect the planet held in yglord2 wherever it sits; no other aspect is checked.
        /// </summary>
        public Yoga PatniMrityu()
        {
            bool Found = false;
            if (Basics.IsPlanetAspecting(PlanetEnu.Jupiter, House.Second) && Basics.IsPlanetAspecting(PlanetEnu.Mars, yglord2))
                Found = true;
            Yoga y = new Yoga()
            {
                Condition = "2nd house and 2nd-lord are aspected by Jupiter and Mars",
                Found = Found,
                Identifier = nameof(PatniMrityu)
            };
            return y;
        }
        /// <summary>
        /// Jupiter must be in mooltrikona and share a house with yglord2, and yglord1 must be
        /// exalted. When yglord2 is Jupiter itself, the middle test compares Jupiter's house with
        /// itself and passes.
        /// </summary>
        public Yoga Gou()
        {
            bool Found = false;
            if (Basics.IsPlanetMoolTrikona(PlanetEnu.Jupiter) && ygJupHouse == Basics.GetPlanetHouse(yglord2) && Basics.IsPlanetExalted(yglord1)) Found = true;
            Yoga y = new Yoga()
            {
                Condition = "Jupiter is in Mooltrikona, placed with second lord and the asc-lord is exalted",
                Found = Found,
                Identifier = nameof(Gou)
            };
            return y;
        }
        /// <summary>
        /// Found starts true and is cleared by the first listed planet that fails. Sun and Moon are
        /// left out of the list because they serve as two of the three reference points.
        /// </summary>
        public Yoga Kulvardhan()
        {
            bool Found = true;
            List<PlanetEnu> plans = new List<PlanetEnu>();
            plans.Add(PlanetEnu.Mercury);
            plans.Add(PlanetEnu.Venus);
            plans.Add(PlanetEnu.Mars);
            plans.Add(PlanetEnu.Jupiter);
            plans.Add(PlanetEnu.Saturn);
            plans.Add(PlanetEnu.Rahu);
            plans.Add(PlanetEnu.Ketu);
            // The three fifth-house occupant lists are built once, before the loop, so each planet
            // is only tested for membership. Example: Mars in the 5th from the Moon but not from
            // the ascendant or Sun still passes.
            List<PlanetEnu> fifthFromAsc = Basics.GetPlanetsInHouseCountingFromHouse(House.First, 5);
            List<PlanetEnu> fifthFromSun = Basics.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Sun, 5);
            List<PlanetEnu> fifthFromMoon = Basics.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 5);
            foreach (PlanetEnu planet in plans)
            {
                House h = Basics.GetPlanetHouse(planet);
                // A planet fails only when it is absent from all three lists. The loop then stops,
                // since one failure decides the result.
                if (!fifthFromAsc.Contains(planet) && !fifthFromSun.Contains(planet) && !fifthFromMoon.Contains(planet))
                {
                    Found = false;
                    break;
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "All the planets are in 5th house from asc, sun or moon",
                Found = Found,
                Identifier = nameof(Kulvardhan)
            };
            return y;
        }
        /// <summary>
        /// The outer test needs Mars in H2, Saturn in H3 and Jupiter in H9. The inner test reads
        /// the houses of yglord5 and yglord9 stored in yglord5hs and yglord9hs.
        /// </summary>
        public Yoga Putrabhav()
        {
            bool Found = false;
            PlanetEnu lord5 = yglord5;
            PlanetEnu lord9 = yglord9;
            House lord5House = yglord5hs;
            House lord9House = yglord9hs;
            // Both lords must land in H6, H8 or H12, not necessarily the same one. Example:
            // 5th-lord in H8 with 9th-lord in H12 passes, but 9th-lord in H10 fails.
            if (ygMarsHouse == House.Second && ygSatHouse == House.Third && ygJupHouse == House.Ninth)
                if ((lord5House == House.Sixth || lord5House == House.Eighth || lord5House == House.Twelfth) && (lord9House == House.Sixth || lord9House == House.Eighth || lord9House == House.Twelfth))
                    Found = true;
            Yoga y = new Yoga()
            {
                Condition = "Mars in 2nd, Saturn in 3rd, Jupiter in 9th, 6th-lord and 8th lord are in 6, 8 or 12",
                Found = Found,
                Identifier = nameof(Putrabhav)
            };
            return y;
        }
        /// <summary>
        /// Mercury must be in H2, and each of Saturn, Mars and Rahu must aspect H2 separately.
        /// Losing any one aspect makes the result false.
        /// </summary>
        public Yoga Mook()
        {
            bool Found = false;
            if (ygMercHouse == House.Second && Basics.IsPlanetAspecting(PlanetEnu.Saturn, House.Second) && Basics.IsPlanetAspecting(PlanetEnu.Mars, House.Second) && Basics.IsPlanetAspecting(PlanetEnu.Rahu, House.Second))
                Found = true;
            Yoga y = new Yoga()
            {
                Condition = "Mercury is in 2nd house being aspected by Saturn, Mars and Rahu",
                Found = Found,
                Identifier = nameof(Mook)
            };
            return y;
        }
        /// <summary>
        /// The whole rule is gated on yglord1 having strength above zero. A zero or negative
        /// strength returns false without any aspect being examined.
        /// </summary>
        public Yoga Vayu()
        {
            bool Found = false;
            if (Basics.GetPlanetStrength(yglord1) > 0)
            {
                PlanetEnu ascLord = yglord1;
                House ascLordHouse= Basics.GetPlanetHouse(ascLord);
                // The house counted 12 from the asc-lord's own house by GetHouseFrom, not the
                // chart's 12th house. It is reused by both alternatives below.
                House twelfthFromAscLord = Basics.GetHouseFrom(ascLordHouse, 12);
                // A Sun aspect on that house is enough on its own. Only when it is absent is the
                // second alternative tried.
                if (Basics.IsPlanetAspecting(PlanetEnu.Sun, twelfthFromAscLord))
                    Found = true;
                else if (Basics.IsPlanetInKendraOrTrikona(ascLord) || Basics.IsPlanetInFriendSign(ascLord) || Basics.IsPlanetExalted(ascLord))
                {
                    House secondFromAscLord = Basics.GetHouseFrom(ascLordHouse, 2);
                    if (Basics.IsHouseHavingBenefics(twelfthFromAscLord) && Basics.IsHouseHavingBenefics(secondFromAscLord))
                        Found = true;
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "Sun is aspecting the 12th house from the house of the asc-lord, asc-lord is strong || The 12th house lord from lagna is in kendra/trikona, and benefics are placed in adjoining houses",
                Found = Found,
                Identifier = nameof(Vayu)
            };
            return y;
        }
        /// <summary>
        /// Each of the three planets must aspect at least one of H2 or H6, not both. Example:
        /// Jupiter aspecting only H2, Moon only H6 and Venus only H2 still sets Found.
        /// </summary>
        public Yoga Vayu2()
        {
            bool Found = false;
            List<House> jupiterAspects = Basics.GetHousesAspectedByPlanet(PlanetEnu.Jupiter);
            List<House> moonAspects = Basics.GetHousesAspectedByPlanet(PlanetEnu.Moon);
            List<House> venusAspects = Basics.GetHousesAspectedByPlanet(PlanetEnu.Venus);
            if ((jupiterAspects.Contains(House.Second) || jupiterAspects.Contains(House.Sixth)))
                if ((moonAspects.Contains(House.Second) || moonAspects.Contains(House.Sixth)))
                    if ((venusAspects.Contains(House.Second) || venusAspects.Contains(House.Sixth)))
                        Found = true;
            Yoga y = new Yoga()
            {
                Condition = "2nd and 6th houses are being aspected by Jupiter, Moon and Venus",
                Found = Found,
                Identifier = nameof(Vayu2)
            };
            return y;
        }
        public Yoga Vayu3()
        {
            bool Found = false;
            // Both the ascendant's sign and the asc-lord's sign must be increasing before any aspecting
            // planet is examined. One increasing aspecting planet is then enough.
            // "Increasing" is read as a moving (chara) sign: SignMotion.Moveable.
            if (Basics.GetSignMotion(ygSignAscendant) == SignMotion.Moveable && Basics.GetSignMotion(Basics.GetPlanetSign(yglord1)) == SignMotion.Moveable)
            {
                // When no planet aspects the asc-lord, the list is empty, the loop does not run,
                // and the result stays false.
                List<PlanetEnu> planetsAspectingAscLord = Basics.GetPlanetsAspectingPlanet(yglord1, false);
                foreach (PlanetEnu planet in planetsAspectingAscLord)
                {
                    // GetPlanetSignMotion applies the same Moveable test to the aspecting planet's
                    // own sign that was applied to the ascendant and asc-lord above.
                    if (Basics.GetPlanetSignMotion(planet) == SignMotion.Moveable)
                    {
                        Found = true;
                        break;
                    }
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "Ascendant and asc-lord are in increasing signs, and asc-lord is aspected by a planet in an increasing sign",
                Found = Found,
                Identifier = nameof(Vayu3)
            };
            return y;
        }
        /// <summary>
        /// All four placements are required together: Sun and Jupiter both in H9, and Mars and
        /// Mercury both in H10.
        /// </summary>
        public Yoga Rashtrapati()
        {
            bool Found = false;
            if (ygSunHouse == House.Ninth && ygJupHouse == House.Ninth && ygMarsHouse == House.Tenth && ygMercHouse == House.Tenth)
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "Sun and Jupiter are in the 9th house and Mars and Mercury are in 10th house",
                Found = Found,
                Identifier = nameof(Rashtrapati)
            };
            return y;
        }
        /// <summary>
        /// Four tests on yglord9 are checked in order and stop at the first failure. It needs
        /// strength above zero, a kendra placement, a benefic aspect, and no malefic aspect as
        /// reported by IsPlanetAspectedByMalefic with its flag set to true.
        /// </summary>
        public Yoga Navesh()
        {
            bool Found = false;
            PlanetEnu lord9 = yglord9;
            if (Basics.GetPlanetStrength(lord9) > 0 && Basics.IsPlanetInKendra(lord9) && Basics.IsPlanetAspectedByBenefic(lord9) && !Basics.IsPlanetAspectedByMalefic(lord9, true))
                Found = true;
            Yoga y = new Yoga()
            {
                Condition = "9th-lord is strong, in a kendra, aspected by a benefic and not aspected by malefic",
                Found = Found,
                Identifier = nameof(Navesh)
            };
            return y;
        }
        /// <summary>
        /// Venus must be in its own house per IsPlanetInOwnHouse, share a house with yglord5, and
        /// be aspected by yglord2. The aspect runs from the 2nd-lord to Venus.
        /// </summary>
        public Yoga Abhinaya()
        {
            bool Found = false;
            PlanetEnu lord2 = yglord2;
            PlanetEnu lord5 = yglord5;
            if (Basics.IsPlanetInOwnHouse(PlanetEnu.Venus) && ygVenHouse == Basics.GetPlanetHouse(yglord5) && Basics.IsPlanetAspecting(lord2, PlanetEnu.Venus))
                Found = true;
            Yoga y = new Yoga()
            {
                Condition = "Venus is in own sign, placed with 5th lord, aspected by 2nd lord",
                Found = Found,
                Identifier = nameof(Abhinaya)
            };
            return y;
        }
        /// <summary>
        /// Cancer is tested on the Moon's sign through ygSignMoon. The Moon must then occupy H1 or
        /// aspect H1, and Jupiter must aspect H1 as well.
        /// </summary>
        public Yoga Kavya()
        {
            bool Found = false;
            if (ygSignMoon == Sign.Cancer)
            {
                if (ygMoonHouse == House.First || Basics.IsPlanetAspecting(PlanetEnu.Moon, House.First))
                {
                    if (Basics.IsPlanetAspecting(PlanetEnu.Jupiter, House.First))
                    {
                        Found = true;
                    }
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "Ascendant has Moon and Cancer sign/Cancer moon is aspected by Ascendant, and ascendant is aspected by Jupiter",
                Found = Found,
                Identifier = nameof(Kavya)
            };
            return y;
        }
        /// <summary>
        /// Moon shares the 9th-lord's house when ygMoonHouse equals yglord9hs. The 9th-lord must
        /// also aspect H9, and Venus must sit in H9.
        /// </summary>
        public Yoga Bhagwati()
        {
            bool Found = false;
            PlanetEnu lord9 = yglord9;
            if (ygMoonHouse == yglord9hs && Basics.IsPlanetAspecting(lord9, House.Ninth) && ygVenHouse == House.Ninth)
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "Venus is in the 9th house, 9th-lord is aspecting 9th house and Moon is with 9th-lord",
                Found = Found,
                Identifier = nameof(Bhagwati)
            };
            return y;
        }
        /// <summary>
        /// Saturn in H10 is checked first. Jupiter must then be in the 9th house counted from the
        /// house of the 9th-lord, which is not necessarily the chart's 9th.
        /// </summary>
        public Yoga Mukut()
        {
            bool Found = false;
            PlanetEnu lord9 = yglord9;
            House lord9House = yglord9hs;
            if (ygSatHouse == House.Tenth)
            {
                if (Basics.GetPlanetsInHouseCountingFromHouse(lord9House, 9).Contains(PlanetEnu.Jupiter))
                {
                    // Any one planet that IsPlanetBenefic accepts in the 9th from Jupiter is
                    // enough. An empty house there leaves the result false.
                    List<PlanetEnu> ninthFromJupiter = Basics.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Jupiter, 9);
                    foreach (PlanetEnu planet in ninthFromJupiter)
                    {
                        if (Basics.IsPlanetBenefic(planet))
                        {
                            Found = true;
                            break;
                        }
                    }
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "Saturn is in 10th house, Jupiter is in 9th house from 9th-lord, There is a benefic planet in the 9th-house from Jupiter",
                Found = Found,
                Identifier = nameof(Mukut)
            };
            return y;
        }
        /// <summary>
        /// The 6th, 11th and 2nd lords and their houses are taken from the shared yglord and
        /// yglord...hs members.
        /// </summary>
        public Yoga Rinn()
        {
            bool Found = false;
            PlanetEnu lord6 = yglord6;
            PlanetEnu lord11 = yglord11;
            PlanetEnu lord2 = yglord2;
            House lord6House = yglord6hs;
            House lord11House = yglord11hs;
            House lord2House = yglord2hs;
            // Since && binds tighter than ||, this reads as three alternatives. The first is a
            // mutual sign exchange of the 6th and 11th lords. The second is all three lords in one
            // house. The third is the 2-6, 6-11, 11-2 rotation. Example: all three lords in H4
            // passes through the second alternative alone.
            if (Basics.IsPlanetInSignOfAnotherPlanet(lord6, lord11) && Basics.IsPlanetInSignOfAnotherPlanet(lord11, lord6) || (lord6House == lord11House && lord6House == lord2House || (lord2House == House.Sixth && lord6House == House.Eleventh && lord11House == House.Second)))
                Found = true;
            Yoga y = new Yoga()
            {
                Condition = "Sign exchange between 6 and 11 house | 6th-lord and 11th lord and 2nd-lord placed together | 2nd-lord in 6, 6th lord in 11 and 11th-lord in 2",
                Found = Found,
                Identifier = nameof(Rinn)
            };
            return y;
        }
        /// <summary>
        /// Works by progressive filtering. It takes the kendra occupants, keeps only those in own
        /// sign or exaltation, and then looks for a pair of them in kendra from each other.
        /// </summary>
        public Yoga Karak()
        {
            bool Found = false;
            List<PlanetEnu> kendraPlanets = Basics.GetPlanetsInKendras(false);
            // Fewer than two kendra occupants cannot form a pair, so the rest of the test is
            // skipped.
            if (kendraPlanets.Count >= 2)
            {
                List<PlanetEnu> planlist = new List<PlanetEnu>();
                foreach (PlanetEnu planet in kendraPlanets)
                {
                    if (Basics.IsPlanetInOwnSign(planet) || Basics.IsPlanetExalted(planet))
                    {
                        planlist.Add(planet);
                    }
                }
                // The same two-planet minimum applies again after filtering.
                if (planlist.Count >= 2)
                {
                    foreach (PlanetEnu planet in planlist)
                    {
                        foreach (PlanetEnu otherPlanet in planlist)
                        {
                            // Every ordered pair is tried and a planet is never paired with
                            // itself, so the relation holds if it is found in either direction.
                            // The break only leaves the inner loop, but Found is never reset, so
                            // later iterations cannot undo a match.
                            if (planet != otherPlanet && Basics.IsPlanetInKendraFromHouse(Basics.GetPlanetHouse(planet), otherPlanet))
                            {
                                Found = true;
                                break;
                            }
                        }
                    }
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "When 2 or more planets are in ownsign or exalted, and placed in kendras, and also in mutual kendras",
                Found = Found,
                Identifier = nameof(Karak)
            };
            return y;
        }
        /// <summary>
        /// Three alternatives are tried in order, and each later one runs only while Found is still
        /// false. The cheapest occupant check comes first.
        /// </summary>
        public Yoga Marutveg()
        {
            bool Found = false;
            PlanetEnu ascLord = yglord1;
            // The 12th is counted from the house the asc-lord occupies, not from the ascendant.
            House twelfthFromAscLord = Basics.GetHouseFrom(Basics.GetPlanetHouse(ascLord), 12);
            List<PlanetEnu> twelfthFromAscLordPlanets = Basics.GetPlanetsInAHouse(twelfthFromAscLord);
            if (twelfthFromAscLordPlanets.Count > 0)
            {
                foreach (PlanetEnu planet in twelfthFromAscLordPlanets)
                {
                    if (Basics.IsPlanetExalted(planet) || Basics.IsPlanetInOwnSign(planet))
                    {
                        Found = true;
                        break;
                    }
                }
            }
            if (!Found)
            {
                // The second alternative needs any planet aspecting the asc-lord to be exalted.
                // Own sign does not count here, unlike the first alternative.
                List<PlanetEnu> planetsAspectingAscLord = Basics.GetPlanetsAspectingPlanet(ascLord, false);
                if (planetsAspectingAscLord.Count > 0)
                {
                    foreach (PlanetEnu planet in planetsAspectingAscLord)
                    {
                        if (Basics.IsPlanetExalted(planet))
                        {
                            Found = true;
                            break;
                        }
                    }
                }
            }
            if (!Found)
            {
                // The third alternative needs any natural friend of the asc-lord to stand in a
                // sign the asc-lord owns. Example: for a lord owning two signs, a friend in either
                // sign sets Found. The break only exits the sign loop, but Found stays true.
                List<Sign> ascLordSigns = Basics.GetPlanetOwnedSigns(ascLord);
                List<PlanetEnu> ascLordFriends = Basics.GetPlanetNaturalFriends(ascLord);
                foreach (PlanetEnu planet in ascLordFriends)
                {
                    foreach (Sign sign in ascLordSigns)
                    {
                        if (Basics.GetPlanetSign(planet) == sign)
                        {
                            Found = true;
                            break;
                        }
                    }
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "The planet in the 12th house from asclord is exalted or in own sign | asclord is aspected by exalted planet, asclord's friend is in asclord's sign",
                Found = Found,
                Identifier = nameof(Marutveg)
            };
            return y;
        }
        /// <summary>
        /// Compares houses only, so any trikona lord sharing the asc-lord's house counts, whatever
        /// its sign state.
        /// </summary>
        public Yoga Dheergayu2()
        {
            bool Found = false;
            PlanetEnu ascLord = yglord1;
            House ascLordHouse = Basics.GetPlanetHouse(ascLord);
            List<House> trikonas = Basics.GetTrikonas();
            // The 1st is a trikona, so the asc-lord itself is skipped: a second planet is needed.
            foreach (House trikona in trikonas)
            {
                PlanetEnu trikonaLord = Basics.GetHouseLord(trikona);
                // Any trikona whose lord is the asc-lord is skipped, whichever trikona it is.
                if (trikonaLord != ascLord && Basics.GetPlanetHouse(trikonaLord) == ascLordHouse)
                {
                    Found = true;
                    break;
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "The ascendant lord is placed with a lord of a trikona house",
                Found = Found,
                Identifier = nameof(Dheergayu2)
            };
            return y;
        }
        /// <summary>
        /// Compares the asc-lord's house with the house stored for the 8th-lord. If one planet
        /// holds both lordships, as Mars does for an Aries ascendant, the test compares its house
        /// with itself and passes, provided yglord8hs holds that planet's house.
        /// </summary>
        public Yoga Alpayu()
        {
            bool Found = false;
            PlanetEnu lord8 = yglord8;
            PlanetEnu ascLord = yglord1;
            if (Basics.GetPlanetHouse(ascLord) == yglord8hs)
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "Asc-lord and 8th-lord are in the same house",
                Found = Found,
                Identifier = nameof(Alpayu)
            };
            return y;
        }
        public Yoga Alpayu2()
        {
            bool Found = false;
            // The listed houses fall through to one shared malefic test. The Moon in any other
            // house ends in default and leaves Found false.
            switch (ygMoonHouse)
            {
                case House.Fifth:
                case House.Seventh:
                case House.Eighth:
                case House.Ninth:
                case House.Twelfth:
                    // The second argument to IsPlanetWithMalefic is passed as true, and it is the
                    // same flag for every listed house.
                    if (Basics.IsPlanetWithMalefic(PlanetEnu.Moon, true))
                    {
                        Found = true;
                    }
                    break;

                default:
                    break;
            }
            Yoga y = new Yoga()
            {
                Condition = "Moon is placed with a malefic in 5th, 7th, 8th, 9th or 12th",
                Found = Found,
                Identifier = nameof(Alpayu2)
            };
            return y;
        }
        public Yoga Pret()
        {
            bool Found = false;
            // For a Cancer ascendant the Moon is the asc-lord, so both alternatives below test the
            // same planet.
            House rahuHouse = ygRahuHouse;
            House ascLordHouse = Basics.GetPlanetHouse(yglord1);
            House moonHouse = ygMoonHouse;
            // Rahu must be in the ascendant first. Comparing against rahuHouse then means the Moon or
            // the asc-lord is also in H1.
            if (rahuHouse == House.First)
            {
                if (rahuHouse == moonHouse || rahuHouse == ascLordHouse)
                {
                    Found = true;
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "Ascendant has rahu placed with moon or with asc-lord",
                Found = Found,
                Identifier = nameof(Pret)
            };
            return y;
        }
        public Yoga Pret2()
        {
            bool Found = false;
            PlanetEnu lord10 = yglord10;
            House lord10House = yglord10hs;
            // Only H8 and H11 qualify. The aspect must come from the lord of whichever of those
            // two houses the 10th-lord occupies.
            if (lord10House == House.Eighth || lord10House == House.Eleventh)
            {
                // Example: 10th-lord in H11 means the lord of H11 is looked up and must aspect the
                // 10th-lord.
                PlanetEnu lord10HouseLord = Basics.GetHouseLord(lord10House);
                if (Basics.IsPlanetAspecting(lord10HouseLord, lord10))
                {
                    Found = true;
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "10th-lord is in 8th house or 11th house and is aspected by that house's lord",
                Found = Found,
                Identifier = nameof(Pret2)
            };
            return y;
        }
        public Yoga AkhandSobhagyaShali()
        {
            bool Found = false;
            // An empty 8th house is required before either placement is looked at, so it applies
            // to both the 7th and the 9th alternative.
            if (Basics.IsHouseEmpty(House.Eighth))
            {
                PlanetEnu lord7 = yglord7;
                House lord7House = yglord7hs;
                if (lord7House == House.Seventh || lord7House == House.Ninth)
                {
                    Found = true;
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "Lord of 7th house is in 7th, or 7th lord is in 9th and the 8th house is empty",
                Found = Found,
                Identifier = nameof(AkhandSobhagyaShali)
            };
            return y;
        }
        public Yoga Bhagyawaan()
        {
            bool Found = false;
            PlanetEnu lord4 = yglord4;
            House lord4House = yglord4hs;
            PlanetEnu lord5 = yglord5;
            PlanetEnu lord9 = yglord9;
            // The 4th-lord must be in a kendra, and the 5th and 9th lords must share its house, so
            // all three end up in one kendra. Where one planet holds two of these lordships, the
            // house comparison for that pair is with itself.
            if (Basics.IsPlanetInKendra(lord4) && lord4House == yglord5hs && lord4House == yglord9hs)
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "4th-lord is placed in kendra with 9th and 5th lord",
                Found = Found,
                Identifier = nameof(Bhagyawaan)
            };
            return y;
        }
        public Yoga Vyaghrahanta()
        {
            bool Found = false;
            // Mars must be in H5 and in Libra. The strength test is applied to Mars through
            // GetPlanetStrength, requiring a value above zero.
            if (ygMarsHouse == House.Fifth && ygSignMars == Sign.Libra && Basics.GetPlanetStrength(PlanetEnu.Mars) > 0)
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "Mars is in the 5th house in Libra sign and ascendant is strong",
                Found = Found,
                Identifier = nameof(Vyaghrahanta)
            };
            return y;
        }
        public Yoga Lakshmiprapti()
        {
            bool Found = false;
            PlanetEnu lord5 = yglord5;
            PlanetEnu lord9 = yglord9;
            // Each lord must occupy its own house. The aspect is checked with both argument orders
            // because IsPlanetAspecting takes a source and a target, so a one-way aspect fails.
            if (yglord5hs == House.Fifth && yglord9hs == House.Ninth && Basics.IsPlanetAspecting(lord5, lord9) && Basics.IsPlanetAspecting(lord9, lord5))
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "5th-lord in 5th, 9th-lord in 9th and aspecting each other",
                Found = Found,
                Identifier = nameof(Lakshmiprapti)
            };
            return y;
        }
        public Yoga Parschsagar()
        {
            bool Found = false;
            PlanetEnu lord5 = yglord5;
            PlanetEnu lord9 = yglord9;
            // Found depends only on the 5th and 9th lords sharing a house; nothing else in this
            // method changes it.
            if (yglord5hs == yglord9hs)
            {
                bool withFriend = Basics.IsPlanetWithFriend(lord5);
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "5th-lord with 9th-lord, a friend of 5th-lord/9th-lord in the house",
                Found = Found,
                Identifier = nameof(Parschsagar)
            };
            return y;
        }
        public Yoga Gandharv()
        {
            bool Found = false;
            // Passes when the ascendant's sign is one of the signs Venus owns.
            if (Basics.GetPlanetOwnedSigns(PlanetEnu.Venus).Contains(ygSignAscendant))
            {
                // Venus and Jupiter must both be among the kendra occupants, but they may sit in
                // different kendras.
                List<PlanetEnu> kendraPlanets = Basics.GetPlanetsInKendras(false);
                if (kendraPlanets.Contains(PlanetEnu.Venus) && kendraPlanets.Contains(PlanetEnu.Jupiter))
                {
                    Found = true;
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "Ascendant has the sign of Venus and kendras have Venus and Jupiter",
                Found = Found,
                Identifier = nameof(Gandharv)
            };
            return y;
        }
        public Yoga Kleeb()
        {
            bool Found = false;
            // An else-if chain of five alternatives. Each one only ever sets Found to true, so
            // their order does not change the result, only how many checks run.
            if (Basics.IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Moon) && Basics.IsPlanetAspecting(PlanetEnu.Moon, PlanetEnu.Sun))
            {
                Found = true;
            }
            else if (Basics.IsPlanetAspecting(PlanetEnu.Mercury, PlanetEnu.Saturn))
            {
                Found = true;
            }
            else if (Basics.IsPlanetInEvenSign(PlanetEnu.Sun) && Basics.IsPlanetInOddSign(PlanetEnu.Mars) && Basics.IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Mars) && Basics.IsPlanetAspecting(PlanetEnu.Mars, PlanetEnu.Sun))
            {
                Found = true;
            }
            else if (Basics.IsPlanetInOddSign(PlanetEnu.Moon) && Basics.IsPlanetInOddSign(PlanetEnu.Ascendant) && Basics.IsPlanetAspecting(PlanetEnu.Mars, PlanetEnu.Moon) && Basics.IsPlanetAspecting(PlanetEnu.Mars, House.First))
            {
                Found = true;
            }
            else if (Basics.IsPlanetInOddSign(PlanetEnu.Mercury) && Basics.IsPlanetInEvenSign(PlanetEnu.Moon) && Basics.IsPlanetAspecting(PlanetEnu.Mars, PlanetEnu.Mercury) && Basics.IsPlanetAspecting(PlanetEnu.Mars, PlanetEnu.Moon))
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "1. Sun and moon aspect each other. 2. Mercury is aspected by Saturn, 3. Mars in odd sign, Sun in even sign aspecting each other, 4. Moon and Asc in odd sign and aspected by Mars, 5. Moon in even sign, Mercury in odd sign aspected by Mars",
                Found = Found,
                Identifier = nameof(Kleeb)
            };
            return y;
        }
        public Yoga DattakPutra()
        {
            bool Found = false;
            // Saturn must be in H5 and Mars in H7, and GetPlanetsAspectingPlanet must return an
            // empty list for each. A single aspecting planet on either one fails the rule.
            if (ygSatHouse == House.Fifth && ygMarsHouse == House.Seventh && Basics.GetPlanetsAspectingPlanet(PlanetEnu.Saturn, false).Count == 0 && Basics.GetPlanetsAspectingPlanet(PlanetEnu.Mars, false).Count == 0)
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "Saturn and Mars are in 5th and 7th houses and there's no aspect of other planets on them",
                Found = Found,
                Identifier = nameof(DattakPutra)
            };
            return y;
        }
        public Yoga Amitayu()
        {
            bool Found = false;
            // The planets required in kendras are Mercury and Venus.
            if (ygSignAscendant == Sign.Cancer)
            {
                List<PlanetEnu> kendraPlanets = Basics.GetPlanetsInKendras(false);
                if (kendraPlanets.Contains(PlanetEnu.Mercury) && kendraPlanets.Contains(PlanetEnu.Venus))
                {
                    // Found is set true first and then cleared by any planet that breaks the
                    // placement rule. The loop walks the enum from Sun to Ketu by incrementing, so
                    // it covers every member declared between them.
                    Found = true;
                    for (PlanetEnu planet = PlanetEnu.Sun; planet <= PlanetEnu.Ketu; planet++)
                    {
                        if (planet != PlanetEnu.Mercury && planet != PlanetEnu.Venus)
                        {
                            // A house of 3, 6 or 11 hits continue, which moves to the next planet
                            // and skips the reset. Any other house reaches default, whose break
                            // only leaves the switch, so Found is cleared. Example: Saturn in H6
                            // keeps Found, while Sun in H10 clears it.
                            switch (Basics.GetPlanetHouse(planet))
                            {
                                case House.Third:
                                case House.Sixth:
                                case House.Eleventh:
                                    continue;

                                default:
                                    break;
                            }
                            Found = false;
                        }
                    }
                }
            }
            Yoga y = new Yoga()
            {
                Condition = "Ascendant is Cancer, Moon-Jupiter are in asc, all other planets are in 3rd, 6th or 11th",
                Found = Found,
                Identifier = nameof(Amitayu)
            };
            return y;
        }
        public Yoga Muni()
        {
            bool Found = false;
            // Jupiter in H9 and Saturn in H10 are both required. The values from GetPlanetPos for
            // the two planets must also differ by at most 3, and a gap of exactly 3 passes.
            if (Basics.IsPlanetInHouse(PlanetEnu.Jupiter, House.Ninth) && Basics.IsPlanetInHouse(PlanetEnu.Saturn, House.Tenth)
                && Math.Abs(Basics.GetPlanetPos(PlanetEnu.Jupiter) - Basics.GetPlanetPos(PlanetEnu.Saturn)) <= 3)
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "Jupiter is conjunct with Saturn in the 9th or 10th house",
                Found = Found,
                Identifier = nameof(Muni)
            };
            return y;
        }
        public Yoga Kshaya()
        {
            bool Found = false;
            // Four alternatives, the first that holds wins. Jupiter and the Moon each need a sign
            // of Element.Water, placement in H8 and a malefic aspect.
            if (Basics.GetPlanetSignElement(PlanetEnu.Jupiter) == Element.Water && ygJupHouse == House.Eighth && Basics.IsPlanetAspectedByMalefic(PlanetEnu.Jupiter, true))
            {
                Found = true;
            }
            else if (Basics.GetPlanetSignElement(PlanetEnu.Moon) == Element.Water && ygMoonHouse == House.Eighth && Basics.IsPlanetAspectedByMalefic(PlanetEnu.Moon, true))
            {
                Found = true;
            }
            else if (ygVenHouse == House.Eighth && Basics.IsPlanetAspectedByMalefic(PlanetEnu.Venus, true))
            {
                Found = true;
            }
            else if (ygRahuHouse == House.Sixth && ygPlKendraSaturn && Basics.IsPlanetInHouse(yglord6, House.Eighth))
            {
                Found = true;
            }
            Yoga y = new Yoga()
            {
                Condition = "Moon or Jupiter in watery sign in the 8th house and aspected by a malefic planet",
                Found = Found,
                Identifier = nameof(Kshaya)
            };
            return y;
        }

    }
}
