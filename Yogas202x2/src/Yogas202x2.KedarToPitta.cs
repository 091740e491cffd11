/*
 * Evaluates a set of named yoga rules against one horoscope and reports each result as a new Yoga
 * holding its Condition text, a Found flag and an Identifier. Each method reads chart facts
 * through the Basics helpers and through yg-prefixed values such as ygMoonHouse, yglord1 or
 * ygPlKendraJupiter, which are not assigned here, so they must already describe the current chart
 * before any method runs. The methods share no mutable state and can be called in any order; only
 * KemadrumaBhanga calls another rule, re-running Kemadruma as its gate. Most rules start from a
 * false flag and set it when a test passes, while the all-must-hold rules start from true and
 * clear it on the first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static HoroCalc202x2.Functions;
using static HoroCalc202x2.HoroCalc;

namespace Yogas202x2;

    public partial class Yogas202x2
    {
        public Yoga Kedar()
        {
            bool found = false;


            // Collects the distinct houses occupied by the planets, so the list's Count is the
            // number of different houses in use rather than the number of planets.
            var listOfHouses = new List<int>();
            // The loop walks every PlanetEnu value from Sun through Ketu in enum order, so which
            // planets are counted depends on that enum's ordering.
            for (int i = (int)PlanetEnu.Sun; i <= (int)PlanetEnu.Ketu; i++)
            {
                if (!listOfHouses.Contains((int)Basics.GetPlanetHouse((PlanetEnu)i)))
                {
                    listOfHouses.Add((int)Basics.GetPlanetHouse((PlanetEnu)i));
                }
            }

            // Only exactly four distinct houses qualifies; for example, planets spread over houses
            // 1, 4, 7 and 10 give Count 4, while 3 or 5 distinct houses fail.
            if (listOfHouses.Count == 4)
            {
                found = true;
            }

            return new Yoga { Condition = "All 7 planets are in 4 houses", Found = found, Identifier = "KEDAR" };

        }

        public Yoga Shoola()
        {
            bool found = false;


            // Same distinct-house collection as Kedar, so for a given chart Shoola and Kedar can
            // never both be found.
            var listOfHouses = new List<int>();
            for (int i = (int)PlanetEnu.Sun; i <= (int)PlanetEnu.Ketu; i++)
            {
                if (!listOfHouses.Contains((int)Basics.GetPlanetHouse((PlanetEnu)i)))
                {
                    listOfHouses.Add((int)Basics.GetPlanetHouse((PlanetEnu)i));
                }
            }

            // Exactly three distinct houses is required; four or more, or fewer than three, leaves
            // found false.
            if (listOfHouses.Count == 3)
            {
                found = true;
            }

            return new Yoga { Condition = "All 7 planets are in 3 houses", Found = found, Identifier = "SHOOLA" };

        }

        public Yoga Chatussagar()
        {
            // Starts true because every kendra must be occupied; one empty kendra is enough to
            // disprove the rule.
            bool found = true;


            var listOfKendras = Basics.GetKendras();

            // If GetKendras returned an empty list the loop would not run and found would stay
            // true.
            foreach (var kendraHouse in listOfKendras)
            {
                // The break stops at the first empty kendra, since the result can no longer
                // change.
                if (Basics.IsHouseEmpty(kendraHouse))
                {
                    found = false;
                    break;
                }
            }



                return new Yoga { Condition = "No kendra house is empty", Found = found, Identifier = "CHATUSSAGAR" };
        }

        public Yoga Lagnadi()
        {
            // Starts true because all three houses must pass; the loop only ever clears it.
            bool found = true;


            var listOfHouses = new List<House> { House.Sixth, House.Seventh, House.Eighth };

            foreach (var spHouse in listOfHouses)
            {
                // A house passes only when all three hold together: it has a benefic, it has no
                // malefic, and no malefic aspects it; failing any one part fails the whole rule.
                if (!(Basics.IsHouseHavingBenefics(spHouse) == true && Basics.IsHouseHavingMalefics(spHouse) == false
                    && Basics.IsHouseAspectedByMalefics(spHouse) == false))
                {
                    found = false;
                    break;
                }
            }



            return new Yoga { Condition = "6th, 7th, 8th houses have benefic planets and are not aspected by malefics and do not have malefics", Found = found, Identifier = "LAGNADI" };
        }

        public Yoga Adhi()
        {
            bool found = false;


            // Counting the Moon's own house as the first, adding 5 and 7 to its house number lands
            // on the 6th and 8th houses from the Moon, as the condition text describes; Expunger12
            // is applied before the cast to House.
            var listOfHouses = new List<House>() { ((House)Expunger12<int>(5 + ((int)ygMoonHouse))), (House)Expunger12<int>(7 + ((int)ygMoonHouse)) };

           // One benefic in either of the two houses is enough.
           if(Basics.IsHouseHavingBenefics(listOfHouses[0]) || Basics.IsHouseHavingBenefics(listOfHouses[1]))
            {
                found = true;
            }



            return new Yoga { Condition = "There is a benefic planet in the 6th/8th house from moon", Found = found, Identifier = "ADHI" };

        }

        public Yoga Budhaditya()
        {
            bool found = false;


            // The house test comes first; only when Mercury and the Sun share a house is the Sun's
            // sign checked against the listed signs.
            if(ygMercHouse == ygSunHouse)
            {
                var listOfSigns = new List<Sign> { Sign.Aries, Sign.Gemini, Sign.Leo, Sign.Virgo };

                // Only the Sun's sign is tested here, because Mercury sits in the same house.
                if(listOfSigns.Contains(Basics.GetPlanetSign(PlanetEnu.Sun)))
                {
                    found = true;
                }
            }
            



            return new Yoga { Condition = "Mercury-Sun are placed together", Found = found, Identifier = "BUDHADITYA" };
        }

        public Yoga Chandramangalakirti()
        {
            bool found = false;


            // The first test compares the two planets' signs rather than their houses; the second
            // accepts Mars in the 7th position counted from the Moon, which is the mutual-aspect
            // case in the condition text.
            if (ygSignMars == ygSignMoon || Basics.GetPlanetDistance(PlanetEnu.Moon, PlanetEnu.Mars) == House.Seventh)
            {
                found = true;
            }



            return new Yoga { Condition = "Mars is placed in the same house as Moon, or aspect each other", Found = found, Identifier = "CHANDRAMANGALAKIRTI" };
        }

        //Kendra & Trikona relationship yoga
        public Yoga KendraTrikonaYoga()
        {
            bool found = false;


            // Every kendra is paired with every trikona, and found only ever moves from false to
            // true, so the result is true if any pair qualifies.
            foreach (var kendraHouse in HouseKendras)
            {
                var mainLord = Basics.GetHouseLord(kendraHouse);

                foreach (var trikonaHouse in HouseTrikona)
                {
                    var trikonaLord = Basics.GetHouseLord(trikonaHouse);

                    // A planet that lords both houses of a pair is skipped, since one planet
                    // cannot form a relationship with itself.
                    if(trikonaLord != mainLord)
                    {
                        // First relationship: both lords occupy the same sign.
                        if (Basics.GetPlanetSign(trikonaLord) == Basics.GetPlanetSign(mainLord))
                        {
                            found = true;
                        }

                        // Second relationship: an exchange, where the trikona lord sits in the
                        // kendra's sign and the kendra lord sits in the trikona's sign.
                        if (Basics.GetHouseSign(kendraHouse) == Basics.GetPlanetSign(trikonaLord)
                            && Basics.GetHouseSign(trikonaHouse) == Basics.GetPlanetSign(mainLord))
                        {
                            found = true;
                        }
                    }

                    
                }
            }

            return new Yoga { Condition = "There's a relationship between the lords of the kendras and the trikonas", Found = found, Identifier = "KENDRATRIKONA" };
        }

        public Yoga Saraswati()
        {
            bool found = false;

            // Jupiter's dignity is checked first; without exaltation or own house the placement
            // test is skipped entirely.
            if(Basics.IsPlanetExalted(PlanetEnu.Jupiter) || Basics.IsPlanetInOwnHouse(PlanetEnu.Jupiter))
            {
                var listOfHouses = new List<House>();
                // The allowed houses are the kendras, the trikonas and the 2nd house; a house that
                // appears in more than one group does no harm, because the list is only used for
                // membership tests.
                listOfHouses.AddRange(Basics.GetKendras());
                listOfHouses.AddRange(Basics.GetTrikonas());
                listOfHouses.Add(House.Second);

                // Each of the three planets must be in some allowed house, though not necessarily
                // the same one.
                if(Basics.IsPlanetInHouses(listOfHouses,PlanetEnu.Jupiter) && Basics.IsPlanetInHouses(listOfHouses,PlanetEnu.Mercury)
                    && Basics.IsPlanetInHouses(listOfHouses, PlanetEnu.Venus))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "Mercury, Jupiter, Venus are in Kendra, Trikona or 2nd house, and Jupiter is in own sign, or exalted", Found = found, Identifier = "SARASWATI" };
        }

        public Yoga Kemadruma()
        {
            bool found = false;

            var h = ygMoonHouse;

            var listOfHouses = new List<House>();

            // GetHouseFrom(h, 2) and GetHouseFrom(h, 12) give the houses on either side of the
            // Moon's house.
            listOfHouses.Add(Basics.GetHouseFrom(h,2));
            listOfHouses.Add(Basics.GetHouseFrom(h, 12));
            // Both neighbours must be empty; one occupied neighbour means the rule does not hold.
            if(Basics.IsHouseEmpty(listOfHouses[0]) && Basics.IsHouseEmpty(listOfHouses[1]))
            {
                found = true;
            }

            return new Yoga { Condition = "The 2nd house and the 12th house from Moon is empty", Found = found, Identifier = "KEMADRUMA" };
        }

        public Yoga KemadrumaBhanga()
        {
            bool found = false;

            // The cancelling test only applies when Kemadruma itself holds, so the result is false
            // whenever Kemadruma is false, whatever the chart shows otherwise.
            if(Kemadruma().Found)
            {
                var h = ygMoonHouse;

                var listOfHouses = new List<House>();

                // Offsets 1, 4, 7 and 10 give the kendras counted from the Moon's house, beginning
                // with that house itself.
                listOfHouses.Add(Basics.GetHouseFrom(h, 1));
                listOfHouses.Add(Basics.GetHouseFrom(h, 4));
                listOfHouses.Add(Basics.GetHouseFrom(h, 7));
                listOfHouses.Add(Basics.GetHouseFrom(h, 10));

                // Any one cancelling factor is enough: a benefic aspect on the Moon, or any of the
                // four houses being occupied.
                if (Basics.IsPlanetAspectedByBenefic(PlanetEnu.Moon) || !Basics.IsHouseEmpty(listOfHouses[0]) || !Basics.IsHouseEmpty(listOfHouses[1])
                    || !Basics.IsHouseEmpty(listOfHouses[2]) || !Basics.IsHouseEmpty(listOfHouses[3]))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "There is a planet in a kendra house from moon, or it is aspected by a benefic", Found = found, Identifier = "KEMADRUMABHANGA" };
        }

        public Yoga MahabhagyaMale()
        {
            bool found = false;

            // Odd sign numbers are taken as odd signs, which depends on the Sign enum's numbering.
            if(Basics.CalcBase.BirthDetails.Gender == Gender.Male && Basics.IsDayBirth() && (int)ygSignAscendant%2==1
                && (int)Basics.GetPlanetSign(PlanetEnu.Sun) %2==1 && (int)ygSignMoon%2==1)
            {
                found = true;
            }

            return new Yoga { Condition = "Birth in day & Lagna is odd sign & Moon and Sun are in odd sign", Found = found, Identifier = "MAHABHAGYAMALE" };
        }

        public Yoga MahabhagyaFemale()
        {
            bool found = false;

            // This mirrors the male rule: a female chart, a night birth, and even sign values,
            // where a value of zero also counts as even under the modulo test.
            if (Basics.CalcBase.BirthDetails.Gender == Gender.Female && !Basics.IsDayBirth() && (int)ygSignAscendant % 2 ==0
                && (int)Basics.GetPlanetSign(PlanetEnu.Sun) % 2 == 0 && (int)ygSignMoon % 2 == 0)
            {
                found = true;
            }

            return new Yoga { Condition = "Birth in night & Lagna is even sign & Moon and Sun are in even sign", Found = found, Identifier = "MAHABHAGYAFEMALE" };
        }

        public Yoga Bhadra()
        {
            bool found = false;

            // The kendra flag is checked before the sign, so Mercury outside a kendra fails
            // whatever its sign.
            if(ygPlKendraMercury)
            {
                var listOfSigns = new List<Sign>() { Sign.Virgo, Sign.Gemini };
                // Only Virgo and Gemini are accepted here.
                if(listOfSigns.Contains(ygSignMercury))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "Mercury is in Kendra, in Gemini or Venus sign", Found = found, Identifier = "BHADRA" };
        }

        public Yoga Malavya()
        {
            bool found = false;

            if (ygPlKendraVenus)
            {
                // Dignity is tested through the helpers for own sign and exaltation rather than
                // through a fixed list of signs.
                if(Basics.IsPlanetInOwnSign(PlanetEnu.Venus) || Basics.IsPlanetExalted(PlanetEnu.Venus))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "Venus is in Kendra and is exalted or in own sign", Found = found, Identifier = "MALAVYA" };
        }

        public Yoga Ruchaka()
        {
            bool found = false;

            if (ygPlKendraMars)
            {
                // Mars in a kendra must also be in one of these three signs.
                var listOfSigns = new List<Sign>() { Sign.Aries, Sign.Scorpio, Sign.Capricorn };
                if (listOfSigns.Contains(ygSignMars))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "Mars is in Kendra and is in Aries, Scorpio or Capricorn", Found = found, Identifier = "RUCHAKA" };
        }

        public Yoga Shasha()
        {
            bool found = false;

            if (ygPlKendraSaturn)
            {
                // Saturn in a kendra must also be in one of these three signs.
                var listOfSigns = new List<Sign>() { Sign.Aquarius, Sign.Capricorn, Sign.Libra };
                if (listOfSigns.Contains(ygSignSaturn))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "When Saturn is in Kendra, in Aquarius, Capricorn or Libra", Found = found, Identifier = "SHASHA" };
        }

        public Yoga Hansa()
        {
            bool found = false;

            if (ygPlKendraJupiter)
            {
                // Jupiter in a kendra must also be in one of these three signs.
                var listOfSigns = new List<Sign>() { Sign.Sagittarius, Sign.Pisces, Sign.Cancer };
                if (listOfSigns.Contains(ygSignJupiter))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "When Jupiter is in Kendra, in Sagittarius, Pisces or Cancer", Found = found, Identifier = "HANSA" };
        }

        public Yoga Gajakesari()
        {
            bool found = false;

            // The distance is counted from the Moon to Jupiter. First means the same house, so a
            // conjunction also qualifies.
            House house = Basics.GetPlanetDistance(PlanetEnu.Moon,PlanetEnu.Jupiter);


            // Any distance other than the four listed cases falls through the switch and leaves
            // found false.
            switch (house)
            {
                case House.First:
                case House.Fourth:
                case House.Seventh:
                case House.Tenth:
                    found = true;
                    break ;
            }

            return new Yoga { Condition = "When Jupiter is in (1,4,7,10) from Moon", Found = found, Identifier = "GAJAKESARI" };
        }

        public Yoga Mala()
        {
            bool found = false;

            // All four kendra flags must be set; one of these planets outside a kendra fails the
            // rule.
            if(ygPlKendraJupiter && ygPlKendraVenus && ygPlKendraMoon && ygPlKendraMercury)
            {
                found = true;
            }

            return new Yoga { Condition = "When all the benefic planets are in the kendras", Found = found, Identifier = "MALA" };
        }

        public Yoga Sarpa()
        {
            bool found = false;

            // All five kendra flags must be set, including those for Rahu and Ketu.
            if (ygPlKendraSun && ygPlKendraMars && ygPlKendraSaturn && ygPlKendraRahu && ygPlKendraKetu)
            {
                found = true;
            }

            return new Yoga { Condition = "When all the malefic planets are in the kendras", Found = found, Identifier = "SARPA" };
        }



        public Yoga Digbala()
        {
            int planetDigbalaCount = 0;
            bool found = false;

            // Every planet but Saturn, as the rule text says (the Moon comes after Saturn in PlanetEnu).
            foreach (PlanetEnu planet in new[] { PlanetEnu.Sun, PlanetEnu.Moon, PlanetEnu.Mercury, PlanetEnu.Venus, PlanetEnu.Mars, PlanetEnu.Jupiter })
            {
                // Each of the six planets that pass IsPlanetDigbali adds one to the count.
                if(Basics.IsPlanetDigbali(planet))
                {
                    planetDigbalaCount++;
                }
            }

            // At least three are needed; for example, if the Sun, Mars and Jupiter are digbali the
            // count is 3 and the rule holds, while two digbali planets are not enough.
            if (planetDigbalaCount >= 3)
            {
                found = true;
            }

            return new Yoga { Condition = "Except Saturn, at least three planets are digbali in the horoscope", Found = found, Identifier = "DIGBALA" };
        }

        public Yoga Dheergayu()
        {
            bool found = false;

            // The lagna lord's house is looked up once and then compared with the house of each
            // trikona lord.
            var listHouse = Basics.GetTrikonas();
            var h = Basics.GetPlanetHouse(yglord1);

            var listPlanets = new List<PlanetEnu>();
            foreach (var houseItem in listHouse)
            {
                // One lord is gathered per trikona, so the same planet can appear more than once
                // if it lords two trikonas; this does not change the result.
                listPlanets.Add(Basics.GetHouseLord(houseItem));
            }

            foreach (var listPlanet in listPlanets)
            {
                // The 1st is a trikona, so the lagna lord itself is skipped: a second planet is needed.
                if (listPlanet != yglord1 && Basics.GetPlanetHouse(listPlanet) == h)
                {
                    found = true;
                    // The first match is enough, so the scan stops there.
                    break;
                }
                
            }


            return new Yoga { Condition = "The lagna-lord is placed with a trikona-lord", Found = found, Identifier = "DHEERGAYU" };
        }

        public Yoga Bhagyawan()
        {
            bool found = false;

            // All three stored values must be equal, and that shared value must be one of the
            // kendras; a kendra match alone, or two of three matching, fails.
            if (Basics.GetKendras().Contains(yglord4hs) && yglord4hs == yglord5hs && yglord4hs == yglord9hs)
            {
                found = true;
            }

            return new Yoga { Condition = "Fourth lord is placed with 9th lord, and 5th lord in a kendra", Found = found, Identifier = "BHAGYAWAN" };
        }

        public Yoga Dridha()
        {
            bool found = false;

            // Rahu and Mars must both be in the 3rd house before any aspecting planet is looked
            // for.
            if (ygRahuHouse == House.Third && ygMarsHouse == House.Third)
            {
                // Every planet from Sun through Ketu is tried, including Rahu and Mars themselves,
                // and the first one that passes both tests ends the search.
                for (PlanetEnu planet = PlanetEnu.Sun; planet <= PlanetEnu.Ketu; planet++)
                {
                    // The aspecting planet must itself stand in a kendra or a trikona for its
                    // aspect on Rahu to count.
                    if(Basics.IsPlanetInKendra(planet) || Basics.IsPlanetInTrikona(planet))
                    {
                        if(Basics.IsPlanetAspecting(planet,PlanetEnu.Rahu))
                        {
                            found = true;
                            break;
                        }
                    }
                }
            }

            return new Yoga { Condition = "Rahu and Mars in 3rd House, being aspected by a planet from Kendra or Trikon", Found = found, Identifier = "DRIDHA" };
        }

        public Yoga LaxmiPrapti()
        {
            bool found = false;

            var ln5 = yglord5;
            var ln9 = yglord9;
            // First branch: each lord sits in the house it rules.
            if (yglord5hs == House.Fifth && yglord9hs == House.Ninth)
            {
                found = true;
            } else if(Basics.IsPlanetAspecting(ln5, ln9) && Basics.IsPlanetAspecting(ln9, ln5))
            {
                found = true;
            }

            return new Yoga { Condition = "5th lord in 5th house and 9th lord in 9th house, or 5th lord and 9th lord aspecting each other", Found = found, Identifier = "LAXMIPRAPTI" };
        }

        public Yoga Chaturmukh()
        {
            bool found = false;

            var ln1 = yglord1;
            var ln10 = yglord10;
            var ln9 = yglord9;
            var ln11 = yglord11;

            // The lagna lord and the 10th lord must both be in kendras before the relative
            // placements are checked.
            if(Basics.IsPlanetInKendra(ln1) && Basics.IsPlanetInKendra(ln10))
            {
                var listOfKendras = Basics.GetKendras();

                // The kendra list is reused as a set of allowed distances, so Jupiter counted from
                // the 9th lord, and Venus counted from the 11th lord, must each fall at a kendra
                // position such as the Fourth.
                if (listOfKendras.Contains(Basics.GetPlanetDistance(ln9,PlanetEnu.Jupiter)) && listOfKendras.Contains(Basics.GetPlanetDistance(ln11,PlanetEnu.Venus)))
                {
                   found = true;
                }
            }


            return new Yoga { Condition = "Lagna-lord and 10th-lord in kendra, jupiter in kendra from 9th lord, and venus in kendra from 11th lord", Found = found, Identifier = "CHATURMUKH" };
        }

        public Yoga Hari()
        {
            bool found = false;

            // The 8th and 12th are counted from the house holding the 2nd lord, not from the
            // ascendant.
            var h = Basics.GetPlanetHouse(yglord2);
            var h1 = Basics.GetHouseFrom(h, 8);
            var h2 = Basics.GetHouseFrom(h, 12);

            // One benefic in either house is enough.
            if(Basics.IsHouseHavingBenefics(h1) || Basics.IsHouseHavingBenefics(h2))
            {
                found = true;
            }

            return new Yoga { Condition = "There is a benefic planet in the 8th or 12th house from the 2nd lord", Found = found, Identifier = "HARI" };
        }

        public Yoga Hara()
        {
            bool found = false;

            var h = Basics.GetPlanetHouse(yglord7);
            var h1 = Basics.GetHouseFrom(h, 4);
            var h2 = Basics.GetHouseFrom(h, 8);
            var h3 = Basics.GetHouseFrom(h, 9);
            // These are the 4th, 8th and 9th houses counted from the 7th lord's house.
            var listOfHouses = new List<House>() { h1, h2, h3 };

            // Each of the three planets must be in one of these houses, but they need not share a
            // house.
            if(Basics.IsPlanetInHouses(listOfHouses,PlanetEnu.Jupiter) && Basics.IsPlanetInHouses(listOfHouses, PlanetEnu.Moon)
                && Basics.IsPlanetInHouses(listOfHouses, PlanetEnu.Mercury))
            {
                found = true;
            }

            return new Yoga { Condition = "Jupiter, Moon and Mercury are in the 4th/8th/9th house from 7th lord", Found = found, Identifier = "HARA" };
        }

        public Yoga Brahma()
        {
            bool found = false;

            var h = Basics.GetPlanetHouse(yglord1);
            var h1 = Basics.GetHouseFrom(h, 4);
            var h2 = Basics.GetHouseFrom(h, 10);
            var h3 = Basics.GetHouseFrom(h, 11);
            // These are the 4th, 10th and 11th houses counted from the lagna lord's house.
            var listOfHouses = new List<House>() { h1, h2, h3 };

            // The Sun, Venus and Mars must each be in one of the three houses, not necessarily the
            // same one.
            if (Basics.IsPlanetInHouses(listOfHouses, PlanetEnu.Sun) && Basics.IsPlanetInHouses(listOfHouses, PlanetEnu.Venus)
                && Basics.IsPlanetInHouses(listOfHouses, PlanetEnu.Mars))
            {
                found = true;
            }

            return new Yoga { Condition = "Sun, Venus, Mars are in the 4th/10th/11th house from Ascendant Lord", Found = found, Identifier = "BRAHMA" };
        }

        public Yoga Brahma2()
        {
            bool found = false;

            var h = Basics.GetPlanetHouse(yglord9);
            var h1 = Basics.GetPlanetHouse(yglord11);
            var h2 = Basics.GetPlanetHouse(yglord1);
            var h3 = Basics.GetPlanetHouse(yglord10);

            // Jupiter is measured from the 9th lord's house and Venus from the 11th lord's house;
            // both placements are required.
            if(Basics.IsPlanetInKendraFromHouse(h, PlanetEnu.Jupiter) && Basics.IsPlanetInKendraFromHouse(h1, PlanetEnu.Venus))
            {
                // Mercury passes if it is in a kendra from either the lagna lord's house or the
                // 10th lord's house.
                if (Basics.IsPlanetInKendraFromHouse(h2, PlanetEnu.Mercury) || Basics.IsPlanetInKendraFromHouse(h3, PlanetEnu.Mercury))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "Jupiter in Kendra From 9th Lord, Venus in Kendra from 11th lord and Mercury in Kendra from 1st or 10th lord", Found = found, Identifier = "BRAHMA2" };
        }

        public Yoga Chakra()
        {
            bool found = false;

            var h = Basics.GetPlanetHouse(yglord1);
            var h1 = Basics.GetPlanetHouse(yglord10);


            // Three fixed placements must all hold: the lagna lord in the 9th, the 10th lord in
            // the 1st, and Rahu in the 10th.
            if (h == House.Ninth && h1 == House.First && ygRahuHouse == House.Tenth)
            {
                found = true;
            }

            return new Yoga { Condition = "Ascendant lord in 9th, 10th lord in Ascendant and Rahu in 10th house", Found = found, Identifier = "CHAKRA" };
        }

        public Yoga Chandra()
        {
            bool found = false;

            var h1 = Basics.GetPlanetHouse(yglord9);

            // The 9th lord's placement is checked before the ascendant's occupants are examined.
            if(h1==House.Second || h1==House.Third)
            {
                // If the ascendant is empty the loop does not run and the rule fails.
                var listOfPlanets = Basics.GetPlanetsInAHouse(House.First);

                foreach (var listOfPlanet in listOfPlanets)
                {
                    // The loop does not break, but found is only ever set to true, so one
                    // qualifying planet decides the result.
                    if(Basics.IsPlanetExalted(listOfPlanet) && Basics.IsPlanetAspecting(PlanetEnu.Mars,listOfPlanet))
                    {
                        found = true;
                    }
                }
            }

            return new Yoga { Condition = "An exalted planet in ascendant, aspected by Mars, 9th lord in 2nd or 3rd house", Found = found, Identifier = "CHANDRA" };
        }

        public Yoga Trilochan()
        {
            bool found = false;

            PlanetEnu sun = PlanetEnu.Sun;
            PlanetEnu moon = PlanetEnu.Moon;
            PlanetEnu mars = PlanetEnu.Mars;

            // Two hops of Fifth position each give a trine chain in either order, Sun to Moon to
            // Mars or Sun to Mars to Moon; for example, the Sun in the 1st, the Moon in the 5th
            // and Mars in the 9th passes the first test.
            if ((Basics.GetPlanetDistance(sun, moon) == House.Fifth && Basics.GetPlanetDistance(moon, mars) == House.Fifth) ||
                (Basics.GetPlanetDistance(sun, mars) == House.Fifth && Basics.GetPlanetDistance(mars, moon) == House.Fifth))
            {
                // Once the trine holds, each of the three planets must separately be joined by a
                // benefic.
                if (Basics.IsPlanetWithBenefic(sun) && Basics.IsPlanetWithBenefic(moon) && Basics.IsPlanetWithBenefic(mars))
                {
                    found = true;
                }
            }

            return new Yoga { Condition = "Sun, Moon and Mars are in Trine position to each other and a benefic planet is located with each", Found = found, Identifier = "TRILOCHAN" };
        }

        public Yoga Nagendra()
        {
            bool found = false;

            var ln9 = yglord9;
            // The 9th lord must be in the 3rd house and aspected by Jupiter; when Jupiter is
            // itself the 9th lord, the rule fails.
            if(yglord9hs == House.Third && Basics.IsPlanetAspecting(PlanetEnu.Jupiter,ln9) && ln9 != PlanetEnu.Jupiter)
            {
                found = true;
            }

            return new Yoga { Condition = "The 9th lord is in 3rd house and is being aspected by Jupiter", Found = found, Identifier = "NAGENDRA" };
        }

        public Yoga Padam()
        {
            bool found = false;

            // This finds the house nine places from the Moon's house and takes its lord.
            var lord9FromMoon = Basics.GetHouseLord(Basics.GetHouseFrom(ygMoonHouse, 9));

            // Both lords are checked against the 9th house counted from the ascendant.
            if (yglord9hs == House.Ninth && Basics.GetPlanetHouse(lord9FromMoon) == House.Ninth)
            {
                found = true;
            }

            return new Yoga { Condition = "The 9th lord, and the 9th lord from Moonsign is in the 9th house", Found = found, Identifier = "PADAM" };
        }

        public Yoga Rishi()
        {
            bool found = false;

            var listOfPlanets = Basics.GetPlanetsInKendras(false);
            // Both lists are built before the gate, but the kendra list is only used once at least
            // two planets aspect the 1st house.
            var listOfPlanetsAspecting = Basics.GetPlanetsAspectingHouse(House.First, false);

            if (listOfPlanetsAspecting.Count >= 2)
            {
                foreach (var p in listOfPlanets)
                {
                    // The first kendra planet found in its own house settles the rule.
                    if (Basics.IsPlanetInOwnHouse(p))
                    {
                        found = true;
                        break;
                    }
                }
            }
            
            return new Yoga { Condition = "There's a planet in own-sign in the Kendras and the ascendant is being aspected by at least 2 planets", Found = found, Identifier = "RISHI" };
        }

        public Yoga DhanVriddhi()
        {
            bool found = false;

            // All three must hold: Jupiter lords the 2nd, it is exalted, and it sits in the 9th
            // house.
            if (yglord2 == PlanetEnu.Jupiter && Basics.IsPlanetExalted(PlanetEnu.Jupiter) && ygJupHouse == House.Ninth)
            {
                found = true;
            }

            return new Yoga { Condition = "2nd Lord is Jupiter, it's exalted and in the 9th house", Found = found, Identifier = "DHANVRIDDHI" };
        }

        public Yoga Vallaki()
        {
            // Starts true because every planet must stand alone; the first shared house disproves
            // it.
            bool found = true;

            // Each planet from Sun through Ketu is tested in enum order, and the loop breaks on
            // the first one that is not alone.
            for(PlanetEnu planet = PlanetEnu.Sun;planet<=PlanetEnu.Ketu;planet++)
            {
                if (!Basics.IsPlanetAloneInHouseTillKetu(planet))
                {
                    found = false;
                    break;
                }
            }

            return new Yoga { Condition = "All 7 planets are in different houses", Found = found, Identifier = "VALLAKI" };
        }

        public Yoga Shukra()
        {
            bool found = false;

            // Only the house is checked; Venus's sign and any aspects do not matter.
            if(ygVenHouse == House.Twelfth)
            {
                found = true;
            }

            return new Yoga { Condition = "Venus is in 12th house", Found = found, Identifier = "SHUKRA" };
        }

        public Yoga Pitta()
        {
            bool found = false;

            var sun = PlanetEnu.Sun;

            // First alternative: the Sun in the 6th house, together with either a malefic aspect
            // on it or a malefic placed with it.
            if(Basics.GetPlanetHouse(sun) == House.Sixth
                && (Basics.IsPlanetAspectedByMalefic(sun, true) || Basics.IsPlanetWithMalefic(sun, true)))
            {
                found = true;
            }
            else if(Basics.IsPlanetDebilitated(sun) && Basics.GetPlanetHouse(sun) == House.Eighth &&
                Basics.IsHouseHavingMalefics(House.Second) && Basics.IsPlanetDebilitated(PlanetEnu.Mars))
            {
                found = true;
            }

            return new Yoga { Condition = "Sun is in 6th house with malefic or aspected by malefics or Sun is debilitated in 8th house, and 2nd house has malefic and Mars is debilitated", Found = found, Identifier = "PITTA" };
        }

    }
