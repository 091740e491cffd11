/*
 * Evaluates a series of astrological yoga rules against one chart: each public method tests one
 * rule and returns a new Yoga carrying a fixed Condition text, an Identifier and a Found flag with
 * the outcome. Every method starts its flag at false and only ever sets it to true, so a rule is
 * true when any one of its routes passes. The methods assign only locals and write nothing to the
 * class's fields, so this code sets no order in which they must be called. The tests mix queries
 * on Basics (house placement, aspects, strength, dignity, signs) with fields of this partial class
 * that already hold house lords (yglordN), those lords' houses (yglordNhs), planet houses and
 * signs, and kendra flags (ygPlKendra...). Strength tests use a value above zero for strong and
 * below zero for weak, so a strength of exactly zero counts as neither.
 */
using System;
using HoroCalc202x2;
using static HoroCalc202x2.HoroCalc;

namespace Yogas202x2
{
    public partial class Yogas202x2
    {
        /// <summary>
        /// Computes Sarpdansh yoga
        /// </summary>
        public Yoga Sarpdansh()
        {
            // Stays false unless both Rahu tests below pass, and each call builds a fresh Yoga
            // rather than reusing one.
            bool isSarpdansh = false;
            // Both parts must hold: Rahu placed in the 8th, and Rahu aspected by some malefic. The
            // && skips the aspect query when Rahu is elsewhere.
            if (
                Basics.IsPlanetInHouse(PlanetEnu.Rahu, House.Eighth) && // In the 8th house
                Basics.IsPlanetAspectedByMalefic(PlanetEnu.Rahu)
            )
            {
                isSarpdansh = true;
            }
            return new Yoga()
            {
                Condition = "Rahu is in the 8th house and aspected by a malefic planet",
                Found = isSarpdansh,
                Identifier = "Sarpdansh"
            };
        }

        /// <summary>
        /// Computes Anshavatar yoga
        /// </summary>
        public Yoga Anshavtar()
        {
            bool isAnshavtar = false;
            // The three kendra flags come from class fields, and only the ascendant's sign motion
            // is asked of Basics. With Jupiter, Venus and Saturn all in kendras, any sign motion
            // other than Moveable still gives false.
            if (ygPlKendraJupiter && ygPlKendraVenus && ygPlKendraSaturn && Basics.GetPlanetSignMotion(PlanetEnu.Ascendant) == SignMotion.Moveable)
            {
                isAnshavtar = true;
            }
            return new Yoga()
            {
                Condition = "Venus and Jupiter is in Kendra, Moveable sign in ascendant, Saturn in kendra",
                Found = isAnshavtar,
                Identifier = "Anshavtar"
            };
        }

        /// <summary>
        /// Computes Shatruvruddhi yoga
        /// </summary>
        public Yoga Shatruvruddhi()
        {
            bool isShatruvruddhi = false;
            // The 8th and 6th lords come from class fields, and their houses are read from
            // yglord8hs and yglord6hs rather than asked of Basics.
            var lord8 = yglord8;
            var lord6 = yglord6;
            // Both lords must be in the 4th, so they share that house, and each must also be with
            // a benefic. If either lord is in the 4th but has no benefic beside it, the result
            // stays false.
            if (Basics.IsPlanetWithBenefic(lord8) && Basics.IsPlanetWithBenefic(lord6) && yglord8hs == House.Fourth && yglord6hs == House.Fourth)
            {
                isShatruvruddhi = true;
            }
            return new Yoga()
            {
                Condition = "8th-lord and 6th-lord are with benefic houses and in the 4th-house",
                Found = isShatruvruddhi,
                Identifier = "Shatruvruddhi"
            };
        }

        /// <summary>
        /// Computes Akasmatdhan yoga
        /// </summary>
        public Yoga Aksmatdhan()
        {
            bool isAksmatdhan = false;
            var lord2 = yglord2;
            var lord2house = yglord2hs;
            // The 2nd-lord's house comes from a class field, but the 4th-lord's house is asked of
            // Basics here.
            var lord4house = Basics.GetPlanetHouse(yglord4);
            // All three parts are required: the 2nd-lord is Saturn, it sits in the 4th, 8th or
            // 12th, and the 4th-lord is in the 7th. For example, a 2nd-lord Saturn in the 8th with
            // the 4th-lord in the 10th gives false.
            if (lord2 == PlanetEnu.Saturn &&
                (lord2house == House.Fourth ||
                lord2house == House.Eighth ||
                lord2house == House.Twelfth) &&
                lord4house == House.Seventh)
            {
                isAksmatdhan = true;
            }
            return new Yoga()
            {
                Condition = "2nd-lord is Saturn in 4th, 8th or 12th house, and 4th-lord is in 7th",
                Found = isAksmatdhan,
                Identifier = "Aksmatdhan"
            };
        }

        /// <summary>
        /// Computes Dhanvruddhi yoga
        /// </summary>
        public Yoga Dhanvruddhi()
        {
            bool isDhanvruddhi = false;
            var lord2 = yglord2;
            var lord2house = yglord2hs;
            // Because lord2 must equal Jupiter, testing Jupiter's exaltation here is the same as
            // testing the 2nd-lord's. The lord's house must also be the 9th.
            if (lord2 == PlanetEnu.Jupiter && Basics.IsPlanetExalted(PlanetEnu.Jupiter) && lord2house == House.Ninth)
            {
                isDhanvruddhi = true;
            }
            return new Yoga()
            {
                Condition = "2nd-lord Jupiter is exalted and in 9th house",
                Found = isDhanvruddhi,
                Identifier = "Dhanvruddhi"
            };
        }

        /// <summary>
        /// Computes ShriMahalakshmi Yoga
        /// </summary>
        public Yoga ShriMahalakshmi()
        {
            bool isShriMahalakshmi = false;
            var lord5 = yglord5;
            var lord9 = yglord9;
            // Three nested gates: both lords in kendras, then the 5th-lord aspected by at least
            // one of Mercury, Moon or Jupiter, then the 9th-lord aspected in the same way. The two
            // lords may be aspected by different planets, for example Mercury on the 5th-lord and
            // Jupiter on the 9th-lord.
            if (Basics.IsPlanetInKendra(lord5) && Basics.IsPlanetInKendra(lord9))
            {
                if (Basics.IsPlanetAspecting(PlanetEnu.Mercury, yglord5) ||
                    Basics.IsPlanetAspecting(PlanetEnu.Moon, yglord5) ||
                    Basics.IsPlanetAspecting(PlanetEnu.Jupiter, yglord5))
                {
                    // Reached only after the 5th-lord aspect test passes, so a chart that fails it
                    // never queries the 9th-lord's aspects.
                    if (Basics.IsPlanetAspecting(PlanetEnu.Mercury, yglord9) ||
                    Basics.IsPlanetAspecting(PlanetEnu.Moon, yglord9) ||
                    Basics.IsPlanetAspecting(PlanetEnu.Jupiter, yglord9))
                    {
                       isShriMahalakshmi = true;
                    }
                }
            }
            return new Yoga()
            {
                Condition = "5th-lord and 9th-lord are in kendras, aspected by Merc/Moon/Jupiter",
                Found = isShriMahalakshmi,
                Identifier = "ShriMahalakshmi"
            };
        }

        /// <summary>
        /// Computes Duryog yoga
        /// </summary>
        public Yoga Duryoga()
        {
            bool isDuryog = false;
            var lord10 = yglord10;
            var lord10house = yglord10hs;

            // The result depends only on the house that yglord10hs records for the 10th-lord. The
            // 6th, 8th and 12th set the flag, and any other house falls to default and leaves it
            // false.
            switch (lord10house)
            {
                case House.Sixth:
                case House.Eighth:
                case House.Twelfth:
                    isDuryog = true;
                    break;
                default:
                    break;
            }

            return new Yoga()
            {
                Condition = "10th-lord is in 6 / 8 / 12",
                Found = isDuryog,
                Identifier = "Duryoga"
            };
        }

        /// <summary>
        /// Computes Shwan yoga
        /// </summary>
        public Yoga Shwan()
        {
            bool isShwan = false;
            var lord2 = yglord2;

            // First route: Saturn in the 2nd, and also aspected by a malefic or placed with one.
            // If Saturn is in the 2nd without either, the second test below can still set the
            // flag.
            if (ygSatHouse == House.Second)
            {
                if (Basics.IsPlanetAspectedByMalefic(PlanetEnu.Saturn) || 
                Basics.IsPlanetWithMalefic(PlanetEnu.Saturn))
                {
                    isShwan = true;
                }
            }
            // This second test runs only when the malefic test failed. It compares houses, so
            // Saturn sharing the 2nd-lord's house counts even when that house is not the 2nd. When
            // Saturn is itself the 2nd-lord, it is not with itself.
            if (!isShwan && ((lord2 != PlanetEnu.Saturn && ygSatHouse == yglord2hs) || Basics.IsPlanetAspecting(lord2, PlanetEnu.Saturn)))
            {
                isShwan = true;
            }
            return new Yoga()
            {
                Condition = "Saturn is in 2nd house, aspected by malefic or placed with malefic or if saturn is with 2nd-lord or aspected by 2nd-lord",
                Found = isShwan,
                Identifier = "Shwan"
            };
        }

        /// <summary>
        /// Computes Vish yoga
        /// </summary>
        public Yoga Vish()
        {
            bool isVish = false;
            // The first route needs a debilitated planet among those in the 3rd. The loop stops at
            // the first one found, and an empty house leaves the flag false for the next route.
            var third = Basics.GetPlanetsInAHouse(House.Third);
            
            foreach (var p in third)
            {
                if (Basics.IsPlanetDebilitated(p))
                {
                    isVish = true;
                    break;
                }
            }

            if (!isVish)
            {
                // This loop covers every planet from GetAllPlanets(false), not just those in the
                // 3rd house. A planet must be in an enemy sign and aspected by a malefic.
                foreach (var p in Basics.GetAllPlanets(false))
                {
                    // Both tests apply to the same planet. A planet in an enemy sign that no
                    // malefic aspects does not count, even if some other planet is aspected by a
                    // malefic.
                    if (Basics.IsPlanetInEnemySign(p) && Basics.IsPlanetAspectedByMalefic(p))
                    {
                        isVish = true;
                        break;
                    }
                }
            }
            return new Yoga()
            {
                Condition = "Debilitated planet in 3rd house or a planet in enemy sign aspected by malefic",
                Found = isVish,
                Identifier = "Vish"
            };
        }

        /// <summary>
        /// Computes KarnRog yoga
        /// </summary>
        public Yoga KarnRoga()
        {
            bool isKarnRog = false;
            var third = Basics.GetPlanetsInAHouse(House.Third);

            // Counts the malefics among the planets in the 3rd. The Count check only skips the
            // loop, because an empty house would already leave the count at zero.
            int malefics = 0;
            if (third.Count > 0)
            {
                foreach (var p in third)
                {
                    if (Basics.IsPlanetMalefic(p) )
                    {
                        malefics++;
                    }
                }
            }
            // Strictly more than one is needed: one malefic in the 3rd gives false, and two or
            // more give true.
            if (malefics > 1)
            {
                isKarnRog = true;
            }

            return new Yoga()
            {
                Condition = "There's more than one malefic in the 3rd house",
                Found = isKarnRog,
                Identifier = "KarnRoga"
            };
        }

        /// <summary>
        /// Computes Unmad yoga
        /// </summary>
        public Yoga Unmad()
        {
            bool isUnmad = false;

            // Four other placements are tried in turn, and the first match ends the chain. Each
            // branch only sets true, so changing their order would not change the result.
            if (Basics.IsPlanetInHouse(PlanetEnu.Sun, House.First) && Basics.IsPlanetInHouse(PlanetEnu.Mars, House.Seventh))
            {
                isUnmad = true;
            }
            else if (Basics.IsPlanetInHouse(PlanetEnu.Saturn, House.First) && (Basics.IsPlanetInHouse(PlanetEnu.Mars, House.Seventh) || Basics.IsPlanetInHouse(PlanetEnu.Mars, House.Ninth) || Basics.IsPlanetInHouse(PlanetEnu.Mars, House.Fifth)))
            {
                // Second route: Saturn in the 1st with Mars in the 7th, 9th or 5th.
                isUnmad = true;
            }
            else if (ygPlKendraMercury && ygPlKendraMoon && Basics.IsPlanetDebilitated(PlanetEnu.Moon))
            {
                // Third route: Mercury and Moon both in kendras, per the class flags, and the Moon
                // debilitated.
                isUnmad = true;
            }
            else if (ygPlKendraSaturn && ygPlKendraMoon && ygPlKendraSun)
            {
                // Fourth route: Saturn, Moon and Sun all in kendras, per the class flags.
                isUnmad = true;
            }

            return new Yoga()
            {
                Condition = "There's more than one malefic in the 3rd house",
                Found = isUnmad,
                Identifier = "Unmad"
            };
        }

        /// <summary>
        /// Computes Kalah yoga
        /// </summary>
        public Yoga Kalah()
        {
            bool isKalah = false;
            var moonh = ygMoonHouse;
            // Nothing further is checked unless the class fields put the Moon and Rahu in the same
            // house.
            if (ygMoonHouse == ygRahuHouse)
            {
                // Of the shared houses, only the 5th, 8th and 12th go on to the malefic count. Any
                // other house falls to default and leaves the flag false.
                switch (moonh)
                {
                    case House.Fifth:
                    case House.Eighth:
                    case House.Twelfth:
                        // Rahu is already with the Moon here; another malefic beside it is needed.
                        var moonCompanions = Basics.GetPlanetsWithAPlanet(PlanetEnu.Moon);

                        int malefics = 0;
                        if (moonCompanions.Count > 0)
                        {
                            foreach (var p in moonCompanions)
                            {
                                // Rahu is skipped so that it cannot meet its own requirement. For
                                // example, Moon and Rahu alone in the 8th count zero and give
                                // false, while a third companion that Basics rates malefic makes
                                // the count one and gives true.
                                if (Basics.IsPlanetMalefic(p) && p != PlanetEnu.Rahu)
                                {
                                    malefics++;
                                }
                            }
                        }
                        isKalah = malefics > 0;
                        break;
                    default:
                        break;
                }
            }
            return new Yoga()
            {
                Condition = "Moon is with a malefic planet in 5/8/12 house along with Rahu",
                Found = isKalah,
                Identifier = "Kalah"
            };
        }

        /// <summary>
        /// Computes NetraRog yoga
        /// </summary>
        public Yoga NetraRog()
        {
            bool isNetraRog = false;

            // Either branch is enough: a Moon in the 12th is tried against both.
            if (ygMoonHouse == House.Twelfth || ygRahuHouse == House.Twelfth)
            {
                // Both are needed with the first test: Saturn in any trikona and the Sun in the
                // 7th.
                if (Basics.IsPlanetInTrikona(PlanetEnu.Saturn) && 
                Basics.IsPlanetInHouse(PlanetEnu.Sun, House.Seventh))
                {
                    isNetraRog = true;
                }
            }
            // This second route does not depend on the first and can also set true: Moon in the
            // 8th or 12th with malefics in both the 4th and the 5th. A chart that passes only this
            // route still gets true.
            if (Basics.IsPlanetInHouse(PlanetEnu.Moon, House.Eighth) || 
            Basics.IsPlanetInHouse(PlanetEnu.Moon, House.Twelfth))
            {
                if (Basics.IsHouseHavingMalefics(House.Fourth) && Basics.IsHouseHavingMalefics(House.Fifth))
                {
                    isNetraRog = true;
                }
            }
            return new Yoga()
            {
                Condition = "If moon or Rahu is in the 12th house, saturn in a trikona, Sun in 7th house",
                Found = isNetraRog,
                Identifier = "NetraRog"
            };
        }

        /// <summary>
        /// Computes VideshYatra yoga
        /// </summary>
        public Yoga VideshYatra()
        {
            bool isVidesh = false;
            var lord9 = yglord9;
            var lordasc = yglord1;

            // Either each lord sits in its own house (9th-lord in the 9th, asc-lord in the 1st),
            // or the two swap, tested in the else branch.
            if (Basics.IsPlanetInHouse(lord9, House.Ninth) && Basics.IsPlanetInHouse(lordasc, House.First))
            {
                isVidesh = true;
            }
            else if (Basics.IsPlanetInHouse(lordasc, House.Ninth) && Basics.IsPlanetInHouse(lord9, House.First))
            {
                isVidesh = true;
            }
            return new Yoga()
            {
                Condition = "9th-lord is in 9th house and asc-lord is in ascendant || asc-lord in 9th and 9th-lord in asc",
                Found = isVidesh,
                Identifier = "VideshYatra"
            };
        }

        /// <summary>
        /// Computes Jalodar yoga
        /// </summary>
        public Yoga Jalodar()
        {
            bool isJalodar = false;

            // First route, by sign only: Saturn in Cancer and Moon in Capricorn, whatever their
            // houses.
            if (ygSignSaturn == Sign.Cancer && ygSignMoon == Sign.Capricorn)
            {
                isJalodar = true;
            }
            else if (ygSignMars == ygSignSaturn && 
                ygSatHouse == House.Sixth && 
                Basics.IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Saturn) && 
                Basics.IsPlanetAspecting(PlanetEnu.Rahu, PlanetEnu.Saturn) &&
                Basics.GetPlanetStrength(yglord1) < 0 )
            {
                // Second route: Mars and Saturn in the same sign, Saturn in the 6th, both Sun and
                // Rahu aspecting Saturn, and asc-lord strength below zero. An asc-lord strength of
                // exactly zero fails.
                isJalodar = true;
            }
            return new Yoga()
            {
                Condition = "Saturn is in cancer sign and Moon is in capricorn || Mars and Saturn are together in 6th house aspected by Sun and Rahu and asc-lord is weak",
                Found = isJalodar,
                Identifier = "Jalodar"
            };
        }

        /// <summary>
        /// Computes Kaltramool yoga
        /// </summary>
        public Yoga Kaltramool()
        {
            bool isKaltramool = false;
            var lord2 = yglord2;
            var lord7 = yglord7;
            
            // Placement test: the 2nd and 7th lords in conjunction, or Venus conjunct with or
            // aspecting the 2nd-lord. Only when it passes is the ascendant's strength tested.
            if (Basics.IsPlanetInConjunction(lord2, lord7) || Basics.IsPlanetConjunctOrAspects(PlanetEnu.Venus, lord2))
            {
                // Strength must be above zero. At zero or below the flag stays false even though
                // the placement test passed.
                if (Basics.GetPlanetStrength(PlanetEnu.Ascendant) > 0)
                {
                    isKaltramool = true;
                }
            }
            return new Yoga()
            {
                Condition = "Strong 2nd-lord conjunct with 7th-lord or 2nd-lord conjunct or aspected by Venus. Ascendant has to be strong",
                Found = isKaltramool,
                Identifier = "Kaltramool"
            };
        }

        /// <summary>
        /// Computes Pitramool Dhan Yog
        /// </summary>
        public Yoga PitramoolDhana()
        {
            bool isPitramool = false;
            var lord2 = yglord2;
            var lord10 = yglord10;
            // All three parts are required: the 2nd and 10th lords linked by conjunction or
            // aspect, and each lord aspected by a benefic on its own.
            if (Basics.IsPlanetConjunctOrAspects(lord2, lord10) && Basics.IsPlanetAspectedByBenefic(lord2) && Basics.IsPlanetAspectedByBenefic(lord10))
            {
                isPitramool = true;
            }
            return new Yoga()
            {
                Condition = "If strong 2nd-lord and 10th-lord are in conjunction or aspecting and both are aspected by benefics",
                Found = isPitramool,
                Identifier = "PitramoolDhana"
            };
        }

        /// <summary>
        /// Computes Dhanadhipati yoga
        /// </summary>
        public Yoga Dhanadhipati()
        {
            bool isDhanadhipati = false;
            var lord2 = yglord2;
            // The 2nd-lord must be exalted, be in a sign that Basics judges friendly (its own
            // current sign is passed in), and aspect the 2nd house. This last test uses the
            // IsPlanetAspecting overload that takes a House rather than a planet.
            if (Basics.IsPlanetExalted(lord2) && Basics.IsPlanetInFriendHouse(lord2, Basics.GetPlanetSign(lord2)) && Basics.IsPlanetAspecting(lord2, House.Second))
            {
                isDhanadhipati = true;
            }
            return new Yoga()
            {
                Condition = "If strong 2nd-lord and 10th-lord are in conjunction or aspecting and both are aspected by benefics",
                Found = isDhanadhipati,
                Identifier = "Dhanadhipati"
            };
        }

        /// <summary>
        /// Computes Nirdhan yoga
        /// </summary>
        public Yoga Nirdhan()
        {
            bool isNirdhan = false;
            // Three parts: the Sun debilitated, the Sun in a kendra per the class flag, and
            // ascendant strength below zero.
            if (Basics.IsPlanetDebilitated(PlanetEnu.Sun) && ygPlKendraSun && Basics.GetPlanetStrength(PlanetEnu.Ascendant) < 0)
            {
                isNirdhan = true;
            }
            return new Yoga()
            {
                Condition = "Sun is debilitated and in kendra and asc is weak",
                Found = isNirdhan,
                Identifier = "Nirdhan"
            };
        }

        /// <summary>
        /// Computes Dhanbadha yoga
        /// </summary>
        public Yoga Dhanbadha()
        {
            bool isDhanbadha = false;
            var lord2 = yglord2;
            var house2 = yglord2hs;
            switch (house2)
            {
                // Each of the three houses counts only when the asc-lord's strength is below zero.
                case House.Sixth when Basics.GetPlanetStrength(yglord1) < 0:
                case House.Eighth when Basics.GetPlanetStrength(yglord1) < 0:
                case House.Twelfth when Basics.GetPlanetStrength(yglord1) < 0:
                    // For example, a 2nd-lord in the 8th with asc-lord strength -1 reaches this
                    // line. With strength zero or above every guard fails, and default leaves the
                    // flag false.
                    isDhanbadha = true;
                    break;
                default:
                    break;
            }
            return new Yoga()
            {
                Condition = "2nd-lord is in 6th, 8th, 12th and asc-lord is weak",
                Found = isDhanbadha,
                Identifier = "Dhanbadha"
            };
        }

        /// <summary>
        /// Computes Ringrasta yoga
        /// </summary>
        public Yoga Ringrasta()
        {
            bool isRingrasta = false;
            var lordasc = yglord1;
            var lord9 = yglord9;
            var lord11 = yglord11;

            // Gate: some malefic in the 2nd, and the asc-lord in the 12th per Basics.
            if (Basics.IsHouseHavingMalefics(House.Second) && Basics.GetPlanetHouse(lordasc) == House.Twelfth)
            {
                // Then either the 9th-lord or the 11th-lord must aspect the asc-lord.
                if (Basics.IsPlanetAspecting(lord9, lordasc) || Basics.IsPlanetAspecting(lord11, lordasc))
                {
                    isRingrasta = true;
                }
            }
            return new Yoga()
            {
                Condition = "Malefic in the 2nd-house, asc-lord in 12th, asc-lord is aspected by 9th-lord or 11th house",
                Found = isRingrasta,
                Identifier = "Ringrasta"
            };
        }

        /// <summary>
        /// Computes PaitrakSampattiHani yoga
        /// </summary>
        public Yoga PaitrakSampattiHani()
        {
            bool isPaitrakHani = false;

            // Decided by sign alone: four planets each in one fixed sign. The Sun's sign is asked
            // of Basics, while the other three come from class fields.
            if (ygSignMoon == Sign.Aries && 
            ygSignSaturn == Sign.Aquarius && 
            ygSignVenus == Sign.Capricorn && 
            Basics.GetPlanetSign(PlanetEnu.Sun) == Sign.Sagittarius)
            {
                isPaitrakHani = true;
            }
            return new Yoga()
            {
                Condition = "Moon in aries, Saturn in aquarius, Venus in capricorn, and Sun in sagittarius",
                Found = isPaitrakHani,
                Identifier = "PaitrakSampattiHani"
            };
        }

        /// <summary>
        /// Computes Vahansukh yoga
        /// </summary>
        public Yoga Vahansukh()
        {
            bool isVahansukh = false;
            var moonHouse = ygMoonHouse;

            // Venus is counted from the Moon's house, not from the ascendant. Venus at the 3rd,
            // 7th or 11th from it sets the flag.
            if (Basics.IsPlanetInHouseCountingFromHouse(moonHouse, PlanetEnu.Venus, 3) ||
                Basics.IsPlanetInHouseCountingFromHouse(moonHouse, PlanetEnu.Venus, 7) ||
                Basics.IsPlanetInHouseCountingFromHouse(moonHouse, PlanetEnu.Venus, 11))
            {
                isVahansukh = true;
            }
            return new Yoga()
            {
                Condition = "Venus is in 3rd, 7th, 11th",
                Found = isVahansukh,
                Identifier = "Vahansukh"
            };
        }

        /// <summary>
        /// Computes Bahuvahan yoga
        /// </summary>
        public Yoga Bahuvahan()
        {
            bool isBahuvahan = false;
            // The 4th-lord's house comes from yglord4hs and is then turned back into its lord
            // through GetHouseLord below.
            var lord4 = yglord4;
            var lord4house = yglord4hs;
            // The lord of the house holding the 4th-lord must be in the 1st. For example, if the
            // 4th-lord sits in the 10th, the 10th-lord must be in House.First.
            if (Basics.IsPlanetInKendra(lord4) && Basics.GetPlanetHouse(Basics.GetHouseLord(lord4house)) == House.First)
            {
                isBahuvahan = true;
            }
            return new Yoga()
            {
                Condition = "Lord of the 4th house is in kendras and the lord of the house which 4th lord is in, is in lagna",
                Found = isBahuvahan,
                Identifier = "Bahuvahan"
            };
        }

        /// <summary>
        /// Computes YashKirtiParakram yoga
        /// </summary>
        public Yoga YashParakramKirti()
        {
            bool isYash = false;
            // The false argument is passed as it is to GetAllPlanets in Vish. Any one of Venus,
            // Mercury, Jupiter or Mars in the returned kendra set is enough.
            var kendra = Basics.GetPlanetsInKendras(false);
            if (kendra.Contains(PlanetEnu.Venus) || 
            kendra.Contains(PlanetEnu.Mercury) || 
            kendra.Contains(PlanetEnu.Jupiter) || 
            kendra.Contains(PlanetEnu.Mars))
            {
                isYash = true;
            }
            return new Yoga()
            {
                Condition = "Lord of the 4th house is in kendras and the lord of the house which 4th lord is in, is in lagna",
                Found = isYash,
                Identifier = "YashParakramKirti"
            };
        }

        /// <summary>
        /// Computes Vishwapalak yoga
        /// </summary>
        public Yoga Vishwapalak()
        {
            bool isVishwapalak = false;
            // All six signs must match at once, and a single planet in any other sign gives false.
            if (ygSignJupiter == Sign.Taurus && 
                ygSignMoon == Sign.Gemini && 
                ygSignMars == Sign.Capricorn && 
                ygSignSaturn == Sign.Leo && 
                ygSignMercury == Sign.Virgo && 
                ygSignVenus == Sign.Libra)
            {
                isVishwapalak = true;
            }
            return new Yoga()
            {
                Condition = "Jupiter in Taurus, Moon in Gemini, Mars in Capricorn, Saturn in Leo, Mercury in Virgo, Venus in Libra",
                Found = isVishwapalak,
                Identifier = "Vishwapalak"
            };
        }

        /// <summary>
        /// Computes Vasarmati yoga
        /// </summary>
        public Yoga Vasarmati()
        {
            bool isVasarmati = false;
            // Only the weekday of the birth date is used, taken from the birth details on
            // CalcBase.
            var bday = Basics.CalcBase.BirthDetails.GetBirthDate().DayOfWeek;

            // Each allowed weekday is tied to one planet that must share the Sun's house: Monday
            // the Moon, Wednesday Mercury, Thursday Jupiter, Friday Venus. Births on any other
            // weekday always give false.
            if (bday == DayOfWeek.Monday && ygMoonHouse == ygSunHouse)
            {
                isVasarmati = true;
            }
            else if (bday == DayOfWeek.Wednesday && ygMercHouse == ygSunHouse)
            {
                isVasarmati = true;
            }
            else if (bday == DayOfWeek.Thursday && ygJupHouse == ygSunHouse)
            {
                isVasarmati = true;
            }
            else if (bday == DayOfWeek.Friday && ygVenHouse == ygSunHouse)
            {
                isVasarmati = true;
            }
            return new Yoga()
            {
                Condition = "Birth is on Monday, Wednesday, Thursday or Friday and the lord of the day is with Sun",
                Found = isVasarmati,
                Identifier = "Vasarmati"
            };
        }

        /// <summary>
        /// Computes Lagnadhipati yoga
        /// </summary>
        public Yoga Lagnadhipati()
        {
            bool isLagnadhipati = false;
            var lordasc = yglord1;
            // Strength above zero is tested first. Only then is placement checked, and a kendra, a
            // trikona or the 11th each suffices.
            if (Basics.GetPlanetStrength(lordasc) > 0)
            {
                if (Basics.IsPlanetInKendra(lordasc) || Basics.IsPlanetInTrikona(lordasc) || Basics.GetPlanetHouse(lordasc) == House.Eleventh)
                {
                    isLagnadhipati = true;
                }
            }
            return new Yoga()
            {
                Condition = "Asc-lord strong in kendra/trikona or 11th house",
                Found = isLagnadhipati,
                Identifier = "Lagnadhipati"
            };
        }

        /// <summary>
        /// Computes Samrat yoga
        /// </summary>
        public Yoga Samrat()
        {
            bool isSamrat = false;
            // Every placement must hold together: exalted Sun in the 1st, Moon in the 2nd, Venus
            // in the 3rd with Rahu in Venus's house, Jupiter in the 4th, and Mercury in the 12th.
            if (Basics.IsPlanetExalted(PlanetEnu.Sun) && 
                ygSunHouse == House.First &&
                ygMoonHouse == House.Second &&
                ygMoonHouse == House.Second &&
                ygRahuHouse == ygVenHouse &&
                ygVenHouse == House.Third &&
                ygJupHouse == House.Fourth &&
                ygMercHouse == House.Twelfth)
            {
                // Once the rest matches, Saturn may be in either the 11th or the 6th.
                if (ygSatHouse == House.Eleventh || ygSatHouse == House.Sixth)
                {
                    isSamrat = true;
                }
            }
            return new Yoga()
            {
                Condition = "Exalted Sun in ascendant, moon in 2nd, Rahu with venus in third, jupiter in fourth, Mercury in 12th, Saturn in 11th or 6th",
                Found = isSamrat,
                Identifier = "Samrat"
            };
        }

        /// <summary>
        /// Computes Bhaskar yoga
        /// </summary>
        public Yoga Bhaskar()
        {
            bool isBhaskar = false;
            // Counts are relative to the second planet named. Jupiter at 1, 4, 7 or 10 from the
            // Moon means Jupiter is in a kendra from the Moon.
            if (Basics.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Mercury, PlanetEnu.Sun, 2) && 
                Basics.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Moon, PlanetEnu.Mercury, 11) &&
                (ygJupHouse == ygMoonHouse ||
                Basics.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Moon, PlanetEnu.Jupiter, 4) ||
                Basics.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Moon, PlanetEnu.Jupiter, 7) ||
                Basics.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Moon, PlanetEnu.Jupiter, 10)))
            {
                // Set only when Mercury's and the Moon's relative placements both hold and Jupiter
                // either shares the Moon's house or meets one of the three counted kendras.
                isBhaskar = true;
            }
            return new Yoga()
            {
                Condition = "Mercury is in 2nd house from sun, Moon is in 11th house from Mercury, and Jupiter is in trikona house from Moon",
                Found = isBhaskar,
                Identifier = "Bhaskar"
            };
        }

        /// <summary>
        /// Computes Vasudhapati yoga
        /// </summary>
        public Yoga Vasudhapati()
        {
            bool isVasudhapati = false;
            // Two aspect queries, and both are required.
            if (Basics.IsPlanetAspecting(PlanetEnu.Moon, PlanetEnu.Sun) && 
                Basics.IsPlanetAspecting(PlanetEnu.Mercury, PlanetEnu.Moon))
            {
                isVasudhapati = true;
            }
            return new Yoga()
            {
                Condition = "Moon is aspecting Sun and Mercury is aspecting Moon",
                Found = isVasudhapati,
                Identifier = "Vasudhapati"
            };
        }

        /// <summary>
        /// Computes Yamininath yoga
        /// </summary>
        public Yoga Yamininath()
        {
            bool isYamini = false;
            // Moon strength above zero, together with the class flag that puts the Moon in a
            // kendra.
            if (Basics.GetPlanetStrength(PlanetEnu.Moon) > 0 && ygPlKendraMoon)
            {
                isYamini = true;
            }
            return new Yoga()
            {
                Condition = "Moon is strong in a kendra house",
                Found = isYamini,
                Identifier = "Yamininath"
            };
        }

        /// <summary>
        /// Computes Vikram yoga
        /// </summary>
        public Yoga Vikram()
        {
            bool isVikram = false;

            // The Moon must be in the 4th, 7th or 10th, and both Venus and Jupiter must aspect it.
            // A Moon in the 1st is not among the houses tested.
            if ((ygMoonHouse == House.Fourth || ygMoonHouse == House.Seventh || ygMoonHouse == House.Tenth) &&
            Basics.IsPlanetAspecting(PlanetEnu.Venus, PlanetEnu.Moon) && 
            Basics.IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Moon))
            {
                isVikram = true;
            }
            return new Yoga()
            {
                Condition = "Moon is in 4th, 7th, 10th and aspected by Venus and Jupiter",
                Found = isVikram,
                Identifier = "Vikram"
            };
        }

        /// <summary>
        /// Computes Indira yoga
        /// </summary>
        public Yoga Indira()
        {
            bool isIndra = false;
            // Four relative placements form a chain through Moon, Mars, Saturn, Venus and Jupiter,
            // and all four must hold. Each step is counted from a planet named in the step before
            // it.
            if (Basics.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Mars, PlanetEnu.Moon, 3) &&
                Basics.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Mars, PlanetEnu.Saturn, 7) &&
                Basics.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Saturn, PlanetEnu.Venus, 7) &&
                Basics.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Venus, PlanetEnu.Jupiter, 7))
            {
                isIndra = true;
            }
            return new Yoga()
            {
                Condition = "Mars is third from Moon, Saturn is 7th from Mars, Venus is 7th from Saturn and Juipiter is 7th from Venus",
                Found = isIndra,
                Identifier = "Indira"
            };
        }

        /// <summary>
        /// Computes Pushkal
        /// </summary>
        public Yoga Pushkal()
        {
            bool isPushkal = false;
            // The lord of the Moon's house, and the lord of the house holding the ascendant point,
            // as Basics places it.
            PlanetEnu moonhouselord = Basics.GetHouseLord(ygMoonHouse);
            PlanetEnu ascsignlord = Basics.GetHouseLord(Basics.GetPlanetHouse(PlanetEnu.Ascendant));

            // Both lords must be in the same house, the Moon in a kendra, and the Moon with a
            // friend. Only then are the planets aspecting the ascendant examined.
            if ((Basics.GetPlanetHouse(moonhouselord) == Basics.GetPlanetHouse(ascsignlord)) && ygPlKendraMoon && Basics.IsPlanetWithFriend(PlanetEnu.Moon))
            {
                // One aspecting planet with strength above zero is enough.
                var aspecting = Basics.GetPlanetsAspectingPlanet(PlanetEnu.Ascendant);

                // An empty list skips the loop and leaves the flag false.
                if (aspecting.Count > 0)
                {
                    foreach (var p in aspecting)
                    {
                        if (Basics.GetPlanetStrength(p) > 0)
                        {
                            isPushkal = true;
                            break;
                        }
                    }
                }
            }
            return new Yoga()
            {
                Condition = "lord of moonsign is placed with asclord in a kendra house with a great friend, and asc is aspected by a strong planet",
                Found = isPushkal,
                Identifier = "Pushkal"
            };
        }

        /// <summary>
        /// Computes Shoorvir yoga
        /// </summary>
        public Yoga Shoorvir()
        {
            bool isShoor = false;
            // Three nested tests, run in order: Mars strength above zero, Mars in the 1st or 10th,
            // and a birth that IsDayBirth reports as not a day birth.
            if (Basics.GetPlanetStrength(PlanetEnu.Mars) > 0)
            {
                if (Basics.IsPlanetInHouse(PlanetEnu.Mars, House.First) || Basics.IsPlanetInHouse(PlanetEnu.Mars, House.Tenth))
                {
                    if (false == Basics.IsDayBirth())
                    {
                        isShoor = true;
                    }
                }
            }
            return new Yoga()
            {
                Condition = "lord of moonsign is placed with asclord in a kendra house with a great friend, and asc is aspected by a strong planet",
                Found = isShoor,
                Identifier = "Shoorvir"
            };
        }

        /// <summary>
        /// Computes Rajrajeshwar yoga
        /// </summary>
        public Yoga Rajrajeshwar()
        {
            bool isRajrajeshwar = false;
            // Rahu in one of the four listed signs is enough, and so is an exalted Rahu.
            if (Basics.IsPlanetExalted(PlanetEnu.Rahu) ||
                ygSignRahu == Sign.Leo ||
                ygSignRahu == Sign.Taurus ||
                ygSignRahu == Sign.Virgo ||
                ygSignRahu == Sign.Cancer)
            {
                // For example, Rahu in Virgo sets the flag whether or not Basics reports Rahu as
                // exalted.
                isRajrajeshwar = true;
            }
            return new Yoga()
            {
                Condition = "Rahu is in Leo, Taurus, Virgo, Cancer or exalted",
                Found = isRajrajeshwar,
                Identifier = "Rajrajeshwar"
            };
        }
    }
}
