/*
 * Checks a chart against a series of named combinations, with one public method per combination.
 * Each method returns a new Yoga holding a fixed Condition text, a Found flag and an Identifier.
 * The methods read chart values already held in the class's yg-prefixed members, such as the
 * lords, the lords' houses, the planets' houses and the kendra flags. They ask the Basics helper
 * about houses, signs, aspects, combustion and strength, and none of them assigns a yg member.
 * Most start with found false and set it only when every test passes; Shar, Kalsarpa and Mridanga
 * start with true and let later steps decide.
 */
using System;
using System.Collections.Generic;
using static HoroCalc202x2.HoroCalc;

namespace Yogas202x2
{
    public partial class Yogas202x2
    {
        /// <summary>
        /// Found depends on one Basics query about malefics occupying the 3rd house; the Condition
        /// text is the same whether or not it matches.
        /// </summary>
        public Yoga Karna2()
        {
            bool found = false;
            if (Basics.IsHouseHavingMalefics(House.Third)) { found = true; }
            return new Yoga { Condition = "There are malefic planets in the 3rd house", Found = found, Identifier = "KARNA2" };
        }
        /// <summary>
        /// The counterpart of Karna2 that asks about malefics aspecting the 3rd house rather than
        /// sitting in it.
        /// </summary>
        public Yoga Karna3()
        {
            bool found = false;
            if (Basics.IsHouseAspectedByMalefics(House.Third)) { found = true; }
            return new Yoga { Condition = "There are malefic planets aspecting the 3rd house", Found = found, Identifier = "KARNA3" };
        }

        /// <summary>
        /// Both tests must hold: the cached Moon house must be the 4th, and Basics must report the
        /// Moon with a malefic. The meaning of the true flag passed with the Moon is left to
        /// IsPlanetWithMalefic.
        /// </summary>
        public Yoga KanthaRog()
        {
            bool found = false;
            if (ygMoonHouse == House.Fourth && Basics.IsPlanetWithMalefic(PlanetEnu.Moon, true))
            {
                found = true;
            }
            return new Yoga { Condition = "Moon is in the 4th house and is with a malefic", Found = found, Identifier = "KANTHAROG" };
        }

        /// <summary>
        /// The ascendant lord's house is looked up fresh through GetPlanetHouse, while the 9th
        /// lord's house comes from the cached yglord9hs. Each lord must sit in its own house here.
        /// </summary>
        public Yoga VideshYatra1()
        {
            bool found = false;
            PlanetEnu planet = yglord1;
            if (Basics.GetPlanetHouse(planet) == House.First && yglord9hs == House.Ninth) { found = true; }
            return new Yoga { Condition = "9th lord is in the 9th house and 1st lord is in the 1st house", Found = found, Identifier = "VIDESHYATRA1" };
        }

        /// <summary>
        /// The mirror of VideshYatra1, where the two lords swap places. The ascendant lord must be
        /// in the 9th and the 9th lord in the 1st, so a chart cannot match both methods at once.
        /// </summary>
        public Yoga VideshYatra2()
        {
            bool found = false;
            PlanetEnu planet = yglord1;
            if (Basics.GetPlanetHouse(planet) == House.Ninth && yglord9hs == House.First) { found = true; }
            return new Yoga { Condition = "9th lord is in the 1st house and 1st lord is in the 9th house", Found = found, Identifier = "VIDESHYATRA2" };
        }

        /// <summary>
        /// The first test accepts any one of three links between the 2nd lord and the 7th lord or
        /// Venus. Only then is the ascendant lord's strength checked.
        /// </summary>
        public Yoga KalatraMoolaDhana()
        {
            bool found = false;
            PlanetEnu planet2 = yglord2;
            House hs2 = yglord2hs;
            // The three alternatives are: the 2nd lord shares the 7th lord's house, Venus aspects
            // the 2nd lord, or the 2nd lord shares Venus's cached house. Evaluation stops at the
            // first one that holds.
            if (hs2 == Basics.GetPlanetHouse(yglord7) || Basics.IsPlanetAspecting(PlanetEnu.Venus, planet2) || hs2 == ygVenHouse)
            {
                // Strength must be strictly above zero, so a strength of exactly zero fails just
                // as a negative one does.
                if (Basics.GetPlanetStrength(yglord1) > 0)
                {
                    found = true;
                }
            }
            return new Yoga { Condition = "2nd lord is with 7th lord, or with Venus or in aspect with Venus, and ascendant lord is strong", Found = found, Identifier = "KALATRAMOOLADHANA" };
        }

        /// <summary>
        /// Three nested gates apply in order: the 2nd lord's strength, then a link with the 9th
        /// lord, then benefic aspects on both lords. Failing any gate leaves found false.
        /// </summary>
        public Yoga RajyaMoolaDhana()
        {
            bool found = false;
            PlanetEnu planet = yglord2;
            House hs2 = yglord2hs;
            PlanetEnu planet2 = yglord9;
            House hs9 = yglord9hs;
            if (Basics.GetPlanetStrength(planet) > 0)
            {
                // The link is either a shared house, compared through the cached houses, or an
                // aspect reported by IsPlanetAspecting with the 2nd lord passed first.
                if (hs2 == hs9 || Basics.IsPlanetAspecting(planet, planet2))
                {
                    // Both lords must each be aspected by a benefic; one lord having the aspect is
                    // not enough.
                    if (Basics.IsPlanetAspectedByBenefic(planet) && Basics.IsPlanetAspectedByBenefic(planet2))
                    {
                        found = true;
                    }
                }
            }
            return new Yoga { Condition = "2nd lord is strong, and is aspected/placed with 9th lord, and they are being aspected by benefic planets", Found = found, Identifier = "RAJYAMOOLADHANA" };
        }

        /// <summary>
        /// The 4th lord needs a benefic companion and a placement in a kendra or a trikona; either
        /// placement satisfies the inner test.
        /// </summary>
        public Yoga UttamGraha()
        {
            bool found = false;
            PlanetEnu planet = yglord4;
            if (Basics.IsPlanetWithBenefic(planet))
            {
                if (Basics.IsPlanetInKendra(planet) || Basics.IsPlanetInTrikona(planet))
                {
                    found = true;
                }
            }
            return new Yoga { Condition = "4th lord is with benefic in a kendra-trine house", Found = found, Identifier = "UTTAMGRAHA" };
        }

        /// <summary>
        /// Starts from true and clears found as soon as any of the checked planets falls outside
        /// the 4th to 7th range.
        /// </summary>
        public Yoga Shar()
        {
            bool found = true;
            // The loop runs from SUN to MOON inclusive, the seven planets without the shadow planets.
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                // House values are compared by their underlying integer. The 4..7 window relies on
                // House values being numbered so that 4 through 7 mean the 4th through 7th houses.
                // One planet outside the window is enough to clear found.
                if ((Basics.GetPlanetHouse(pl) > House.Seventh) || (Basics.GetPlanetHouse(pl) < House.Fourth))
                {
                    // The loop keeps running after found is cleared, but nothing can set it back
                    // to true, so the result is the same.
                    found = false;
                }
            }
            return new Yoga { Condition = "All 7 planets are between 4th house to 7th house", Found = found, Identifier = "Shar" };
        }

        /// <summary>
        /// Splits the zodiac at the Rahu and Ketu longitudes and counts how many of the seven
        /// planets fall on each side. The combination is found when one side is empty.
        /// </summary>
        public Yoga Kalsarpa()
        {
            bool found = true;
            int countA = 0, countB = 0;
            // GetPlanetPos returns a double longitude; the comparisons below treat 0 and 360 as
            // the ends of the circle.
            double rahuPos = Basics.GetPlanetPos(PlanetEnu.Rahu);
            double ketuPos = Basics.GetPlanetPos(PlanetEnu.Ketu);
            double pos;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                pos = Basics.GetPlanetPos(pl);
                // Which arc is "A" depends on which node has the larger longitude. Arc A is the
                // stretch that wraps past 360 back to 0, and arc B is the stretch lying between
                // the nodes without wrapping.
                if (ketuPos < rahuPos)
                {
                    if (pos > rahuPos && pos < 360) { countA++; }
                    // Example: Rahu at 100 and Ketu at 280 takes the else branch. A planet at 150
                    // counts toward B, while planets at 300 or at 40 count toward A.
                    if (pos < ketuPos && pos > 0) { countA++; }
                    // All comparisons are strict. A planet exactly on a node, or exactly at 0, is
                    // counted on neither side and so cannot stop the match.
                    if (pos > ketuPos && pos < rahuPos) { countB++; }
                }
                else if (ketuPos > rahuPos)
                {
                    if (pos > ketuPos && pos < 360) { countA++; }
                    if (pos > 0 && pos < rahuPos) { countA++; }
                    if (pos > rahuPos && pos < ketuPos) { countB++; }
                }
            }
            // Found is true when every planet counted lies on a single side. The earlier true
            // initialisation is overwritten here in every case.
            if (countB == 0 || countA == 0) { found = true; } else { found = false; }
            return new Yoga { Condition = "All 7 planets are between Rahu and Ketu", Found = found, Identifier = "Kalsarpa" };
        }

        /// <summary>
        /// All three tests are required. The Sun test counts eight houses from the Moon's cached
        /// house and looks for the Sun among the planets there.
        /// </summary>
        public Yoga Kusuma()
        {
            bool found = false;
            if (ygJupHouse == House.First && ygMoonHouse == House.Seventh && Basics.GetPlanetsInHouseCountingFromHouse(ygMoonHouse, 8).Contains(PlanetEnu.Sun))
            {
                found = true;
            }
            return new Yoga { Condition = "Jupiter is in the ascendant, Moon is in the 7th house, and Sun is in the 8th house from Moon", Found = found, Identifier = "Kusuma" };
        }

        /// <summary>
        /// Five tests must all hold: the ascendant sign's motion is Moveable, both cached kendra
        /// flags for Venus and the Moon are set, the Moon is with a benefic, and Saturn's cached
        /// house is the 10th.
        /// </summary>
        public Yoga Kusuma2()
        {
            bool found = false;
            if (Basics.GetSignMotion(ygSignAscendant) == SignMotion.Moveable && ygPlKendraVenus && ygPlKendraMoon && Basics.IsPlanetWithBenefic(PlanetEnu.Moon) && ygSatHouse == House.Tenth)
            {
                found = true;
            }
            return new Yoga { Condition = "Moveable sign in ascendant, Venus is in kendra, Moon is placed with a benefic in Kendra and Saturn is in 10th house", Found = found, Identifier = "Kusuma2" };
        }

        /// <summary>
        /// Counts kendras from the Sun's cached house rather than from the ascendant, and asks
        /// whether the Moon is in one of them.
        /// </summary>
        public Yoga Adham()
        {
            bool found = false;
            if (Basics.IsPlanetInKendraFromHouse(ygSunHouse, PlanetEnu.Moon))
            {
                found = true;
            }
            return new Yoga { Condition = "Moon is in a kendra house from Sun", Found = found, Identifier = "Adham" };
        }

        /// <summary>
        /// The house two places from the Sun must contain at least one planet, and none of the
        /// planets there may be Rahu, Ketu or the Moon. For example, Mars with Rahu in that house
        /// fails, because Rahu's presence rejects the whole house.
        /// </summary>
        public Yoga Veshi()
        {
            bool found = false;
            House hs = ygSunHouse;
            hs = Basics.GetHouseFrom(hs, 2);
            List<PlanetEnu> plList = Basics.GetPlanetsInAHouse(hs);
            // An empty house fails the Count check before the exclusions are tested.
            if (plList.Count > 0 && !plList.Contains(PlanetEnu.Rahu) && !plList.Contains(PlanetEnu.Ketu) && !plList.Contains(PlanetEnu.Moon))
            {
                found = true;
            }
            return new Yoga { Condition = "The second house from Sun has a planet other than Rahu, Ketu and Moon.", Found = found, Identifier = "Veshi" };
        }

        /// <summary>
        /// The same rule as Veshi, applied to the house reached by counting 12 from the Sun.
        /// </summary>
        public Yoga Vashi()
        {
            bool found = false;
            House hs = ygSunHouse;
            hs = Basics.GetHouseFrom(hs, 12);
            List<PlanetEnu> plList = Basics.GetPlanetsInAHouse(hs);
            if (plList.Count > 0 && !plList.Contains(PlanetEnu.Rahu) && !plList.Contains(PlanetEnu.Ketu) && !plList.Contains(PlanetEnu.Moon))
            {
                found = true;
            }
            return new Yoga { Condition = "The twelfth house from Sun has a planet other than Rahu, Ketu and Moon", Found = found, Identifier = "Vashi" };
        }

        /// <summary>
        /// Combines Vashi and Veshi: the house 12 from the Sun is tested first, and only if it
        /// passes are hs and plList reused for the house 2 from the Sun. Both must pass.
        /// </summary>
        public Yoga Ubhaychari()
        {
            bool found = false;
            House hs = ygSunHouse;
            hs = Basics.GetHouseFrom(hs, 12);
            List<PlanetEnu> plList = Basics.GetPlanetsInAHouse(hs);
            if (plList.Count > 0 && !plList.Contains(PlanetEnu.Rahu) && !plList.Contains(PlanetEnu.Ketu) && !plList.Contains(PlanetEnu.Moon))
            {
                // hs has to be reset to the Sun's house here, because it still holds the
                // 12th-from-Sun house and GetHouseFrom counts from whatever it is given.
                hs = ygSunHouse;
                hs = Basics.GetHouseFrom(hs, 2);
                plList = Basics.GetPlanetsInAHouse(hs);
                if (plList.Count > 0 && !plList.Contains(PlanetEnu.Rahu) && !plList.Contains(PlanetEnu.Ketu) && !plList.Contains(PlanetEnu.Moon))
                {
                    found = true;
                }
            }
            return new Yoga { Condition = "The twelfth house from Sun has a planet other than Rahu, Ketu and Moon and the second house from Sun has a planet other than Rahu, Ketu and Moon", Found = found, Identifier = "Ubhaychari" };
        }

        /// <summary>
        /// A Moon-based version of Veshi: here the Sun, not the Moon, is among the excluded
        /// planets, together with Rahu and Ketu.
        /// </summary>
        public Yoga Sunapha()
        {
            bool found = false;
            House hs = ygMoonHouse;
            hs = Basics.GetHouseFrom(hs, 2);
            List<PlanetEnu> plList = Basics.GetPlanetsInAHouse(hs);
            if (plList.Count > 0 && !plList.Contains(PlanetEnu.Rahu) && !plList.Contains(PlanetEnu.Ketu) && !plList.Contains(PlanetEnu.Sun))
            {
                found = true;
            }
            return new Yoga { Condition = "The second house from Moon has any other planet than Rahu, Ketu or Sun", Found = found, Identifier = "Sunapha" };
        }

        /// <summary>
        /// The same test as Sunapha, applied to the house reached by counting 12 from the Moon.
        /// </summary>
        public Yoga Anapha()
        {
            bool found = false;
            House hs = ygMoonHouse;
            hs = Basics.GetHouseFrom(hs, 12);
            List<PlanetEnu> plList = Basics.GetPlanetsInAHouse(hs);
            if (plList.Count > 0 && !plList.Contains(PlanetEnu.Rahu) && !plList.Contains(PlanetEnu.Ketu) && !plList.Contains(PlanetEnu.Sun))
            {
                found = true;
            }
            return new Yoga { Condition = "The 12th house from Moon has any other planet than Rahu, Ketu or Sun", Found = found, Identifier = "Anapha" };
        }

        /// <summary>
        /// Requires both Anapha's and Sunapha's tests, in that order, reusing hs and plList for the
        /// second check.
        /// </summary>
        public Yoga Durdhara()
        {
            bool found = false;
            House hs = ygMoonHouse;
            hs = Basics.GetHouseFrom(hs, 12);
            List<PlanetEnu> plList = Basics.GetPlanetsInAHouse(hs);
            if (plList.Count > 0 && !plList.Contains(PlanetEnu.Rahu) && !plList.Contains(PlanetEnu.Ketu) && !plList.Contains(PlanetEnu.Sun))
            {
                hs = ygMoonHouse;
                hs = Basics.GetHouseFrom(hs, 2);
                plList = Basics.GetPlanetsInAHouse(hs);
                if (plList.Count > 0 && !plList.Contains(PlanetEnu.Rahu) && !plList.Contains(PlanetEnu.Ketu) && !plList.Contains(PlanetEnu.Sun))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "The 12th house from Moon has any other planet than Rahu, Ketu or Sun and The second house from Moon has any other planet than Rahu, Ketu or Sun", Found = found, Identifier = "Durdhara" };
        }

        /// <summary>
        /// Jupiter must be among the planets in the 6th, 7th or 8th house counted from the Moon;
        /// the three lookups stop at the first match.
        /// </summary>
        public Yoga Shakat()
        {
            bool found = false;
            if ((Basics.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 6).Contains(PlanetEnu.Jupiter) ||
                Basics.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 7).Contains(PlanetEnu.Jupiter) ||
                Basics.GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 8).Contains(PlanetEnu.Jupiter)))
            {
                // The cached Moon kendra flag must be false. A Jupiter placement that matches is
                // still rejected when the Moon itself is in a kendra.
                if (!ygPlKendraMoon)
                {
                    found = true;
                }
            }
            return new Yoga { Condition = "If Jupiter is in the 6th, 7th or 8th house from Moon and Moon is not in a Kendra house", Found = found, Identifier = "Shakat" };
        }

        /// <summary>
        /// Either of two 10th houses may hold the benefic: one counted from the Moon's cached house
        /// and one counted from the 1st house.
        /// </summary>
        public Yoga Amla()
        {
            bool found = false;
            House hs1 = Basics.GetHouseFrom(ygMoonHouse, 10);
            House hs2 = Basics.GetHouseFrom(House.First, 10);
            if (Basics.IsHouseHavingBenefics(hs1) || Basics.IsHouseHavingBenefics(hs2))
            {
                found = true;
            }
            return new Yoga { Condition = "A benefic planet is placed in the 10th house from the Lagna or the Moon", Found = found, Identifier = "Amla" };
        }

        /// <summary>
        /// The Moon must be in a kendra or a trikona, its cached sign must be Taurus or Cancer, and
        /// Jupiter must be conjunct with it or aspect it.
        /// </summary>
        public Yoga Gouri()
        {
            bool found = false;
            if (ygPlKendraMoon || Basics.IsPlanetInTrikona(PlanetEnu.Moon))
            {
                if ((ygSignMoon == Sign.Taurus || ygSignMoon == Sign.Cancer) && Basics.IsPlanetConjunctOrAspects(PlanetEnu.Jupiter, PlanetEnu.Moon)) { found = true; }
            }

            return new Yoga { Condition = "Moon is in Taurus/Cancer and is placed in Kendra or Trikona, Jupiter is with Moon or aspecting Moon", Found = found, Identifier = "Gouri" };
        }

        /// <summary>
        /// Kendras are counted from Jupiter's cached house to place the 4th lord. The ascendant
        /// lord must also have a strength rating above zero and be linked to Jupiter.
        /// </summary>
        public Yoga Kahal()
        {
            bool found = false;
            House hs = ygJupHouse;
            PlanetEnu lord4 = yglord4;
            PlanetEnu ascLord = yglord1;
            // The ascendant lord shares Jupiter's house or aspects Jupiter.
            if (Basics.IsPlanetInKendraFromHouse(hs, lord4) && Basics.GetPlanetStrengthRating(ascLord) > 0 && (hs == Basics.GetPlanetHouse(ascLord) || Basics.IsPlanetAspecting(ascLord, PlanetEnu.Jupiter)))
            {
                found = true;
            }
            return new Yoga { Condition = "Jupiter and 4th-lord are in Kendras to each other, and ascendant lord is strong and aspecting or in conjunction with Jupiter", Found = found, Identifier = "Kahal" };
        }

        /// <summary>
        /// The kendra count starts from the 4th lord's house, looked up fresh, and tests the 9th
        /// lord's position from there. Only the ascendant lord's strength rating is required beyond
        /// that.
        /// </summary>
        public Yoga Kahal2()
        {
            bool found = false;
            PlanetEnu lord9 = yglord9;
            PlanetEnu ascLord = yglord1;
            PlanetEnu lord4 = yglord4;
            House lord4House = Basics.GetPlanetHouse(lord4);
            if (Basics.IsPlanetInKendraFromHouse(lord4House, lord9) && Basics.GetPlanetStrengthRating(ascLord) > 0)
            {
                found = true;
            }
            return new Yoga { Condition = "The 4th-house lord and the 9th-house lord are in kendras to each other and ascendant lord is strong", Found = found, Identifier = "Kahal2" };
        }

        /// <summary>
        /// Four nested tests: both the ascendant lord and the 9th lord must be in a kendra or a
        /// trikona, and each must be in its own house or exalted. Either dignity suffices for each
        /// lord separately.
        /// </summary>
        public Yoga Lakshmi()
        {
            bool found = false;
            PlanetEnu plt1 = yglord1;
            PlanetEnu plt2 = yglord9;
            if (Basics.IsPlanetInKendra(plt1) || Basics.IsPlanetInTrikona(plt1))
            {
                if (Basics.IsPlanetInKendra(plt2) || Basics.IsPlanetInTrikona(plt2))
                {
                    if (Basics.IsPlanetInOwnHouse(plt1) || Basics.IsPlanetExalted(plt1))
                    {
                        if (Basics.IsPlanetInOwnHouse(plt2) || Basics.IsPlanetExalted(plt2))
                        {
                            found = true;
                        }
                    }
                }
            }
            return new Yoga { Condition = "Ascendant lord and the 9th-lord are in kendra/trikon in own sign or exalted sign", Found = found, Identifier = "Lakshmi" };
        }

        /// <summary>
        /// The 10th lord must be in the 5th house, Mercury or Jupiter must have its cached kendra
        /// flag set, and the Sun must be in its own sign.
        /// </summary>
        public Yoga Sharda()
        {
            bool found = false;
            if (Basics.GetPlanetHouse(yglord10) == House.Fifth)
            {
                if (ygPlKendraMercury || ygPlKendraJupiter)
                {
                    if (Basics.IsPlanetInOwnSign(PlanetEnu.Sun)) { found = true; }
                }
            }
            return new Yoga { Condition = "10th lord is in 5th house, Mercury/Jupiter in kendra and Sun is in own sign", Found = found, Identifier = "Sharda" };
        }

        /// <summary>
        /// Jupiter must be conjunct with or aspect both Mercury and Venus before its house is
        /// looked at.
        /// </summary>
        public Yoga Kalanidhi()
        {
            bool found = false;
            if (Basics.IsPlanetConjunctOrAspects(PlanetEnu.Jupiter, PlanetEnu.Mercury) && Basics.IsPlanetConjunctOrAspects(PlanetEnu.Jupiter, PlanetEnu.Venus))
            {
                House hsJup = ygJupHouse;
                // Only the 2nd or 5th house qualifies for Jupiter, read from its cached house.
                if (hsJup == House.Second || hsJup == House.Fifth)
                {
                    // The sign on the 5th house must be one of the four listed cases; any other
                    // sign falls through the switch and leaves found false.
                    switch (Basics.GetHouseSign(House.Fifth))
                    {
                        case Sign.Taurus:
                        case Sign.Libra:
                        case Sign.Gemini:
                        case Sign.Virgo:
                            found = true;
                            break;
                    }
                }
            }
            return new Yoga { Condition = "Jupiter is in 2nd/5th house, it is aspected by Merc and Venus or placed with them, and the 5th house has Taurus/Libra/Gemini/Virgo sign", Found = found, Identifier = "Kalanidhi" };
        }

        /// <summary>
        /// The ascendant lord must be exalted, and Jupiter must aspect it, with Jupiter passed
        /// first to IsPlanetAspecting.
        /// </summary>
        public Yoga Chamar()
        {
            bool found = false;
            PlanetEnu plt = yglord1;
            if (Basics.IsPlanetExalted(plt))
            {
                if (Basics.IsPlanetAspecting(PlanetEnu.Jupiter, plt))
                {

                    found = true;
                }
            }
            return new Yoga { Condition = "Ascendant lord is exalted, and Jupiter is aspecting it", Found = found, Identifier = "Chamar" };
        }

        /// <summary>
        /// Ten house conditions are joined by and, and all must hold.
        /// </summary>
        public Yoga Matsya()
        {
            bool found = false;
            // The 5th house must have both benefics and malefics. The 4th and 8th must hold
            // malefics and no benefics.
            if (Basics.IsHouseHavingBenefics(House.First) && !Basics.IsHouseHavingMalefics(House.First) && Basics.IsHouseHavingBenefics(House.Ninth) && !Basics.IsHouseHavingMalefics(House.Ninth) && Basics.IsHouseHavingBenefics(House.Fifth) && Basics.IsHouseHavingMalefics(House.Fifth) && Basics.IsHouseHavingMalefics(House.Eighth) && !Basics.IsHouseHavingBenefics(House.Eighth) && Basics.IsHouseHavingMalefics(House.Fourth) && !Basics.IsHouseHavingBenefics(House.Fourth))
            {
                found = true;
            }
            return new Yoga { Condition = "Ascendant has only benefics, 5th has both benefics and malefics, and 4th and 8th house only have malefics", Found = found, Identifier = "Matsya" };
        }

        /// <summary>
        /// Three gates: the 9th lord's strength rating above zero, a benefic in the 1st or 2nd
        /// house, and a benefic in the 7th or 12th house.
        /// </summary>
        public Yoga Bheri()
        {
            bool found = false;
            PlanetEnu plt = yglord9;
            if (Basics.GetPlanetStrengthRating(plt) > 0)
            {
                if (Basics.IsHouseHavingBenefics(House.First) || Basics.IsHouseHavingBenefics(House.Second))
                {
                    if (Basics.IsHouseHavingBenefics(House.Seventh) || Basics.IsHouseHavingBenefics(House.Twelfth))
                    {
                        found = true;
                    }
                }
            }
            return new Yoga { Condition = "Ninth lord is strong, A benefic is in ascendant or second, and seventh or 12th house", Found = found, Identifier = "Bheri" };
        }

        /// <summary>
        /// After the 9th lord's strength gate, both Venus and the ascendant lord must be in kendras
        /// counted from Jupiter's cached house. The benefic house tests used in Bheri are not part
        /// of this method.
        /// </summary>
        public Yoga Bheri2()
        {
            bool found = false;
            PlanetEnu plt = yglord9;
            if (Basics.GetPlanetStrengthRating(plt) > 0)
            {
                House hs = ygJupHouse;
                PlanetEnu ascLord = yglord1;
                if (Basics.IsPlanetInKendraFromHouse(hs, PlanetEnu.Venus) && Basics.IsPlanetInKendraFromHouse(hs, ascLord))
                {
                    found = true;
                }
            }
            return new Yoga { Condition = "Ninth lord is strong, A benefic is in ascendant or second, and seventh or 12th house", Found = found, Identifier = "Bheri2" };
        }

        /// <summary>
        /// Each of the 5th, 6th and 7th houses is scanned for at least one benefic that is exalted
        /// or in its own sign. All three houses must supply one.
        /// </summary>
        public Yoga Koorma()
        {
            bool found = false;
            List<PlanetEnu> pl5List = Basics.GetPlanetsInAHouse(House.Fifth);
            List<PlanetEnu> pl6List = Basics.GetPlanetsInAHouse(House.Sixth);
            List<PlanetEnu> pl7List = Basics.GetPlanetsInAHouse(House.Seventh);
            bool flag5 = false;
            bool flag6 = false;
            bool flag7 = false;

            // An empty house leaves its flag false, which alone is enough to make found false.
            if (pl5List.Count > 0)
            {
                foreach (PlanetEnu plt in pl5List)
                {
                    // A malefic that is exalted does not set the flag; the planet must pass the
                    // benefic test first.
                    if (Basics.IsPlanetBenefic(plt))
                    {
                        if (Basics.IsPlanetExalted(plt) || Basics.IsPlanetInOwnSign(plt))
                        {
                            flag5 = true;
                        }
                    }
                }
            }

            if (pl6List.Count > 0)
            {
                foreach (PlanetEnu plt in pl6List)
                {
                    if (Basics.IsPlanetBenefic(plt))
                    {
                        if (Basics.IsPlanetExalted(plt) || Basics.IsPlanetInOwnSign(plt))
                        {
                            flag6 = true;
                        }
                    }
                }
            }

            if (pl7List.Count > 0)
            {
                foreach (PlanetEnu plt in pl7List)
                {
                    if (Basics.IsPlanetBenefic(plt))
                    {
                        if (Basics.IsPlanetExalted(plt) || Basics.IsPlanetInOwnSign(plt))
                        {
                            flag7 = true;
                        }
                    }
                }
            }
            // Each flag records only whether some planet in that house qualified; how many planets
            // qualified makes no difference.
            if (flag5 && flag6 && flag7)
            {
                found = true;
            }
            return new Yoga { Condition = "The 5th, 6th and 7th houses have a benefic planet which is exalted or in own sign", Found = found, Identifier = "Koorma" };
        }

        /// <summary>
        /// The same scan as Koorma, over the 1st, 3rd and 11th houses, with a friend's sign also
        /// accepted alongside exaltation and own sign.
        /// </summary>
        public Yoga Koorma2()
        {
            bool found = false;
            List<PlanetEnu> pl1List = Basics.GetPlanetsInAHouse(House.First);
            List<PlanetEnu> pl3List = Basics.GetPlanetsInAHouse(House.Third);
            List<PlanetEnu> pl11List = Basics.GetPlanetsInAHouse(House.Eleventh);
            bool flag1 = false;
            bool flag3 = false;
            bool flag11 = false;

            if (pl1List.Count > 0)
            {
                foreach (PlanetEnu plt in pl1List)
                {
                    if (Basics.IsPlanetBenefic(plt))
                    {
                        if (Basics.IsPlanetExalted(plt) || Basics.IsPlanetInOwnSign(plt) || Basics.IsPlanetInFriendSign(plt))
                        {
                            flag1 = true;
                        }
                    }
                }
            }

            if (pl3List.Count > 0)
            {
                foreach (PlanetEnu plt in pl3List)
                {
                    if (Basics.IsPlanetBenefic(plt))
                    {
                        if (Basics.IsPlanetExalted(plt) || Basics.IsPlanetInOwnSign(plt) || Basics.IsPlanetInFriendSign(plt))
                        {
                            flag3 = true;
                        }
                    }
                }
            }

            if (pl11List.Count > 0)
            {
                foreach (PlanetEnu plt in pl11List)
                {
                    if (Basics.IsPlanetBenefic(plt))
                    {
                        if (Basics.IsPlanetExalted(plt) || Basics.IsPlanetInOwnSign(plt) || Basics.IsPlanetInFriendSign(plt))
                        {
                            flag11 = true;
                        }
                    }
                }
            }
            if (flag1 && flag3 && flag11)
            {
                found = true;
            }
            return new Yoga { Condition = "The 1st, 3rd and 11th houses have a benefic planet which is exalted or in own sign or friendly sign", Found = found, Identifier = "Koorma2" };
        }

        /// <summary>
        /// The 9th lord must be in the 2nd and the 2nd lord in the 9th, read from the cached lord
        /// houses, and the ascendant lord must then be in a kendra or a trikona.
        /// </summary>
        public Yoga Khadag()
        {
            bool found = false;
            PlanetEnu plt1 = yglord1;
            if (yglord9hs == House.Second && yglord2hs == House.Ninth)
            {
                if (Basics.IsPlanetInKendra(plt1) || Basics.IsPlanetInTrikona(plt1))
                {
                    found = true;
                }
            }
            return new Yoga { Condition = "9th-lord in 2nd, 2nd-lord in 9th and asc-lord in kendra or trikona house", Found = found, Identifier = "Khadag" };
        }

        /// <summary>
        /// Starts from true. Found becomes false if the ascendant lord's strength is not above
        /// zero, or if any planet in the loop lies in neither a kendra nor a trikona.
        /// </summary>
        public Yoga Mridanga()
        {
            bool found = true;
            PlanetEnu plt = yglord1;
            if (Basics.GetPlanetStrength(plt) > 0)
            {
                // This loop ends at Ketu instead of the Moon, so its range is wider than the
                // Sun-to-Moon loops in Shar and Kalsarpa. The ascendant lord is tested here as
                // well.
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
                {
                    if (!Basics.IsPlanetInKendra(pl) && !Basics.IsPlanetInTrikona(pl))
                    {
                        found = false;
                    }
                }
            }
            else
            {
                found = false;
            }
            return new Yoga { Condition = "Ascendant lord is powerful and all other planes are in kendra or trikona", Found = found, Identifier = "Mridanga" };
        }

        /// <summary>
        /// Kendras are counted from the 5th lord's cached house to locate the 6th lord; the
        /// ascendant lord's strength rating must also be above zero.
        /// </summary>
        public Yoga Shankha()
        {
            bool found = false;
            PlanetEnu plt6 = yglord6;

            if (Basics.IsPlanetInKendraFromHouse(yglord5hs, plt6))
            {
                if (Basics.GetPlanetStrengthRating(yglord1) > 0)
                {
                    found = true;
                }
            }
            return new Yoga { Condition = "Ascendant lord is powerful, the 5th-lord and the 6th-lord are in kendras to each other", Found = found, Identifier = "Shankha" };
        }

        /// <summary>
        /// Collects the planets reported for the kendras and for the trikonas into one list, then
        /// requires at least four entries, a well-placed 10th lord, and no combust planet in the
        /// list.
        /// </summary>
        public Yoga Sanyas()
        {
            bool found = false;
            List<PlanetEnu> plList = Basics.GetPlanetsInKendras(false);
            // AddRange keeps duplicates, so a planet returned by both helper calls is counted
            // twice toward the minimum of four.
            plList.AddRange(Basics.GetPlanetsInTrikona(false));
            PlanetEnu plt = yglord10;
            // The 10th lord's placement is checked with its own call. Whether it appears in plList
            // is not tested.
            if (plList.Count >= 4 && Basics.IsPlanetInKendraOrTrikona(plt))
            {
                bool flag = false;
                // A single combust planet in the list sets flag and blocks the match; the loop
                // does not stop early.
                foreach (PlanetEnu pl in plList)
                {
                    if (Basics.IsPlanetCombust(pl))
                    {
                        flag = true;
                    }
                }
                if (flag == false) { found = true; }
            }
            return new Yoga { Condition = "There are at least 4 planets in the kendras or trikonas including the 10th-lord and none of them are combust", Found = found, Identifier = "Sanyas" };
        }

        /// <summary>
        /// The 8th and 10th lords count as together when GetPlanetSign returns the same sign for
        /// both. Only the 8th lord's aspects are then tested: one on the 1st house and one on the
        /// ascendant lord.
        /// </summary>
        public Yoga Sanyas2()
        {
            bool found = false;
            PlanetEnu plt = yglord8;
            PlanetEnu plt10 = yglord10;
            PlanetEnu plt1 = yglord1;
            if (Basics.GetPlanetSign(plt) == Basics.GetPlanetSign(plt10))
            {
                if (Basics.IsPlanetAspecting(plt, House.First))
                {
                    if (Basics.IsPlanetAspecting(plt, plt1))
                    {
                        found = true;
                    }
                }
            }
            return new Yoga { Condition = "The 8th-lord and the 10th-lord are placed together and are aspecting the ascendant and ascendant-lord", Found = found, Identifier = "Sanyas2" };
        }



    }
}
