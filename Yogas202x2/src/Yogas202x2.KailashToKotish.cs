/*
 * Tests a birth chart for twenty-six named yogas, one public method each, and reports every result
 * as a Yoga value. Each method reads chart facts held in the class's yg fields (the houses and
 * signs of planets, the house lords, and the houses those lords occupy) and asks Basics for
 * strength, aspects, dignity and house relations. Each method starts a local flag at false, sets
 * it when one of its rule branches matches, and returns that flag with a fixed rule text and a
 * name. No method here assigns a field, so their results do not depend on the order in which these
 * methods are called.
 */
using System.Collections.Generic;
using HoroCalc202x2;

namespace Yogas202x2
{
    public partial class Yogas202x2
    {
/// <summary>
/// Tries two alternative rules in order. The first compares Mercury's sign with the Sun's sign as
/// Basics reports it; the second needs five planets in fixed houses. For example, Mercury and the
/// Sun both in Gemini pass the first branch whatever their houses, so the second branch is never
/// evaluated.
/// </summary>
public Yoga Kailash()
{
    // Only a matching branch sets this; with neither branch true the method reports false.
    bool yogaFound = false;

    // The first branch needs Mercury in the Sun's sign, and also either Mercury in mool-trikona or
    // Mercury in Gemini; both must hold.
    if (this.ygSignMercury == this.Basics.GetPlanetSign(HoroCalc.PlanetEnu.Sun) &&
        (this.Basics.IsPlanetMoolTrikona(HoroCalc.PlanetEnu.Mercury) || this.ygSignMercury == HoroCalc.Sign.Gemini))
    {
        yogaFound = true;
    }
    else if (
        this.ygMercHouse == HoroCalc.House.Fourth &&
        this.ygSunHouse == HoroCalc.House.Fourth &&
        this.ygSatHouse == HoroCalc.House.Tenth &&
        this.ygMoonHouse == HoroCalc.House.Tenth &&
        this.ygMarsHouse == HoroCalc.House.First
    )
    {
        // Reached only when Mercury and the Sun both sit in the 4th, Saturn and the Moon both in
        // the 10th, and Mars in the 1st.
        yogaFound = true;
    }

    // Condition is the same fixed text whichever branch matched, so a caller cannot tell from the
    // result which rule held.
    return new Yoga()
    {
        Condition = "Merc is with Sun in Gemini or a mool-trikona sign || Merc-Sun in the 4th house, Sat-Moon in 10th house and ascendant is mars",
        Found = yogaFound,
        Identifier = "Kailash"
    };
}

/// <summary>
/// Four alternative rules in an else-if chain. Every branch sets the same flag, so the order only
/// decides which tests get evaluated, except for the last branch. Its outer test can match and
/// still leave the result false.
/// </summary>
public Yoga Arvind()
{
    bool yogaFound = false;
    // The ascendant lord drives the first three branches; the fourth does not use it.
    var ascLord = this.yglord1;

    // A strength above zero counts as strong; zero and below do not.
    if (this.Basics.GetPlanetStrength(ascLord) > 0 &&
        this.Basics.IsPlanetInKendra(ascLord) &&
        this.Basics.IsPlanetAspectedByFriend(ascLord))
    {
        // All three tests on the ascendant lord must hold: positive strength, a kendra placement,
        // and an aspect from a friend.
        yogaFound = true;
    }
    else if (this.Basics.IsPlanetExalted(ascLord) &&
        this.Basics.IsPlanetAspecting(ascLord, HoroCalc.PlanetEnu.Moon))
    {
        // Exaltation alone is not enough; the exalted ascendant lord must also aspect the Moon.
        yogaFound = true;
    }
    else if (this.Basics.IsPlanetInKendra(ascLord) &&
        this.ygPlKendraMoon &&
        this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Jupiter, HoroCalc.PlanetEnu.Moon) &&
        this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Venus, HoroCalc.PlanetEnu.Moon)
    )
    {
        // ygPlKendraMoon is a ready-made flag for the Moon being in a kendra. Jupiter and Venus
        // must both aspect the Moon; an aspect from only one of them fails the branch.
        yogaFound = true;
    }
    else if (
        this.Basics.GetPlanetSign(HoroCalc.PlanetEnu.Sun) == HoroCalc.Sign.Sagittarius &&
        this.Basics.GetPlanetStrength(HoroCalc.PlanetEnu.Sun) > 0 &&
        this.ygMoonHouse == HoroCalc.House.Tenth &&
        this.ygMarsHouse == HoroCalc.House.Tenth
    )
    {
        // Reached only with the Sun strong in Sagittarius and Moon and Mars both in the 10th;
        // Venus in the 11th or 12th completes it.
        if (this.ygVenHouse == HoroCalc.House.Eleventh || this.ygVenHouse == HoroCalc.House.Twelfth)
        {
            // If the outer Sun, Moon and Mars test holds but Venus is outside the 11th and 12th,
            // the flag stays false, because the else-if chain has already chosen this branch.
            yogaFound = true;
        }
    }

    // The flag returned here is whatever the single chosen branch set, or false when no branch
    // matched.
    return new Yoga()
    {
        Condition = "Asc-lord is strong and in kendra, aspected by friendly planet || exalted asclord is aspecting Moon || Asclord and moon are in kendra, moon is aspected by Jup-Ven Sagittarius has strong Sun, 10th house has Moon and Mars, 11th/12th has Venus",
        Found = yogaFound,
        Identifier = "Arvind"
    };
}



        /// <summary>
        /// Combines three rule groups into one flag. The first group is worked out over the
        /// malefics and then made to depend on a benefic aspect to the ascendant lord. The later
        /// groups can only turn the flag on. So the result is true when the first group holds or
        /// when any later rule holds.
        /// </summary>
        public Yoga Brahmand()
        {
            bool yogaFound = false;
            // The collection of malefics comes from Basics and is walked once, each planet being
            // checked against the allowed houses.
            var malefics = this.Basics.GetMalefics();
            // Starts true so the loop below can only clear it; with no malefics returned the first
            // rule passes on that step alone.
            yogaFound = true;

            // Example: malefics in the 3rd, 6th and 11th leave the flag true. Add one malefic in
            // the 8th and the flag becomes false and stays false for the rest of the loop.
            foreach (var planet in malefics)
            {
                switch (this.Basics.GetPlanetHouse(planet))
                {
                    case HoroCalc.House.Third:
                    case HoroCalc.House.Sixth:
                    case HoroCalc.House.Eleventh:
                        // In a switch inside a foreach, continue moves to the next planet, and the
                        // default's break only leaves the switch. A planet outside these houses
                        // clears the flag for good; the loop never stops early.
                        continue;
                    default:
                        yogaFound = false;
                        break;
                }
            }

            // Read after the loop because only the benefic check and the Taurus rule below use it.
            var ascLord = this.yglord1;

            // Only runs when every malefic sat in the 3rd, 6th or 11th; it then makes the result
            // hang on the benefic aspect to the ascendant lord.
            if (yogaFound)
            {
                if (this.Basics.IsPlanetAspectedByBenefic(ascLord))
                {
                    // Together with the else branch, this sets the flag to the result of the
                    // benefic-aspect test, but only inside the outer if.
                    yogaFound = true;
                }
                else
                {
                    yogaFound = false;
                }
            }

            // The rules below can set the flag but never clear it, so any one of them turns the
            // result true whatever the first rule found.
            if (this.ygSignMars == HoroCalc.Sign.Capricorn && this.Basics.GetPlanetStrength(HoroCalc.PlanetEnu.Mars) > 0)
            {
                // These nested ifs together require Mars strong in Capricorn, Saturn in the 9th or
                // 12th, and both the Moon and the Sun in the 7th; if any one fails, the flag is
                // left as it was.
                if (this.ygSatHouse == HoroCalc.House.Ninth || this.ygSatHouse == HoroCalc.House.Twelfth)
                {
                    if (this.ygMoonHouse == HoroCalc.House.Seventh && this.ygSunHouse == HoroCalc.House.Seventh)
                    {
                        yogaFound = true;
                    }
                }
            }

            // && binds tighter than ||, so the unbracketed first pair groups the same way as the
            // bracketed ones: Saturn and Moon share the 11th, 4th or 10th.
            if (this.ygSatHouse == HoroCalc.House.Eleventh && this.ygMoonHouse == HoroCalc.House.Eleventh ||
                (this.ygSatHouse == HoroCalc.House.Fourth && this.ygMoonHouse == HoroCalc.House.Fourth) ||
                (this.ygSatHouse == HoroCalc.House.Tenth && this.ygMoonHouse == HoroCalc.House.Tenth))
            {
                // When Saturn and the Moon share one of these houses, the Taurus rule below is
                // skipped, since it could only set the same value.
                yogaFound = true;
            }
            else if (
                this.ygSignMoon == HoroCalc.Sign.Taurus &&
                this.ygSignJupiter == HoroCalc.Sign.Taurus &&
                this.Basics.GetPlanetStrength(ascLord) > 0 &&
                this.Basics.IsPlanetInTrikona(ascLord) &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Saturn, ascLord) &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Mars, ascLord)
            )
            {
                // Needs the Moon and Jupiter both in Taurus, and a strong ascendant lord in a
                // trikona that is aspected by both Saturn and Mars.
                yogaFound = true;
            }

            // The returned flag may come from any of the rule groups above; nothing records which
            // one.
            return new Yoga()
            {
                Condition = "All malefics are in 3rd, 6th or 11th and asclord is aspected by benefic || Mars is strong in Capricorn, Saturn in 9/12, Moon and sun in 7th || Sat and Moon in 11th, 4th or 10th",
                Found = yogaFound,
                Identifier = "Brahmand"
            };
        }

        /// <summary>
        /// Two alternatives. The Sun's sign comes from Basics while Mars's sign comes from a field,
        /// and the two are compared against Libra separately.
        /// </summary>
        public Yoga Rajbhang()
        {
            bool yogaFound = false;

            if (this.Basics.GetPlanetSign(HoroCalc.PlanetEnu.Sun) == HoroCalc.Sign.Libra && this.ygSignMars == HoroCalc.Sign.Libra)
            {
                // Set only when the Sun and Mars both sit in Libra.
                yogaFound = true;
            }
            else if (
                this.ygMoonHouse == HoroCalc.House.Sixth &&
                this.ygSunHouse == HoroCalc.House.Sixth &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Saturn, HoroCalc.House.Sixth)
            )
            {
                // This branch uses the house form of IsPlanetAspecting, so it asks whether Saturn
                // aspects the 6th house, not the Moon or the Sun directly.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "Sun is in libra with Mars || Moon and sun are in 6th house and saturn is aspecting",
                Found = yogaFound,
                Identifier = "Rajbhang"
            };
        }

        /// <summary>
        /// Four alternative rules about the ascendant lord and the 4th, 6th, 8th and 10th lords,
        /// checked in else-if order; the first match sets the flag.
        /// </summary>
        public Yoga Reka()
        {
            bool yogaFound = false;

            // The second branch tests whether the 6th lord aspects the 4th lord.
            var lord8 = this.yglord8;
            // The lords are copied to locals for the aspect and dignity calls. The branch that
            // compares lord houses reads the hs fields directly.
            var lord1 = this.yglord1;
            var lord4 = this.yglord4;
            var lord6 = this.yglord6;

            // A strength below zero counts as weak, so a strength of exactly zero fails this
            // branch.
            if (this.Basics.GetPlanetStrength(lord1) < 0 &&
                this.Basics.IsPlanetAspecting(lord8, lord1) &&
                this.Basics.IsPlanetCombust(HoroCalc.PlanetEnu.Jupiter))
            {
                // Needs all three together: a weak ascendant lord, an aspect to it from the 8th
                // lord, and a combust Jupiter.
                yogaFound = true;
            }
            else if (this.yglord4hs == this.yglord8hs &&
                     this.Basics.IsPlanetAspecting(lord6, lord4))
            {
                // The hs fields hold the house each lord occupies, so equal values mean the 4th
                // and 8th lords share a house; the 6th lord must also aspect the 4th lord.
                yogaFound = true;
            }
            else if (this.yglord10hs == HoroCalc.House.Fifth &&
                     this.Basics.IsPlanetDebilitated(lord1))
            {
                // Needs the 10th lord in the 5th house together with a debilitated ascendant lord.
                yogaFound = true;
            }
            else if (this.Basics.IsPlanetWithMalefic(lord1) &&
                     this.Basics.IsPlanetCombust(HoroCalc.PlanetEnu.Jupiter) &&
                     this.Basics.IsPlanetCombust(HoroCalc.PlanetEnu.Venus))
            {
                // Jupiter and Venus must both be combust, on top of the ascendant lord being with
                // a malefic.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "8th lord is aspecting weak asclord and Jupiter is combust || 4th-lord is with 8th lord being aspected by 6th lord || 10th lord is in 5th house and asclord is debilitated || asclord is with malefic, jup-ven are combust",
                Found = yogaFound,
                Identifier = "Reka"
            };
        }

        /// <summary>
        /// Two rules in separate ifs, so either one can set the flag.
        /// </summary>
        public Yoga Preshya()
        {
            bool yogaFound = false;

            // GetSignMotion classifies the ascendant's sign, and only the Fixed class passes;
            // Venus must also be in the 9th.
            if (
                this.Basics.GetSignMotion(this.ygSignAscendant) == HoroCalc.SignMotion.Fixed &&
                this.ygVenHouse == HoroCalc.House.Ninth)
            {
                // With the Moon in neither the 4th nor the 8th, this rule fails even when the
                // ascendant and Venus match.
                if (this.ygMoonHouse == HoroCalc.House.Fourth ||
                    this.ygMoonHouse == HoroCalc.House.Eighth)
                {
                    // && binds tighter than ||, so Jupiter in the 1st passes alone; only Jupiter
                    // in the 2nd also needs the own-house test.
                    if (this.ygJupHouse == HoroCalc.House.First ||
                        this.ygJupHouse == HoroCalc.House.Second &&
                        this.Basics.IsPlanetInOwnHouse(HoroCalc.PlanetEnu.Jupiter))
                    {
                        // Example: a fixed ascendant, Venus in the 9th, the Moon in the 4th and
                        // Jupiter in the 1st reach this line with no dignity test on Jupiter.
                        yogaFound = true;
                    }
                }
            }

            // A separate if, not else: it can set the flag after the first rule fails, but never
            // clears it.
            if (this.ygSignJupiter == HoroCalc.Sign.Capricorn)
            {
                // Jupiter must be in Capricorn and also placed in the 8th or 12th house; the sign
                // test and the house test are separate fields.
                if (this.ygJupHouse == HoroCalc.House.Eighth ||
                    this.ygJupHouse == HoroCalc.House.Twelfth)
                {
                    if (this.ygMoonHouse == HoroCalc.House.Fourth)
                    {
                        // Set only when the Moon is in the 4th and the two Jupiter tests above
                        // have passed.
                        yogaFound = true;
                    }
                }
            }

            // Condition describes both rules, since either of them can produce a true flag.
            return new Yoga()
            {
                Condition = "The ascendant is of static (sthira sign), venus in 9th, Moon in 4th, 8th, and Jupiter in asc or 2nd in in own sign || Jup is in capricorn in 8th or 12th house, Moon is in 4th",
                Found = yogaFound,
                Identifier = "Preshya"
            };
        }

        /// <summary>
        /// Four alternative rules in an else-if chain. The third and fourth branches have inner
        /// tests, so a matching outer test that fails inside leaves the flag false without trying
        /// the later branches.
        /// </summary>
        public Yoga Daridra()
        {
            bool yogaFound = false;

            // The 12th, 1st and 7th lords are kept as locals for the last branch. The 11th lord is
            // read straight from its field in the first branch.
            var lord12 = this.yglord12;
            var lord1 = this.yglord1;
            var lord7 = this.yglord7;

            // Strength below zero counts as weak for the 11th lord; zero does not.
            if (this.ygMoonHouse == HoroCalc.House.First &&
                this.ygPlKendraMoon == false &&
                this.Basics.IsPlanetCombust(HoroCalc.PlanetEnu.Moon) &&
                this.Basics.GetPlanetStrength(yglord11) < 0)
            {
                // Needs the Moon in the 1st but not flagged as in a kendra, the Moon combust, and
                // a weak 11th lord.
                yogaFound = true;
            }
            else if (
                this.ygSatHouse == HoroCalc.House.Ninth &&
                this.Basics.IsPlanetAspectedByMalefic(HoroCalc.PlanetEnu.Saturn, true) &&
                this.ygMercHouse == this.ygSunHouse &&
                this.ygSunHouse == HoroCalc.House.First &&
                this.Basics.IsPlanetDebilitated(HoroCalc.PlanetEnu.Mercury)
            )
            {
                // The chained equality puts Mercury and the Sun together in the 1st. Saturn must
                // be in the 9th and aspected by a malefic, and Mercury debilitated.
                yogaFound = true;
            }
            else if (
                this.Basics.IsPlanetDebilitated(HoroCalc.PlanetEnu.Jupiter) &&
                this.Basics.IsPlanetDebilitated(HoroCalc.PlanetEnu.Mars) &&
                this.Basics.IsPlanetDebilitated(HoroCalc.PlanetEnu.Saturn) &&
                this.Basics.IsPlanetDebilitated(HoroCalc.PlanetEnu.Mercury)
            )
            {
                // Each of the four debilitated planets only has to be in one of these houses; they
                // need not share one.
                var houses = new List<HoroCalc.House>
                {
                    HoroCalc.House.Eleventh,
                    HoroCalc.House.Sixth,
                    HoroCalc.House.Twelfth,
                    HoroCalc.House.Eighth,
                    HoroCalc.House.Fifth
                };

                // Example: Jupiter in the 11th, Mars and Saturn in the 6th and Mercury in the 5th
                // pass; any one of the four in, say, the 1st fails.
                if (
                    houses.Contains(this.ygJupHouse) &&
                    houses.Contains(this.ygMarsHouse) &&
                    houses.Contains(this.ygSatHouse) &&
                    houses.Contains(this.ygMercHouse)
                )
                {
                    yogaFound = true;
                }
            }
            else if (
                this.yglord12hs == HoroCalc.House.First &&
                this.Basics.GetPlanetHouse(lord1) == HoroCalc.House.Twelfth)
            {
                // Either 7th-lord test sets the flag; the two branches differ only in which lord
                // the 7th lord joins or aspects.
                if (this.Basics.IsPlanetConjunctOrAspects(lord7, lord12))
                {
                    // The 12th lord is in the 1st and the ascendant lord in the 12th, so the two
                    // lords sit in each other's houses; the 7th lord must then join or aspect one
                    // of them.
                    yogaFound = true;
                }
                else if (this.Basics.IsPlanetConjunctOrAspects(lord7, lord1))
                {
                    // Reached only when the 7th lord does not join or aspect the 12th lord; it is
                    // then tested against the ascendant lord.
                    yogaFound = true;
                }
            }

            return new Yoga()
            {
                Condition = "Moon is ascendant and not in kendra, moon is combust and 11th lord is weak || Saturn is in 9th and aspected by malefic, Mercury is with Sun in ascendant, Mercury is debilitated || Jup, Mars, Sat and Merc are debilitated and placed in 11th, 6th, 12th, 8th, 5th house || 12th house lord is in asc and asclord is in 12th house 7thlord is with 12thlord or 1st lord or aspecting one",
                Found = yogaFound,
                Identifier = "Daridra"
            };
        }

        /// <summary>
        /// Two alternatives. The first is a full set of placements plus a debilitated Moon; the
        /// second needs only Jupiter's house and sign.
        /// </summary>
        public Yoga Bhikchuk()
        {
            bool yogaFound = false;

            if (this.ygVenHouse == HoroCalc.House.First &&
                this.ygJupHouse == HoroCalc.House.Fifth &&
                this.ygMarsHouse == HoroCalc.House.Eleventh &&
                this.ygMoonHouse == HoroCalc.House.Third &&
                this.Basics.IsPlanetDebilitated(HoroCalc.PlanetEnu.Moon))
            {
                // All five tests must hold: Venus in the 1st, Jupiter in the 5th, Mars in the
                // 11th, and the Moon in the 3rd and debilitated.
                yogaFound = true;
            }
            else if ((this.ygJupHouse == HoroCalc.House.Sixth ||
                     this.ygJupHouse == HoroCalc.House.Twelfth) &&
                     this.Basics.IsPlanetInOwnSign(HoroCalc.PlanetEnu.Jupiter) == false)
            {
                // The parentheses group the two house tests, so Jupiter in the 6th or 12th passes
                // only when Jupiter is not in its own sign.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "Venus in ascendant, Jupiter in 5th, Mars in 11th, Moon in 3rd and debilitated || Jupiter in 6th or 12th, but not in its own sign || Malefic planets are placed with 2nd lord or 8th lord",
                Found = yogaFound,
                Identifier = "Bhikchuk"
            };
        }

        /// <summary>
        /// Two alternative sets of fixed placements compared with house fields only, with no call
        /// to Basics.
        /// </summary>
        public Yoga Angheen()
        {
            bool yogaFound = false;

            if (this.ygSatHouse == HoroCalc.House.Seventh && this.ygMarsHouse == HoroCalc.House.Ninth && this.ygRahuHouse == HoroCalc.House.Ninth)
            {
                // Set only when Saturn is in the 7th and both Mars and Rahu are in the 9th.
                yogaFound = true;
            }
            else if (
                this.ygMoonHouse == HoroCalc.House.Tenth &&
                this.ygMarsHouse == HoroCalc.House.Seventh &&
                this.ygSunHouse == HoroCalc.House.Second
            )
            {
                // Set when the Moon is in the 10th, Mars in the 7th and the Sun in the 2nd.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "Saturn in 7th and Mars & Rahu in 9th house || Moon is in the 10th, Mars in 7th, and Sun is in the 2nd",
                Found = yogaFound,
                Identifier = "Angheen"
            };
        }

        /// <summary>
        /// One rule: the Moon in the 1st house and in Cancer, and aspected by both Saturn and Mars.
        /// </summary>
        public Yoga Koobad()
        {
            bool yogaFound = false;

            if (
                this.Basics.IsPlanetInHouse(HoroCalc.PlanetEnu.Moon, HoroCalc.House.First) &&
                this.ygSignMoon == HoroCalc.Sign.Cancer &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Saturn, HoroCalc.PlanetEnu.Moon) &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Mars, HoroCalc.PlanetEnu.Moon)
            )
            {
                // The house is checked through IsPlanetInHouse, and the sign through the Moon's
                // sign field.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "Moon is in Cancer ascendant and aspected by Saturn and Mars",
                Found = yogaFound,
                Identifier = "Koobad"
            };
        }

        /// <summary>
        /// One rule: the 1st house's sign is Pisces, and Saturn, the Moon and Mars each aspect that
        /// house.
        /// </summary>
        public Yoga Ekpaad()
        {
            bool yogaFound = false;

            if (
                this.Basics.GetHouseSign(HoroCalc.House.First) == HoroCalc.Sign.Pisces &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Saturn, HoroCalc.House.First) &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Moon, HoroCalc.House.First) &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Mars, HoroCalc.House.First)
            )
            {
                // All four tests must hold, and each aspect test uses the house form of
                // IsPlanetAspecting.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "Pisces in ascendant and aspected by Saturn, Moon and Mars",
                Found = yogaFound,
                Identifier = "Ekpaad"
            };
        }

        /// <summary>
        /// One rule: the Moon in the 4th, a malefic present in the 4th, and the ascendant lord in
        /// the 6th.
        /// </summary>
        public Yoga Jada()
        {
            bool yogaFound = false;
            var ascLord = this.yglord1;

            if (this.ygMoonHouse == HoroCalc.House.Fourth &&
                this.Basics.IsHouseHavingMalefics(HoroCalc.House.Fourth) &&
                this.Basics.GetPlanetHouse(ascLord) == HoroCalc.House.Sixth)
            {
                // IsHouseHavingMalefics asks about the house as a whole, not about a specific
                // planet.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "Moon and malefics are in 4th and asclord is in 6th",
                Found = yogaFound,
                Identifier = "Jada"
            };
        }

        /// <summary>
        /// The first four rules form an else-if chain. The final else holds two independent tests,
        /// and either of them can set the flag.
        /// </summary>
        public Yoga Netranash()
        {
            bool yogaFound = false;

            if (this.yglord6hs == HoroCalc.House.First &&
                this.yglord10hs == HoroCalc.House.First &&
                this.yglord2hs == HoroCalc.House.First)
            {
                // Needs the 6th, 10th and 2nd lords all in the 1st house.
                yogaFound = true;
            }
            else if (this.ygMoonHouse == HoroCalc.House.Twelfth)
            {
                // The Moon in the 12th is enough on its own.
                yogaFound = true;
            }
            else if (this.ygSunHouse == HoroCalc.House.Twelfth)
            {
                // The Sun in the 12th is enough on its own; this is tried only when the Moon is
                // not in the 12th.
                yogaFound = true;
            }
            else if (this.Basics.GetPlanetSign(HoroCalc.PlanetEnu.Sun) == HoroCalc.Sign.Leo &&
                     this.ygSignAscendant == HoroCalc.Sign.Leo)
            {
                // Needs both the Sun and the ascendant in Leo.
                yogaFound = true;
            }
            else
            {
                // The nested equalities put the Sun, Rahu and Mars together in one house before
                // that house itself is tested.
                if (this.ygSunHouse == this.ygRahuHouse)
                {
                    if (this.ygRahuHouse == this.ygMarsHouse)
                    {
                        // Sun, Rahu and Mars in one house count only when that house is the 1st or
                        // the 7th.
                        if (this.ygRahuHouse == HoroCalc.House.First || this.ygRahuHouse == HoroCalc.House.Seventh)
                        {
                            yogaFound = true;
                        }
                    }
                }

                // Needs the 2nd lord, Venus and the Moon all in the 1st house.
                if (this.yglord2hs == this.ygVenHouse)
                {
                    // Example: the 2nd lord, Venus and the Moon all in the 1st set the flag; all
                    // three in the 7th do not.
                    if (this.ygMoonHouse == this.ygVenHouse && this.ygVenHouse == HoroCalc.House.First)
                    {
                        yogaFound = true;
                    }
                }
            }

            // A single Condition covers every alternative in the chain and in the final else.
            return new Yoga()
            {
                Condition = "6th lord, 10th lord and 2nd lord are in ascendant || Moon in 12th || Sun in 12th || In leo asc if sun is in ascendant || Sun, Rahu and Mars in 1st or 7th || Sun/Moon in 12th, 6th or 8th 2ndlord is with Venus and Moon in the ascendant",
                Found = yogaFound,
                Identifier = "Netranash"
            };
        }

        /// <summary>
        /// Four alternatives in an else-if chain; the first match sets the flag.
        /// </summary>
        public Yoga Andh()
        {
            bool yogaFound = false;
            var ascLord = this.yglord1;

            if (this.ygMercHouse == HoroCalc.House.Second &&
                this.ygMoonHouse == HoroCalc.House.Second)
            {
                // Mercury and the Moon must both be in the 2nd.
                yogaFound = true;
            }
            else if (
                this.Basics.GetPlanetHouse(ascLord) == this.yglord2hs &&
                this.yglord2hs == this.ygSunHouse &&
                this.ygSunHouse == HoroCalc.House.Second)
            {
                // The chained equalities put the ascendant lord, the 2nd lord and the Sun together
                // in the 2nd house.
                yogaFound = true;
            }
            else if (
                this.Basics.GetHouseSign(HoroCalc.House.First) == HoroCalc.Sign.Leo &&
                this.ygMoonHouse == HoroCalc.House.First &&
                this.ygSunHouse == HoroCalc.House.First &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Mars, HoroCalc.House.First) &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Saturn, HoroCalc.House.First))
            {
                // Needs a Leo ascendant with the Moon and the Sun in the 1st, and both Mars and
                // Saturn aspecting that house.
                yogaFound = true;
            }
            else if (this.ygMarsHouse == this.ygSatHouse)
            {
                // Mars and Saturn may share any house; the Moon must then be in the 6th, 8th or
                // 12th.
                if (this.ygMoonHouse == HoroCalc.House.Sixth ||
                    this.ygMoonHouse == HoroCalc.House.Eighth ||
                    this.ygMoonHouse == HoroCalc.House.Twelfth)
                {
                    yogaFound = true;
                }
            }

            return new Yoga()
            {
                Condition = "Mercury and Moon are in 2nd || asclord and 2ndlord are with Sun in the 2nd house || Moon and Sun are in leo ascendant and aspected by Mars and Saturn || Mars and Saturn are together and Moon is in 6/8/12",
                Found = yogaFound,
                Identifier = "Andh"
            };
        }

        /// <summary>
        /// One rule with two ways to pass: the Moon sharing Rahu's house, or Rahu aspecting the
        /// Moon.
        /// </summary>
        public Yoga Grahan()
        {
            bool yogaFound = false;

            // Sharing a house counts even where the aspect test is false.
            if (this.ygMoonHouse == this.ygRahuHouse ||
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Rahu, HoroCalc.PlanetEnu.Moon))
            {
                // Set when either test holds; the aspect test is skipped when the houses already
                // match.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "Moon and Rahu are together or Rahu aspects Moon",
                Found = yogaFound,
                Identifier = "Grahan"
            };
        }

        /// <summary>
        /// One rule: Jupiter joined or aspected by Rahu or by Ketu.
        /// </summary>
        public Yoga Chandal()
        {
            bool yogaFound = false;

            // Either node is enough, joined or aspecting.
            if (this.Basics.IsPlanetConjunctOrAspects(HoroCalc.PlanetEnu.Rahu, HoroCalc.PlanetEnu.Jupiter) ||
                this.Basics.IsPlanetConjunctOrAspects(HoroCalc.PlanetEnu.Ketu, HoroCalc.PlanetEnu.Jupiter))
            {
                // Set when either node joins or aspects Jupiter.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "Jup with Rahu/Ketu or aspected by Rahu/Ketu",
                Found = yogaFound,
                Identifier = "Chandal"
            };
        }

        /// <summary>
        /// Two alternatives about the 3rd house and its lord.
        /// </summary>
        public Yoga Gal()
        {
            bool yogaFound = false;

            if (this.yglord3hs == this.ygMercHouse &&
                this.ygMercHouse == HoroCalc.House.First)
            {
                // The chained equality puts the 3rd lord and Mercury together in the 1st.
                yogaFound = true;
            }
            else if (
                this.Basics.IsHouseHavingMalefics(HoroCalc.House.Third) &&
                this.Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Mars, HoroCalc.House.Third))
            {
                // A malefic in the 3rd is not enough on its own; Mars must also aspect the 3rd
                // house.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "3rd-lord is with merc in ascendant || Malefic in third aspected by Mars",
                Found = yogaFound,
                Identifier = "Gal"
            };
        }

        /// <summary>
        /// One rule with nested tests: Mars in the 8th and aspected by a malefic, then Ketu in the
        /// 2nd or 8th.
        /// </summary>
        public Yoga Vran()
        {
            bool yogaFound = false;

            if (
                this.ygMarsHouse == HoroCalc.House.Eighth &&
                this.Basics.IsPlanetAspectedByMalefic(HoroCalc.PlanetEnu.Mars))
            {
                if (this.ygKetuHouse == HoroCalc.House.Second ||
                    this.ygKetuHouse == HoroCalc.House.Eighth)
                {
                    // Set only when all the outer tests and the Ketu test pass.
                    yogaFound = true;
                }
            }

            return new Yoga()
            {
                Condition = "Mars is in 8th aspected by a malefic Ketu is in 2nd house or 8th",
                Found = yogaFound,
                Identifier = "Vran"
            };
        }

        /// <summary>
        /// One rule: the ascendant lord in the 1st, with the 4th and 10th lords each placed in the
        /// other's house.
        /// </summary>
        public Yoga Chhap()
        {
            bool yogaFound = false;

            var l1 = this.yglord1;

            if (this.Basics.GetPlanetHouse(l1) == HoroCalc.House.First &&
                this.yglord10hs == HoroCalc.House.Fourth &&
                this.yglord4hs == HoroCalc.House.Tenth)
            {
                // Needs all three placements at once; the 4th and 10th lords must sit in each
                // other's houses.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "Asclord is in ascendant, 10th lord is in 4th and 4th lord is in 10th",
                Found = yogaFound,
                Identifier = "Chhap"
            };
        }

        /// <summary>
        /// Loops over every house and reports true if any house has benefics in both houses next to
        /// it.
        /// </summary>
        public Yoga Shubhakartari()
        {
            bool yogaFound = false;

            // Walks the House values in enum order from FIRST to TWELFTH. Stops at the first house
            // hemmed on both sides, so the result says only that some house qualifies, not which.
            for (var h = HoroCalc.House.First; h <= HoroCalc.House.Twelfth; h++)
            {
                // For example, counting 2 from the 12th wraps to the 1st, and 12 from the
                // 1st gives the 12th: GetHouseFrom counts inclusively around the circle.
                var H2 = this.Basics.GetHouseFrom(h, 2);
                var H12 = this.Basics.GetHouseFrom(h, 12);

                if (this.Basics.IsHouseHavingBenefics(H2) &&
                    this.Basics.IsHouseHavingBenefics(H12))
                {
                    // Any qualifying house ends the search; the houses after it are not examined.
                    yogaFound = true;
                    break;
                }
            }

            return new Yoga()
            {
                Condition = "There's a benefic in the 2nd and the 12th house from the house",
                Found = yogaFound,
                Identifier = "Shubhakartari"
            };
        }

        /// <summary>
        /// Loops over every house and reports true if any house has malefics in both houses next to
        /// it.
        /// </summary>
        public Yoga Papakartari()
        {
            bool yogaFound = false;

            // Same walk as Shubhakartari with malefics in place of benefics; the first match ends
            // the loop.
            for (var h = HoroCalc.House.First; h <= HoroCalc.House.Twelfth; h++)
            {
                var H2 = this.Basics.GetHouseFrom(h, 2);
                var H12 = this.Basics.GetHouseFrom(h, 12);

                if (this.Basics.IsHouseHavingMalefics(H2) &&
                    this.Basics.IsHouseHavingMalefics(H12))
                {
                    // The first qualifying house ends the loop; houses after it are not examined.
                    yogaFound = true;
                    break;
                }
            }

            return new Yoga()
            {
                Condition = "There's a malefic in the 2nd and the 12th house from the house",
                Found = yogaFound,
                Identifier = "Papakartari"
            };
        }

        /// <summary>
        /// One test: whether the 1st house holds a benefic, as Basics reports it.
        /// </summary>
        public Yoga Shubh()
        {
            bool yogaFound = false;

            if (this.Basics.IsHouseHavingBenefics(HoroCalc.House.First))
            {
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "There's a benefic in the ascendant",
                Found = yogaFound,
                Identifier = "Shubh"
            };
        }

        /// <summary>
        /// One test: whether the 1st house holds a malefic, as Basics reports it.
        /// </summary>
        public Yoga Ashubh()
        {
            bool yogaFound = false;

            if (this.Basics.IsHouseHavingMalefics(HoroCalc.House.First))
            {
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "There's a malefic in the ascendant",
                Found = yogaFound,
                Identifier = "Ashubh"
            };
        }

        /// <summary>
        /// One rule: Rahu in the 6th, Mars in the 8th, the Sun in the 12th, and a malefic in the
        /// 4th house.
        /// </summary>
        public Yoga Durdhrash()
        {
            bool yogaFound = false;

            // The Condition text given below repeats Ashubh's and does not match this test.
            if (
                this.ygRahuHouse == HoroCalc.House.Sixth &&
                this.ygMarsHouse == HoroCalc.House.Eighth &&
                this.ygSunHouse == HoroCalc.House.Twelfth &&
                this.Basics.IsHouseHavingMalefics(HoroCalc.House.Fourth)
            )
            {
                // All four tests must hold; the last one asks about the 4th house, not about a
                // specific planet.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "There's a malefic in the ascendant",
                Found = yogaFound,
                Identifier = "Durdhrash"
            };
        }

        /// <summary>
        /// One rule: the 11th lord exalted, Venus in a kendra, and the two in the same house.
        /// </summary>
        public Yoga Vidyut()
        {
            bool yogaFound = false;
            // Used only for the exaltation test; the lord's house is read from yglord11hs.
            var lord11 = this.yglord11;

            // The 11th lord counts as placed with Venus when the two share a house number; Venus
            // must also be in a kendra.
            if (this.Basics.IsPlanetExalted(lord11) &&
                this.ygPlKendraVenus &&
                this.ygVenHouse == this.yglord11hs
            )
            {
                // Example: an exalted 11th lord and Venus both in the 7th pass, since the 7th is a
                // kendra.
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "11th lord is exalted and is placed with Venus in a kendra",
                Found = yogaFound,
                Identifier = "Vidyut"
            };
        }

        /// <summary>
        /// The outer test requires Jupiter in the 1st, and the chart must also match a chain of
        /// counted positions. Any other placement of Jupiter leaves the result false.
        /// </summary>
        public Yoga Budha()
        {
            bool yogaFound = false;
            // Jupiter's house, used as the base for the counts below.
            var jupHouse = this.ygJupHouse;

            if (jupHouse == HoroCalc.House.First)
            {
                // Counts of 1, 4, 7 and 10 from Jupiter's house give the kendras from Jupiter;
                // with Jupiter in the 1st these are houses 1, 4, 7 and 10.
                if (this.ygMoonHouse == jupHouse ||
                    this.Basics.IsPlanetInHouseCountingFromHouse(jupHouse, HoroCalc.PlanetEnu.Moon, 4) ||
                    this.Basics.IsPlanetInHouseCountingFromHouse(jupHouse, HoroCalc.PlanetEnu.Moon, 7) ||
                    this.Basics.IsPlanetInHouseCountingFromHouse(jupHouse, HoroCalc.PlanetEnu.Moon, 10)
                )
                {
                    // Rahu is taken as 2 from the Moon, then Sun and Mars as 3 from Rahu; all
                    // three must hold. The library counts from the second planet named.
                    if (
                        this.Basics.IsPlanetInHouseCountingFromPlanet(HoroCalc.PlanetEnu.Rahu, HoroCalc.PlanetEnu.Moon, 2) &&
                        this.Basics.IsPlanetInHouseCountingFromPlanet(HoroCalc.PlanetEnu.Sun, HoroCalc.PlanetEnu.Rahu, 3) &&
                        this.Basics.IsPlanetInHouseCountingFromPlanet(HoroCalc.PlanetEnu.Mars, HoroCalc.PlanetEnu.Rahu, 3)
                    )
                    {
                        // Reached only when Jupiter is in the 1st, the Moon is in a kendra from
                        // Jupiter, and all three planet counts hold.
                        yogaFound = true;
                    }
                }
            }

            return new Yoga()
            {
                Condition = "Ascendant has Jupiter, Moon is in a kendra (1,4,7,10) from Jupiter, Rahu is in the second house from Moon, and Sun-Mars are in the third house from Rahu",
                Found = yogaFound,
                Identifier = "Budha"
            };
        }

        /// <summary>
        /// One rule on the 2nd lord: both the 5th lord and Jupiter must join or aspect it.
        /// </summary>
        public Yoga Kotish()
        {
            bool yogaFound = false;
            // The 2nd and 5th lords come from fields and are passed to IsPlanetConjunctOrAspects.
            var l2 = this.yglord2;
            var l5 = this.yglord5;

            // The 5th lord and Jupiter must each join or aspect the 2nd lord; one of them alone is
            // not enough.
            if (this.Basics.IsPlanetConjunctOrAspects(l5, l2) && this.Basics.IsPlanetConjunctOrAspects(HoroCalc.PlanetEnu.Jupiter, l2))
            {
                yogaFound = true;
            }

            return new Yoga()
            {
                Condition = "2nd-lord is with or aspected by 5th-lord and Jupiter",
                Found = yogaFound,
                Identifier = "Kotish"
            };
        }

        /// <summary>
        /// The result of one check: whether it was found, its name, and the rule's text. As a
        /// struct it is copied on return.
        /// </summary>
        public struct Yoga
        {
            /// <summary>
            /// The fixed rule text of the method that made this value; it is the same whether Found
            /// is true or false.
            /// </summary>
            public string Condition;
            /// <summary>
            /// True when at least one of the method's rule branches matched.
            /// </summary>
            public bool Found;
            /// <summary>
            /// The yoga's name, written as a literal in each method.
            /// </summary>
            public string Identifier;
        }

    }
}
