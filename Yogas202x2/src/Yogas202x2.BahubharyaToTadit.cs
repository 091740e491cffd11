/*
 * Tests one horoscope for a series of named combinations, one public method per combination. Each
 * method reads fields of the partial class that hold chart data: planet houses, planet signs,
 * house lords and the houses those lords occupy. It combines them with queries on Basics about
 * strength, dignity, aspects, combustion and benefic or malefic company. It then returns a new
 * Yoga whose Found flag says whether any of its rules matched, along with a fixed Condition text
 * and the method name as Identifier. None of these methods writes to the shared fields or calls
 * another, so they can run in any order. The fields must describe the current chart before any of
 * them is called.
 */
namespace Yogas202x2
{
    using System.Collections.Generic;
    using static HoroCalc202x2.HoroCalc;
    public partial class Yogas202x2
    {
        /// <summary>
        /// Reports the combination when any of four rule groups holds. The first group only sets
        /// the flag and falls through. The later groups jump straight to the return on a match,
        /// because one match is enough and the flag never goes back to false. Strength counts as
        /// "strong" whenever GetPlanetStrength is above zero.
        /// </summary>
        public Yoga Bahubharya()
        {
            bool found = false;
            // Moon and Venus are strong and in the same house
            if (ygMoonHouse == ygVenHouse && Basics.GetPlanetStrength(PlanetEnu.Moon) > 0 && Basics.GetPlanetStrength(PlanetEnu.Venus) > 0)
            {
                found = true;
            }

            // Asc has only one planet which is exalted
            // or Asc-lord is exalted or own sign
            var ascPlanets = Basics.GetPlanetsInAHouse(House.First);
            var ascLord = yglord1;
            // The Count check runs first, and && short-circuits, so ascPlanets[0] is only read
            // when the list holds exactly one planet. An empty ascendant or one with two or more
            // planets skips this rule without indexing.
            if (ascPlanets.Count == 1 && Basics.IsPlanetExalted(ascPlanets[0]))
            {
                found = true;
                goto foundYog;
            }
            else if (Basics.IsPlanetExalted(ascLord) || Basics.IsPlanetInOwnHouse(ascLord))
            {
                found = true;
                goto foundYog;
            }

            // Strong venus is aspecting 7th house
            else if (Basics.IsPlanetAspecting(PlanetEnu.Venus, House.Seventh) && Basics.GetPlanetStrength(PlanetEnu.Venus) > 0)
            {
                found = true;
                goto foundYog;
            }

            var h7lord = yglord7;
            var h11lord = yglord11;

            // 7th-lord and 11th lord are together
            if (yglord7hs == yglord11hs)
            {
                found = true;
                goto foundYog;
            }

            // Every early match lands here. The returned Condition is fixed text and carries no
            // result. Identifier comes from nameof, so renaming the method also changes the
            // identifier that callers see.
            foundYog:
            return new()
            {
                Condition = "Moon and Venus are strong and in the same house || Asc has only one planet which is exalted || Asc-lord is exalted or own sign || Strong venus is aspecting 7th house || 7th-lord and 11th lord are together or aspecting each other ",
                Found = found,
                Identifier = nameof(Bahubharya)
            };
        }

        /// <summary>
        /// A single rule: the flag is set when either Saturn or the Moon is found in the 7th house.
        /// </summary>
        public Yoga Kubharya()
        {
            bool found = false;
            // Saturn is in 7th or Moon is 7th
            if (Basics.IsPlanetInHouse(PlanetEnu.Saturn, House.Seventh) || Basics.IsPlanetInHouse(PlanetEnu.Moon, House.Seventh))
            {
                found = true;
            }
            return new()
            {
                Condition = "Saturn is in 7th or Sun is 7th",
                Found = found,
                Identifier = nameof(Kubharya)
            };
        }

        /// <summary>
        /// The rules form an else-if chain, so evaluation stops at the first rule that matches.
        /// Because every branch only sets the flag to true, the order changes which checks run but
        /// never the result.
        /// </summary>
        public Yoga Subharya()
        {
            bool found = false;
            var h7lord = yglord7;

            // Mercury is in 7th house in pisces
            if (Basics.IsPlanetInHouse(PlanetEnu.Mercury, House.Seventh) && ygSignMercury == Sign.Pisces)
            {
                found = true;
            }

            // 7th-lord is in 4th or 10th
            else if (yglord7hs == House.Fourth || yglord7hs == House.Tenth)
            {
                found = true;
            }

            // 7th-lord is placed with or aspected by Jupiter
            else if (yglord7hs == ygJupHouse || Basics.IsPlanetAspecting(PlanetEnu.Jupiter, h7lord))
            {
                found = true;
            }
            return new()
            {
                Condition = "Mercury is in 7th house in pisces || 7th-lord is in 4th or 10th || 7th-lord or Venus is placed with or aspected by Jupiter and 7th-lord is strong",
                Found = found,
                Identifier = nameof(Subharya)
            };
        }

        /// <summary>
        /// Matches when the 7th lord shares a house with Jupiter or Mercury, or when either of them
        /// aspects the 7th lord. All four tests are joined with ||, so the first true test decides.
        /// </summary>
        public Yoga Satkalatra()
        {
            bool found = false;
            var h7lord = yglord7;

            // 7th-lord is with Jupiter or mercury or is aspected by them
            if (yglord7hs == ygJupHouse || yglord7hs == ygMercHouse || Basics.IsPlanetAspecting(PlanetEnu.Jupiter, h7lord) || Basics.IsPlanetAspecting(PlanetEnu.Mercury, h7lord))
            {
                found = true;
            }
            return new()
            {
                Condition = "7th-lord is with Jupiter or mercury or is aspected by them",
                Found = found,
                Identifier = nameof(Satkalatra)
            };
        }

        /// <summary>
        /// Runs eleven independent rules in sequence, and each one jumps to the return on its first
        /// match. Later rules are evaluated only when every earlier one failed. Adding a rule means
        /// placing it before the label with its own found/goto pair.
        /// </summary>
        public Yoga Premvivah()
        {
            bool found = false;
            var h7lord = yglord7;
            var h5lord = yglord5;
            var h9lord = yglord9;
            var ascLord = yglord1;

            // h-7lord is in its own sign
            if (Basics.IsPlanetInOwnHouse(h7lord))
            {
                found = true;
                goto foundYog;
            }

            // Rahu is in lagna
            if (ygRahuHouse == House.First)
            {
                found = true;
                goto foundYog;
            }

            // Saturn or Rahu aspects h-7lord and Venus
            if ((Basics.IsPlanetAspecting(PlanetEnu.Saturn, h7lord) && Basics.IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Venus)) || (Basics.IsPlanetAspecting(PlanetEnu.Rahu, h7lord) && Basics.IsPlanetAspecting(PlanetEnu.Rahu, PlanetEnu.Venus)))
            {
                found = true;
                goto foundYog;
            }

            // Saturn and Ketu are in 7th together
            if (Basics.IsPlanetInHouse(PlanetEnu.Saturn, House.Seventh) && Basics.IsPlanetInHouse(PlanetEnu.Ketu, House.Seventh))
            {
                found = true;
                goto foundYog;
            }

            // h-5lord and h-9lord are together
            if (yglord5hs == yglord9hs)
            {
                found = true;
                goto foundYog;
            }

            // Ascendant point in 7th house, h-7lord in lagna
            if (Basics.GetPlanetHouse(PlanetEnu.Ascendant) == House.Seventh && yglord7hs == House.First)
            {
                found = true;
                goto foundYog;
            }

            // Mars in 5th, h-5th lord in 5th
            if (ygMarsHouse == House.Fifth && yglord5hs == House.Fifth)
            {
                found = true;
                goto foundYog;
            }

            // Venus and asc-lord are together in lagna
            if (ygVenHouse == House.First && Basics.GetPlanetHouse(ascLord) == House.First)
            {
                found = true;
                goto foundYog;
            }

            // Moon and asc-lord are together in lagna
            if (ygMoonHouse == House.First && Basics.GetPlanetHouse(ascLord) == House.First)
            {
                found = true;
                goto foundYog;
            }

            // Moon is in h7 and h7lord in h7
            if (ygMoonHouse == House.Seventh && yglord7hs == House.Seventh)
            {
                found = true;
                goto foundYog;
            }

            // Venus is in 9th
            if (ygVenHouse == House.Ninth)
            {
                found = true;
                goto foundYog;
            }

        foundYog:
            return new()
            {
                Condition = "Too many conditions to list here",
                Found = found,
                Identifier = nameof(Premvivah)
            };
        }

        /// <summary>
        /// Only one rule is tested: the Moon in the 7th house together with Jupiter aspecting the
        /// Moon.
        /// </summary>
        public Yoga Paramparagat()
        {
            bool found = false;

            // Moon is in 7th and aspected by Jupiter
            if (Basics.IsPlanetInHouse(PlanetEnu.Moon, House.Seventh) && Basics.IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Moon))
            {
                found = true;
            }
            return new()
            {
                Condition = "Too many conditions to list here",
                Found = found,
                Identifier = nameof(Paramparagat)
            };
        }

        /// <summary>
        /// The two rule blocks are not exclusive and have no early exit, so the second block can
        /// set the flag even when the first did not.
        /// </summary>
        public Yoga Antarjateeya()
        {
            bool found = false;
            var h9lord = yglord9;
            var h7lord = yglord7;
            // Jupiter is h9lord, h7lord or in 9th
            if (h9lord == PlanetEnu.Jupiter || h7lord == PlanetEnu.Jupiter || Basics.IsPlanetInHouse(PlanetEnu.Jupiter, House.Ninth))
            {
                // and is influenced by malefics
                if (Basics.IsPlanetInfluencedByMalefic(PlanetEnu.Jupiter, true))
                {
                    found = true;
                }
            }

            // Asc is cancer and Moon is in 7th and is aspected by Saturn
            if (Basics.GetHouseSign(House.First) == Sign.Cancer)
            {
                if (ygMoonHouse == House.Seventh && Basics.IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Moon))
                {
                    found = true;
                }
            }
            return new()
            {
                Condition = "Jupiter is 9th-lord, 7th-lord or in 9th house and is influenced by malefics || Moon is in 7th house and is aspected by Saturn and Lagna is cancer",
                Found = found,
                Identifier = nameof(Antarjateeya)
            };
        }

        /// <summary>
        /// Venus and the 7th lord are checked separately. Either one sitting in a trikona with a
        /// malefic sets the flag. If Venus is itself the 7th lord, both checks examine the same
        /// planet.
        /// </summary>
        public Yoga VideshVivah()
        {
            bool found = false;
            var h7lord = yglord7;
            // Venus or 7th-lord are in trikona with malefics
            if (Basics.IsPlanetInTrikona(PlanetEnu.Venus) && Basics.IsPlanetWithMalefic(PlanetEnu.Venus, true))
            {
                found = true;
            }
            if (Basics.IsPlanetInTrikona(h7lord) && Basics.IsPlanetWithMalefic(h7lord, true))
            {
                found = true;
            }

            return new()
            {
                Condition = "Venus or 7th-lord are in trikona with malefics",
                Found = found,
                Identifier = nameof(VideshVivah)
            };
        }

        /// <summary>
        /// Two separate rules, either of which sets the flag. The first is the 2nd lord in the 10th
        /// house with a malefic. The second is the 4th lord in the first house while combust.
        /// </summary>
        public Yoga SabhaMadhyaMook()
        {
            bool found = false;
            var h2lord = yglord2;
            var h4lord = yglord4;
            // 2nd lord is with malefics in 10th
            if (Basics.IsPlanetInHouse(h2lord, House.Tenth) && Basics.IsPlanetWithMalefic(h2lord, true))
            {
                found = true;
            }
            // or 4th lord is in linga and combust
            if (Basics.IsPlanetInHouse(h4lord, House.First) && Basics.IsPlanetCombust(h4lord))
            {
                found = true;
            }

            return new()
            {
                Condition = "2nd lord is with malefics in 10th or 4th lord and combust in lagna",
                Found = found,
                Identifier = nameof(SabhaMadhyaMook)
            };
        }

        public Yoga Kavi()
        {
            bool found = false;
            var h10lord = yglord10;
            var h11lord = yglord11;

            // 10th in lagna and 11th lord is in its own house
            if (yglord10hs == House.First && Basics.IsPlanetInOwnHouse(h11lord))
            {
                found = true;
            }

            return new()
            {
                Condition = "10th lord in asc and 11th lord in own house",
                Found = found,
                Identifier = nameof(Kavi)
            };
        }

        /// <summary>
        /// The four nested ifs act as one conjunction. Mercury and Jupiter must each be in a kendra
        /// or a trikona, and each must be aspected by a benefic. Kendra placement comes from
        /// precomputed flags, while trikona placement is asked of Basics.
        /// </summary>
        public Yoga Bhavishyavakta()
        {
            bool found = false;
            if (ygPlKendraMercury || Basics.IsPlanetInTrikona(PlanetEnu.Mercury))
            {
                if (Basics.IsPlanetAspectedByBenefic(PlanetEnu.Mercury))
                {
                    if (ygPlKendraJupiter || Basics.IsPlanetInTrikona(PlanetEnu.Jupiter))
                    {
                        if (Basics.IsPlanetAspectedByBenefic(PlanetEnu.Jupiter))
                        {
                            found = true;
                        }
                    }
                }
            }

            return new()
            {
                Condition = "Mercury and Jupiter are in Kendras/Trikonas and aspected by benefics",
                Found = found,
                Identifier = nameof(Bhavishyavakta)
            };
        }

        public Yoga Daivagya()
        {
            bool found = false;
            var h2lord = yglord2;
            // Mercury is in kendra, 2nd-lord is strong, Venus is exalted and is placed with a benefic and ascendant has a malefic planet
            if (ygPlKendraMercury && Basics.GetPlanetStrength(h2lord) > 0 && (Basics.IsPlanetExalted(PlanetEnu.Venus) || Basics.IsPlanetInOwnHouse(PlanetEnu.Venus)) && Basics.IsPlanetWithBenefic(PlanetEnu.Venus) && Basics.IsHouseHavingMalefics(House.First))
            {
                found = true;
            }

            return new()
            {
                Condition = "Mercury in kendra, 2nd-lord strong, Venus exalted or in own house and is with a benefic and ascendant has a malefic planet",
                Found = found,
                Identifier = nameof(Daivagya)
            };
        }

        public Yoga Kevalkanya()
        {
            bool found = false;
            var h5lord = yglord5;
            var h7lord = yglord7;

            // Compares only the houses occupied by the 5th and 7th lords. It matches whenever
            // those two houses are equal.
            if (yglord5hs == yglord7hs)
            {
                found = true;
            }

            return new()
            {
                Condition = "5th-lord and 7th-lord are in the same house",
                Found = found,
                Identifier = nameof(Kevalkanya)
            };
        }

        public Yoga Eksathdopatni()
        {
            // Taurus/Pisces ascendant, Merc in 7th and not aspected by benefics
            bool found = false;
            // The ascendant sign must be Taurus or Pisces before Mercury is checked. Mercury must
            // then be in the 7th house with no benefic aspecting it.
            if (ygSignAscendant == Sign.Taurus || ygSignAscendant == Sign.Pisces)
            {
                if (Basics.IsPlanetInHouse(PlanetEnu.Mercury, House.Seventh) && !Basics.IsPlanetAspectedByBenefic(PlanetEnu.Mercury))
                {
                    found = true;
                }
            }

            return new()
            {
                Condition = "Taurus/Pisces ascendant and Merc in 7th and not aspected by benefics",
                Found = found,
                Identifier = nameof(Eksathdopatni)
            };
        }

        public Yoga Matrutyakta()
        {
            bool found = false;
            var marsHouse = ygMarsHouse;
            // Mars and the Sun must share a house. That house then becomes the reference point for
            // counting to the Moon.
            if(marsHouse == ygSunHouse)
            {
                // The 5th and 8th positions are computed with GetHouseFrom and compared with the
                // Moon's house. The 7th is tested by a Basics helper that counts from the same
                // reference house.
                if(ygMoonHouse == Basics.GetHouseFrom(marsHouse, 5) 
                    || Basics.IsPlanetInHouseCountingFromHouse(marsHouse, PlanetEnu.Moon, 7) 
                    || ygMoonHouse == Basics.GetHouseFrom(marsHouse, 8))
                {
                    found = true;
                }
            }
            return new()
            {
                Condition = "Mars and Sun are together, and Moon is in 5th, 7th or 8th house from that house",
                Found = found,
                Identifier = nameof(Matrutyakta)
            };
        }

        public Yoga Vanchnachorbheti()
        {
            bool found = false;
            // The ascendant must hold a malefic. Then the house of the ascendant lord is compared
            // with the houses of Rahu, Saturn and Ketu, and a match with any one of them is
            // enough.
            if(Basics.IsHouseHavingMalefics(House.First))
            {
                var lHouse = Basics.GetPlanetHouse(yglord1);
                if(lHouse == ygRahuHouse || ygSatHouse == lHouse || ygKetuHouse == lHouse)
                {
                    found = true;
                }
            }

            return new()
            {
                Condition = "Ascendant has malefic planet, asclord is placed with Rahu/Saturn/Ketu",
                Found = found,
                Identifier = nameof(Vanchnachorbheti)
            };
        }

        public Yoga Veer()
        {
            bool found = false;
            // The 3rd house must first contain a benefic. Only then are its occupants counted for
            // malefics.
            if(Basics.IsHouseHavingBenefics(House.Third))
            {
                var h3 = Basics.GetPlanetsInAHouse(House.Third);
                int maleficCount = 0;
                // Each planet in the 3rd house is classified by IsPlanetMalefic. For example, a
                // 3rd house holding one benefic and two planets reported as malefic gives
                // maleficCount 2, so found is set.
                foreach(var pl in h3)
                {
                    if(Basics.IsPlanetMalefic(pl))
                    {
                        maleficCount++;
                    }
                }
                if(maleficCount >= 2)
                {
                    found = true;
                }
            }

            return new()
            {
                Condition = "There rae 2 malefics and 1 benefic in the kundali",
                Found = found,
                Identifier = nameof(Veer)
            };
        }

        public Yoga Nrip()
        {
            bool found = false;
            int exaltOwnCount = 0;

            // The loop walks the enum from Sun through Ketu inclusive, so it relies on those
            // values being contiguous and ordered. Because the two tests are joined with ||, a
            // planet that is both exalted and in its own sign is counted only once.
            for (var planet = PlanetEnu.Sun; planet <= PlanetEnu.Ketu; planet++)
            {
                if (Basics.IsPlanetExalted(planet) || Basics.IsPlanetInOwnHouse(planet))
                {
                    exaltOwnCount++;
                }
            }

            // Three qualifying planets are the threshold. For example, exalted Sun, Moon in its
            // own sign and exalted Jupiter give a count of 3, so found is set.
            if (exaltOwnCount >= 3)
            {
                found = true;
            }

            return new()
            {
                Condition = "3 or more planets are exalted or in own sign",
                Found = found,
                Identifier = nameof(Nrip)
            };
        }

        public Yoga Mahendra()
        {
            bool found = false;
            var ascLord = yglord1;
            // Moon in asc, Jup in 4th, Venus in 10th and Saturn in own house
            if(ygMoonHouse == House.First && ygJupHouse == House.Fourth && ygVenHouse == House.Tenth && Basics.IsPlanetInOwnHouse(PlanetEnu.Saturn))
            {
                found = true;
            }
            // asc-lord is a benefic is exalted and is in a kendra house
            else if(Basics.IsPlanetBenefic(ascLord) && Basics.IsPlanetExalted(ascLord) && Basics.IsPlanetInKendra(ascLord))
            {
                found = true;
            }
            return new()
            {
                Condition = "Moon in asc, Jup in 4th, Venus in 10th and Saturn in own house || asc-lord is a benefic is exalted and is in a kendra house",
                Found = found,
                Identifier = nameof(Mahendra)
            };
        }

        public Yoga Surpati()
        {
            bool found = false;
            var sat = PlanetEnu.Saturn;
            var moon = PlanetEnu.Moon;

            // Saturn is in its exaltation or mool or own house
            // and is in kendra or trikona, placed with or aspected by h10lord
            if (Basics.IsPlanetExalted(sat) || Basics.IsPlanetMoolTrikona(sat) || Basics.IsPlanetInOwnHouse(sat))
            {
                if (Basics.IsPlanetInKendraOrTrikona(sat))
                {
                    var h10lord = yglord10;
                    // A match comes from either the 10th lord sharing Saturn's house or the 10th
                    // lord aspecting Saturn.
                    if (ygSatHouse == Basics.GetPlanetHouse(yglord10) || Basics.IsPlanetAspecting(h10lord, sat))
                    {
                        found = true;
                    }
                }
            }
            else
            {
                // Rahu is in 5th and Mars is with Moon in 2nd
                if (ygRahuHouse == House.Fifth && ygMoonHouse == ygMarsHouse)
                {
                    // The outer test already requires the Moon and Mars to share a house, so both
                    // comparisons here give the same answer.
                    if (ygMoonHouse == House.Second || ygMarsHouse == House.Second)
                    {
                        found = true;
                        goto foundYog;
                    }
                }
                // Moon is in friend'sign or exalted
                if (Basics.IsPlanetExalted(moon) || Basics.IsPlanetInFriendSign(moon))
                {
                    if (ygMoonHouse == House.Ninth)
                    {
                        found = true;
                        goto foundYog;
                    }
                }

                // This is the last rule, so no jump is needed. Control falls straight through to
                // the label.
                if (ygSatHouse == House.Tenth && ygMarsHouse == House.Second)
                {
                    found = true;
                }
            }

        foundYog:
            return new()
            {
                Condition = "Too many conditions",
                Found = found,
                Identifier = nameof(Surpati)
            };
        }

        /// <summary>
        /// Planet houses and the ascendant sign are copied into locals once and then reused across
        /// four rules. Each rule jumps to the return on a match.
        /// </summary>
        public Yoga Dev()
        {
            bool found = false;
            var sign = ygSignAscendant;
            var moonHouse = ygMoonHouse;
            var sunHouse = ygSunHouse;
            var satHouse = ygSatHouse;
            var jupHouse = ygJupHouse;
            // Taurus ascendant, Moon in ascendant, 4th has Sun, 7th has saturn and 10th has jupiter
            if (sign == Sign.Taurus && moonHouse == House.First && sunHouse == House.Fourth && satHouse == House.Seventh && jupHouse == House.Tenth)
            {
                found = true;
                goto foundYog;
            }
            // Sun is exalted and is placed with moon in 7th and Moon is aspected by benefics
            if (Basics.IsPlanetExalted(PlanetEnu.Sun) && moonHouse == sunHouse && moonHouse == House.Seventh && Basics.IsPlanetAspectedByBenefic(PlanetEnu.Moon))
            {
                found = true;
                goto foundYog;
            }
            // Ascendant is Sagi, Aries or Leo and Mars is in ascendant and is aspected by a friend
            if (sign == Sign.Sagittarius || sign == Sign.Aries || sign == Sign.Leo)
            {
                if (Basics.IsPlanetInHouse(PlanetEnu.Mars, House.First) && Basics.IsPlanetAspectedByFriend(PlanetEnu.Mars))
                {
                    found = true;
                    goto foundYog;
                }
            }
            // Strong Sun and Moon and Jupiter are in 3rd and ninth house
            if (Basics.GetPlanetStrength(PlanetEnu.Sun) > 0 && Basics.GetPlanetStrength(PlanetEnu.Moon) > 0 && Basics.GetPlanetStrength(PlanetEnu.Jupiter) > 0)
            {
                // Each of the three planets only has to be in one of the two houses, not all in
                // the same one. For example, Sun in the 3rd, Moon in the 9th and Jupiter in the
                // 3rd match.
                var houses = new List<House> { House.Third, House.Ninth };
                if (houses.Contains(sunHouse) && houses.Contains(moonHouse) && houses.Contains(jupHouse))
                {
                    found = true;
                    goto foundYog;
                }
            }

        foundYog:
            return new()
            {
                Condition = "Taurus ascendant, Moon in ascendant, 4th has Sun, 7th has saturn and 10th has jupiter || sun is exalted and placed with moon in 7th and is aspected by benefics || Ascendant is Sagi, Aries or Leo and Mars is in ascendant and is aspected by a friend || Strong Sun and Moon and jupiter are in 3rd and ninth house",
                Found = found,
                Identifier = nameof(Dev)
            };
        }

        /// <summary>
        /// Three alternative rules, each of which jumps to the return on a match. The third rule
        /// accepts either a shared house or an aspect from Jupiter to Mercury, which makes it the
        /// broadest of the three.
        /// </summary>
        public Yoga Rudra()
        {
            bool found = false;
            var jupHouse = ygJupHouse;
            var satHouse = ygSatHouse;
            var sunHouse = ygSunHouse;
            var ascLord = yglord1;
            var h3lord = yglord3;
            var mercHouse = ygMercHouse;

            // Jup in 12th, Sat is the lord of 3 and in 11th
            if (jupHouse == House.Twelfth && h3lord == PlanetEnu.Saturn && satHouse == House.Eleventh)
            {
                found = true;
                goto foundYog;
            }
            // Sun in 11th and Jupiter is ascendant lord, placed in 12th
            if (sunHouse == House.Eleventh && ascLord == PlanetEnu.Jupiter && jupHouse == House.Twelfth)
            {
                found = true;
                goto foundYog;
            }
            // Jup and Merc in together or Jup aspects Merc
            if (jupHouse == mercHouse || Basics.IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mercury))
            {
                found = true;
                goto foundYog;
            }

        foundYog:
            return new()
            {
                Condition = "Jup in 12th, Sat is the lord of 3 and in 11th || Sun in 11th and Jupiter is ascendant lord, placed in 12th || Jup and Merc in together or Jup aspects Merc",
                Found = found,
                Identifier = nameof(Rudra)
            };
        }

        public Yoga Paravat()
        {
            bool found = false;
            var h9lord = yglord9;
            // Jupiter in ascendant, Merc in kendra and Merc aspected by 9th lord
            if (Basics.IsPlanetInHouse(PlanetEnu.Jupiter, House.First) && ygPlKendraMercury && Basics.IsPlanetAspecting(h9lord, PlanetEnu.Mercury))
            {
                found = true;
                goto foundYog;
            }
            // Moon in asc, Jup in 4th, venus in 10th, sat in exalted sign or own sign
            if (Basics.IsPlanetInHouse(PlanetEnu.Moon, House.First) && Basics.IsPlanetInHouse(PlanetEnu.Jupiter, House.Fourth) && Basics.IsPlanetInHouse(PlanetEnu.Venus, House.Tenth))
            {
                if (Basics.IsPlanetExalted(PlanetEnu.Saturn) || Basics.IsPlanetInOwnHouse(PlanetEnu.Saturn))
                {
                    found = true;
                    goto foundYog;
                }
            }
            // asc, 2nd, 3rd, 10th, 11th and 12th houses only have benefics
            if (Basics.IsHouseHavingBenefics(House.First) && !Basics.IsHouseHavingMalefics(House.First) &&
                Basics.IsHouseHavingBenefics(House.Second) && !Basics.IsHouseHavingMalefics(House.Second) &&
                Basics.IsHouseHavingBenefics(House.Third) && !Basics.IsHouseHavingMalefics(House.Third) &&
                Basics.IsHouseHavingBenefics(House.Tenth) && !Basics.IsHouseHavingMalefics(House.Tenth) &&
                Basics.IsHouseHavingBenefics(House.Eleventh) && !Basics.IsHouseHavingMalefics(House.Eleventh) &&
                Basics.IsHouseHavingBenefics(House.Twelfth) && !Basics.IsHouseHavingMalefics(House.Twelfth))
            {
                found = true;
                goto foundYog;
            }

        foundYog:
            return new()
            {
                Condition = "Jup in ascendant, Merc in kendra aspected by 9th lord || Moon in asc, Jup in 4th, venus in 10th, sat in exalted sign or own sign || asc, 2nd, 3rd, 10th, 11th and 12th houses only have benefics",
                Found = found,
                Identifier = nameof(Paravat)
            };
        }

        /// <summary>
        /// A single conjunction. Rahu must be in the 10th, Saturn in the 11th and the 9th lord
        /// aspecting Saturn. Finally, the house that holds the ascendant lord must report no
        /// debilitated planet.
        /// </summary>
        public Yoga Devansh()
        {
            bool found = false;
            var ninthLord = yglord9;
            var ascLord = yglord1;
            // Rahu is in 10th, Saturn in 11th, 9th lord is aspecting saturn, the house of asclord has no debilitated planet
            if (ygRahuHouse == House.Tenth && ygSatHouse == House.Eleventh && Basics.IsPlanetAspecting(ninthLord, PlanetEnu.Saturn) && !Basics.IsHouseHavingDebiPlanet(Basics.GetPlanetHouse(ascLord)))
            {
                found = true;
            }

            return new()
            {
                Condition = "Rahu is in 10th, Saturn in 11th, 9th lord is aspecting saturn, there is no debilitated planet with asclord",
                Found = found,
                Identifier = nameof(Devansh)
            };
        }

        /// <summary>
        /// Five sign-based rules, each of which jumps to the return on a match. Signs are mostly
        /// read from the precomputed ygSign fields. The Sun's sign is the exception and is asked of
        /// Basics directly.
        /// </summary>
        public Yoga Divya()
        {
            bool found = false;
            // Jup is with Venus in Taurus, Mercury is in ascendant and Mars is virgo, saturn is Capricorn and in 4th house
            if (ygJupHouse == ygVenHouse && ygSignJupiter == Sign.Taurus && ygMercHouse == House.First && ygSignMars == Sign.Virgo && ygSignSaturn == Sign.Capricorn
                && ygSatHouse == House.Fourth)
            {
                found = true;
                goto foundYog;
            }
            // Merc in virgo, Moon in capri, Mars in sagi, Sat in Capri
            if (ygSignMercury == Sign.Virgo && ygSignMoon == Sign.Capricorn && ygSignMars == Sign.Sagittarius && ygSignSaturn == Sign.Capricorn)
            {
                found = true;
                goto foundYog;
            }
            // ascendant is pisces, Mars is exalted and Saturn is aquarius
            if (ygSignAscendant == Sign.Pisces && Basics.IsPlanetExalted(PlanetEnu.Mars) && ygSignSaturn == Sign.Aquarius)
            {
                found = true;
                goto foundYog;
            }
            // Mars is exalted and in ascendant, Moon is in cancer
            if (Basics.IsPlanetExalted(PlanetEnu.Mars) && ygMarsHouse == House.First && ygSignMoon == Sign.Cancer)
            {
                found = true;
                goto foundYog;
            }
            // if Mars is capricorn, Sig of Sun is Aries, Jupiter is Aquarius
            if (ygSignMars == Sign.Capricorn && Basics.GetPlanetSign(PlanetEnu.Sun) == Sign.Aries && ygSignJupiter == Sign.Aquarius)
            {
                found = true;
            }
        foundYog:
            return new()
            {
                Condition = "Moon is with Jup and Venus in Taurus ascendant, Mercury is ascendant and Mars is virgo, saturn is Capricorn and in 4th house || Merc in virgo, Moon in cancer, Mars in sagi, Sat in Capri || ascendant is pisces and strong, Mars is exalted and Saturn is aquarius",
                Found = found,
                Identifier = nameof(Divya)
            };
        }

        public Yoga Rashmi()
        {
            bool found = false;
            int shirshodayaCount = 0;
            var ascLord = yglord1;

            // Counts the planets from Sun through Ketu whose current sign IsSignHeadRising reports
            // as head-rising, relying on the same contiguous enum range as Nrip.
            for (var planet = PlanetEnu.Sun; planet <= PlanetEnu.Ketu; planet++)
            {
                if (Basics.IsSignHeadRising(Basics.GetPlanetSign(planet)))
                {
                    shirshodayaCount++;
                }
            }

            // The first rule needs the count to equal exactly 9. A lower count falls through to
            // the other two rules.
            if (shirshodayaCount == 9)
            {
                found = true;
                goto foundYog;
            }
            // Matches when the ascendant lord occupies either the 9th or the 10th house.
            if (Basics.GetPlanetHouse(ascLord) == House.Ninth || Basics.GetPlanetHouse(ascLord) == House.Tenth)
            {
                found = true;
                goto foundYog;
            }

            // Mars must be exalted and have strength above zero. The Sun, the Moon and Jupiter
            // must then all aspect Mars, and any one missing aspect fails this rule.
            if (Basics.IsPlanetExalted(PlanetEnu.Mars) && Basics.GetPlanetStrength(PlanetEnu.Mars) > 0)
            {
                if (Basics.IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Mars) &&
                    Basics.IsPlanetAspecting(PlanetEnu.Moon, PlanetEnu.Mars) &&
                    Basics.IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mars))
                {
                    found = true;
                    goto foundYog;
                }
            }

        foundYog:
            return new()
            {
                Condition = "All the planets are in shirshodaya (head-rising) signs and Moon is in cancer in influence of benefics || asclord is in 9th or in 10th || Mars is exalted, strong and aspected by Sun, Moon and Jupiter",
                Found = found,
                Identifier = nameof(Rashmi)
            };
        }

        public Yoga Tadit()
        {
            bool found = false;
            var ascLord = yglord1;
            var h10lord = yglord10;
            var h11lord = yglord11;
            // lord of Asc is in kendra and h10 lord is in h4, h9lord is in 11th
            if (Basics.IsPlanetInKendra(ascLord) && yglord10hs == House.Fourth && yglord9hs == House.Eleventh)
            {
                found = true;
            }
            return new()
            {
                Condition = "Asclord in kendra, 10th lord in 4th, 9th lord in 11th",
                Found = found,
                Identifier = nameof(Tadit)
            };
        }
    }
}
