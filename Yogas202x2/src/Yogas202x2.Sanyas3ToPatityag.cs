using System.Collections.Generic;
using HoroCalc202x2;
using static HoroCalc202x2.HoroCalc;

namespace Yogas202x2
{
    public partial class Yogas202x2
    {
        /// <summary>
        /// Condition : The moonsign-lord is placed with Mars and aspected by Saturn
        /// </summary>
        public Yoga Sanyas3()
        {
            // Basics.GetPlanetHouse(mhL) is compared with Mars's house, so a shared house is what
            // "placed with" means here. If Mars itself is the moonsign lord, this always holds.
            bool found = false;
            PlanetEnu mhL = Basics.GetHouseLord(ygMoonHouse);
            if (Basics.GetPlanetHouse(mhL) == ygMarsHouse)
            {
                // The aspect is checked from Saturn onto the moonsign lord, not onto Mars.
                if (Basics.IsPlanetAspecting(PlanetEnu.Saturn, mhL))
                    found = true;
            }
            return new Yoga()
            {
                Condition = "The moonsign-lord is placed with Mars and aspected by Saturn",
                Found = found,
                Identifier = "Sanyas3"
            };
        }

        /// <summary>
        /// Condition : The lord of the 6th house is in the 8th or the 12th house
        /// </summary>
        public Yoga Harsha()
        {
            bool found = false;
            PlanetEnu lord = yglord6;
            House loS = yglord6hs;
            // The 6th-lord's house is read from the cached yglord6hs field, so it matches the
            // chart state this class holds.
            if (loS == House.Eighth || loS == House.Twelfth)
                found = true;
            return new Yoga()
            {
                Condition = "The lord of the 6th house is in the 8th or the 12th house",
                Found = found,
                Identifier = "Harsha"
            };
        }

        /// <summary>
        /// Condition : The lord of the 8th house is in the 6th or the 12th house
        /// </summary>
        public Yoga Saral()
        {
            bool found = false;
            PlanetEnu lord = yglord8;
            House loS = yglord8hs;
            // Only the 6th and 12th count; any other house, the 8th included, leaves the result
            // false.
            if (loS == House.Sixth || loS == House.Twelfth)
                found = true;
            return new Yoga()
            {
                Condition = "The lord of the 8th house is in the 6th or the 12th house",
                Found = found,
                Identifier = "Saral"
            };
        }

        /// <summary>
        /// Condition : The lord of the 12th house is in the 8th or the 6th house
        /// </summary>
        public Yoga Vimal()
        {
            bool found = false;
            PlanetEnu lord = yglord12;
            House loS = yglord12hs;
            // Only the 6th and 8th count; a 12th-lord in its own house does not qualify.
            if (loS == House.Sixth || loS == House.Eighth)
                found = true;
            return new Yoga()
            {
                Condition = "The lord of the 12th house is in the 8th or the 6th house",
                Found = found,
                Identifier = "Vimal"
            };
        }

        /// <summary>
        /// Condition : Jupiter, Venus, Mercury and Moon are in Kendras or ascendant then the Rajlakshan yoga is formed
        /// </summary>
        public Yoga Rajlakshan()
        {
            bool found = false;
            // The false argument is passed through as given. All four planets must be in the
            // returned list, checked one after another.
            List<PlanetEnu> ppK = Basics.GetPlanetsInKendras(false);
            if (ppK.Contains(PlanetEnu.Jupiter))
            {
                if (ppK.Contains(PlanetEnu.Venus))
                {
                    if (ppK.Contains(PlanetEnu.Mercury))
                    {
                        if (ppK.Contains(PlanetEnu.Moon))
                        {
                            found = true;
                        }
                    }
                }
            }
            return new Yoga()
            {
                Condition = "Jupiter, Venus, Mercury and Moon are in Kendras or ascendant then the Rajlakshan yoga is formed",
                Found = found,
                Identifier = "Rajlakshan"
            };
        }

        /// <summary>
        /// Condition : There are only benefic planets in the kendras and there's no planet in 6th, 8th house or there's a benefic planet
        /// </summary>
        public Yoga Parvat()
        {
            // The kendra scan sets a flag instead of returning early, so every kendra is checked
            // before the 6th and 8th houses are looked at.
            bool found = false;
            List<House> lss = Basics.GetKendras();
            bool mcK = false;
            foreach (House h in lss)
            {
                if (Basics.IsHouseHavingMalefics(h))
                    mcK = true;
            }
            if (!mcK)
            {
                // An empty house passes, and so does an occupied house with no malefic, so either
                // state of the 6th and of the 8th is accepted.
                if ((Basics.IsHouseEmpty(House.Sixth)) || (!Basics.IsHouseHavingMalefics(House.Sixth)))
                {
                    if ((Basics.IsHouseEmpty(House.Eighth)) || (!Basics.IsHouseHavingMalefics(House.Eighth)))
                    {
                        found = true;
                    }
                }
            }
            return new Yoga()
            {
                Condition = "There are only benefic planets in the kendras and there's no planet in 6th, 8th house or there's a benefic planet",
                Found = found,
                Identifier = "Parvat"
            };
        }

        /// <summary>
        /// Condition : Ascendant-lord is exalted and there's a sign exchange between 4th-lord and 10th-lord
        /// </summary>
        public Yoga Chapa()
        {
            // Both directions are checked, so each lord must sit in a sign of the other for a full
            // exchange.
            bool found = false;
            PlanetEnu Lagna = yglord1; PlanetEnu So = yglord4; PlanetEnu Dis = yglord10;
            if (Basics.IsPlanetExalted(Lagna))
            {
                if (Basics.IsPlanetInSignOfAnotherPlanet(So, Dis))
                {
                    if (Basics.IsPlanetInSignOfAnotherPlanet(Dis, So))
                    {
                        found = true;
                    }
                }
            }
            return new Yoga() { Condition = "Ascendant-lord is exalted and there's a sign exchange between 4th-lord and 10th-lord", Found = found, Identifier = "Chapa" };
        }

        /// <summary>
        /// Condition : Asc-lord is placed along with the sign lord of its house, or the sign lord is placed in kendra, trikona or in its exalted or own sign
        /// </summary>
        public Yoga Parijat()
        {
            // Both houses are compared, so the asc-lord and the lord of the sign it occupies must
            // share a house. If the asc-lord sits in its own sign the two are the same planet and
            // this always holds.
            bool found = false;
            PlanetEnu AL = yglord1;
            House AH = Basics.GetPlanetHouse(AL);
            PlanetEnu SL = Basics.GetHouseLord(Basics.GetPlanetHouse(AL));
            House SLHouse = Basics.GetPlanetHouse(SL);
            if (AH == SLHouse)
            {
                found = true;
            }
            else
            {
                // If they are not together, the yoga still holds when that sign lord is in a
                // kendra, a trikona, exalted or in its own sign, tested in that order.
                if (Basics.IsPlanetInKendra(SL))
                {
                    found = true;
                }
                else
                {
                    if (Basics.IsPlanetInTrikona(SL))
                    {
                        found = true;
                    }
                    else
                    {
                        if (Basics.IsPlanetExalted(SL))
                        {
                            found = true;
                        }
                        else
                        {
                            if (Basics.IsPlanetInOwnSign(SL))
                            {
                                found = true;
                            }
                        }
                    }
                }
            }
            return new Yoga()
            {
                Condition = "Asc-lord is placed along with the sign lord of its house, or the sign lord is placed in kendra, trikona or in its exalted or own sign",
                Found = found,
                Identifier = "Parijat"
            };
        }

        /// <summary>
        /// Condition : The lord of the 9th-house from the 11th is placed with Moon in the 11th house, and is being aspected by 11th-lord
        /// </summary>
        public Yoga Gaja()
        {
            // The sign 9 places on from the 11th-house sign is found first, then its lord. For
            // example, counting 9 from the sign in the 11th gives the sign in the 7th house;
            // GetSignCountingFromSign does not count the start, so it is passed 8.
            bool found = false;
            Sign LoS = Basics.GetHouseSign(House.Eleventh);
            Sign Nin = Basics.GetSignCountingFromSign(LoS, 8);
            PlanetEnu G = Basics.GetSignLord(Nin);
            House GH = Basics.GetPlanetHouse(G);
            // Only a shared house with the Moon is checked here; whether that house is the 11th is
            // not tested.
            if (ygMoonHouse == GH)
            {
                PlanetEnu LoH = yglord11;
                if (Basics.IsPlanetAspecting(LoH, G))
                {
                    found = true;
                }
            }
            return new Yoga()
            {
                Condition = "The lord of the 9th-house from the 11th is placed with Moon in the 11th house, and is being aspected by 11th-lord",
                Found = found,
                Identifier = "Gaja"
            };
        }

        /// <summary>
        /// Condition : 5th-lord is in the 9th, 9th lord is in 10th, 10th lord is in 5th
        /// </summary>
        public Yoga Shiv()
        {
            bool found = false;
            PlanetEnu L5 = yglord5; PlanetEnu L9 = yglord9; PlanetEnu L10 = yglord10;
            House L5H = yglord5hs; House L9H = yglord9hs; House L10H = yglord10hs;
            // All three placements must hold at once; they form a cycle through the 5th, 9th and
            // 10th houses.
            if ((L5H == House.Ninth) && (L9H == House.Tenth) && (L10H == House.Fifth))
            {
                found = true;
            }
            return new Yoga()
            {
                Condition = "5th-lord is in the 9th, 9th lord is in 10th, 10th lord is in 5th",
                Found = found,
                Identifier = "Shiv"
            };
        }

        /// <summary>
        /// Condition : There is a sign-exchange between 5th-lord and 11th-lord, and Moon is in 5th house
        /// </summary>
        public Yoga Indra()
        {
            bool found = false;
            PlanetEnu L5 = yglord5, L11 = yglord11;
            // Both calls are needed for a mutual exchange, because one placement alone passes the
            // first check.
            if (Basics.IsPlanetInOwnHouseOfAnotherPlanet(L5, L11))
            {
                if (Basics.IsPlanetInOwnHouseOfAnotherPlanet(L11, L5))
                {
                    if (Basics.IsPlanetInHouse(PlanetEnu.Moon, House.Fifth))
                    {
                        found = true;
                    }
                }
            }
            return new Yoga()
            {
                Condition = "There is a sign-exchange between 5th-lord and 11th-lord, and Moon is in 5th house",
                Found = found,
                Identifier = "Indra"
            };
        }

        /// <summary>
        /// Condition : Sun is in 10th house and 10th-lord is placed with Saturn in 3rd house
        /// </summary>
        public Yoga Ravi()
        {
            bool found = false;
            PlanetEnu L10 = yglord10;
            // The Sun's house and both 3rd-house placements are compared in one condition; the
            // 10th-lord and Saturn sharing the 3rd is what "placed with" means.
            if ((ygSunHouse == House.Tenth) && (yglord10hs == House.Third) && (ygSatHouse == House.Third))
            {
                found = true;
            }
            return new Yoga()
            {
                Condition = "Sun is in 10th house and 10th-lord is placed with Saturn in 3rd house",
                Found = found,
                Identifier = "Ravi"
            };
        }

        /// <summary>
        /// Condition : 8th-lord and 3rd-lord are conjunct and strong
        /// </summary>
        public Yoga Vigyan()
        {
            bool found = false;
            PlanetEnu L3 = yglord3, L8 = yglord8;
            // Sharing a house is the test for conjunction, and strength must be positive for both
            // lords; zero or below counts as weak.
            if ((yglord3hs == yglord8hs) && (Basics.GetPlanetStrength(L3) > 0) && (Basics.GetPlanetStrength(L8) > 0))
            {
                found = true;
            }
            return new Yoga()
            {
                Condition = "8th-lord and 3rd-lord are conjunct and strong",
                Found = found,
                Identifier = "Vigyan"
            };
        }

        /// <summary>
        /// Condition : All the planets are in even houses
        /// </summary>
        public Yoga Samudra()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if ((int)Basics.GetPlanetHouse(pl) % 2 == 1)
                    found = false;
            }
            return new Yoga()
            {
                Condition = "All the planets are in even houses",
                Found = found,
                Identifier = "Samudra"
            };
        }

        /// <summary>
        /// Condition : All the planets are in two houses, in mutual kendras
        /// </summary>
        public Yoga Gada()
        {
            // The distinct occupied houses are collected first, and the distance test below runs
            // only when there are exactly two.
            bool found = false;
            List<House> LoH = new List<House>();
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if (!LoH.Contains(Basics.GetPlanetHouse(pl)))
                    LoH.Add(Basics.GetPlanetHouse(pl));
            }
            if (LoH.Count == 2)
            {
                int diff = 0;
                int H1 = (int)LoH[0], H2 = (int)LoH[1];
                if (H1 > H2)
                    diff = H1 - H2 + 1;
                else
                    diff = H2 - H1 + 1;
                if (diff == 4)
                    found = true;
            }
            return new Yoga()
            {
                Condition = "All the planets are in two houses, in mutual kendras",
                Found = found,
                Identifier = "Gada"
            };
        }

        /// <summary>
        /// Condition : All the planets are in Fourth or 10th house
        /// </summary>
        public Yoga Vihag()
        {
            // This starts as true and is cleared on any miss, so a single planet outside the 4th
            // and 10th fails the check.
            bool found = true;
            // The case where both houses are empty is handled here, before the loop, so the result
            // is false without scanning the planets.
            if ((Basics.IsHouseEmpty(House.Fourth)) && (Basics.IsHouseEmpty(House.Tenth)))
            {
                found = false;
            }
            else
            {
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
                {
                    if ((Basics.GetPlanetHouse(pl) != House.Fourth) && (Basics.GetPlanetHouse(pl) != House.Tenth))
                    {
                        found = false;
                    }
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are in Fourth or 10th house",
                Found = found,
                Identifier = "Vihag"
            };
        }

        /// <summary>
        /// Condition : All the benefic planets are in 1st and 7th house and the malefic planets are in 4th and 10th house
        /// </summary>
        public Yoga Vajra()
        {
            // Each side is tested on its own; if a list is empty its flag stays true, and only the
            // other list decides the result.
            bool found = false;
            List<PlanetEnu> bnf = Basics.GetBenefics();
            List<PlanetEnu> mlf = Basics.GetMalefics();
            bool b1 = true, m1 = true;
            foreach (PlanetEnu p in bnf)
            {
                if ((Basics.GetPlanetHouse(p) != House.First) && (Basics.GetPlanetHouse(p) != House.Seventh))
                {
                    b1 = false;
                }
            }
            foreach (PlanetEnu p in mlf)
            {
                if ((Basics.GetPlanetHouse(p) != House.Fourth) && (Basics.GetPlanetHouse(p) != House.Tenth))
                {
                    m1 = false;
                }
            }
            if (m1 && b1)
                found = true;
            return new Yoga()
            {
                Condition = "All the benefic planets are in 1st and 7th house and the malefic planets are in 4th and 10th house",
                Found = found,
                Identifier = "Vajra"
            };
        }

        /// <summary>
        /// Condition : All the benefic planets are in 4th and 10th house and the malefic planets are in 1st and 7th house
        /// </summary>
        public Yoga Yava()
        {
            // Same as Vajra with the house pairs swapped: benefics must be in the 4th or 10th and
            // malefics in the 1st or 7th.
            bool found = false;
            List<PlanetEnu> bnf = Basics.GetBenefics();
            List<PlanetEnu> mlf = Basics.GetMalefics();
            bool b1 = true, m1 = true;
            foreach (PlanetEnu p in bnf)
            {
                if ((Basics.GetPlanetHouse(p) != House.Fourth) && (Basics.GetPlanetHouse(p) != House.Tenth))
                {
                    b1 = false;
                }
            }
            foreach (PlanetEnu p in mlf)
            {
                if ((Basics.GetPlanetHouse(p) != House.First) && (Basics.GetPlanetHouse(p) != House.Seventh))
                {
                    m1 = false;
                }
            }
            if (m1 && b1)
                found = true;
            return new Yoga()
            {
                Condition = "All the benefic planets are in 4th and 10th house and the malefic planets are in 1st and 7th house",
                Found = found,
                Identifier = "Yava"
            };
        }

        /// <summary>
        /// Condition : All the planets are in ascendant, 5th or 9th
        /// </summary>
        public Yoga Shrangatak()
        {
            // The loop runs over the seven planets from Sun to Moon, without the nodes, and
            // stops at the first planet outside the allowed houses.
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                if ((Basics.GetPlanetHouse(pl) != House.First) && (Basics.GetPlanetHouse(pl) != House.Fifth) && (Basics.GetPlanetHouse(pl) != House.Ninth))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are in ascendant, 5th or 9th",
                Found = found,
                Identifier = "Shrangatak"
            };
        }

        /// <summary>
        /// Condition : All the planets are in the 2nd, 6th or the 10th house
        /// </summary>
        public Yoga Hal()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                if ((Basics.GetPlanetHouse(pl) != House.Second) && (Basics.GetPlanetHouse(pl) != House.Sixth) && (Basics.GetPlanetHouse(pl) != House.Tenth))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are in the 2nd, 6th or the 10th house",
                Found = found,
                Identifier = "Hal"
            };
        }

        /// <summary>
        /// Condition : All the planets are in the 3rd, 7th or the 11th house
        /// </summary>
        public Yoga Hal1()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                if ((Basics.GetPlanetHouse(pl) != House.Third) && (Basics.GetPlanetHouse(pl) != House.Seventh) && (Basics.GetPlanetHouse(pl) != House.Eleventh))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are in the 3rd, 7th or the 11th house",
                Found = found,
                Identifier = "Hal1"
            };
        }

        /// <summary>
        /// Condition : All the planets are in the 4th, 8th or the 12th house
        /// </summary>
        public Yoga Hal2()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                if ((Basics.GetPlanetHouse(pl) != House.Fourth) && (Basics.GetPlanetHouse(pl) != House.Eighth) && (Basics.GetPlanetHouse(pl) != House.Twelfth))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are in the 4th, 8th or the 12th house",
                Found = found,
                Identifier = "Hal2"
            };
        }

        /// <summary>
        /// Condition : All the planets are placed between 1st house to 4th house
        /// </summary>
        public Yoga Yoop()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                if ((Basics.GetPlanetHouse(pl) != House.First) && (Basics.GetPlanetHouse(pl) != House.Second) && (Basics.GetPlanetHouse(pl) != House.Third) && (Basics.GetPlanetHouse(pl) != House.Fourth))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are placed between 1st house to 4th house",
                Found = found,
                Identifier = "Yoop"
            };
        }

        /// <summary>
        /// Condition : All the planets are placed between 7th house to 10th house
        /// </summary>
        public Yoga Shakti()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                if ((Basics.GetPlanetHouse(pl) != House.Seventh) && (Basics.GetPlanetHouse(pl) != House.Eighth) && (Basics.GetPlanetHouse(pl) != House.Ninth) && (Basics.GetPlanetHouse(pl) != House.Tenth))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are placed between 7th house to 10th house",
                Found = found,
                Identifier = "Shakti"
            };
        }

        /// <summary>
        /// Condition : All the planets are placed between 10th house to 1st house
        /// </summary>
        public Yoga Dand()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                if ((Basics.GetPlanetHouse(pl) != House.First) && (Basics.GetPlanetHouse(pl) != House.Tenth) && (Basics.GetPlanetHouse(pl) != House.Eleventh) && (Basics.GetPlanetHouse(pl) != House.Twelfth))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are placed between 10th house to 1st house",
                Found = found,
                Identifier = "Dand"
            };
        }

        /// <summary>
        /// Condition : All the planets are placed between 4th house to 10th house
        /// </summary>
        public Yoga Koot()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if (!((Basics.GetPlanetHouse(pl) >= House.Fourth) && (Basics.GetPlanetHouse(pl) <= House.Tenth)))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are placed between 4th house to 10th house",
                Found = found,
                Identifier = "Koot"
            };
        }

        /// <summary>
        /// Condition : All the planets are placed between 10th house to 4th house
        /// </summary>
        public Yoga Chap()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if (!(((Basics.GetPlanetHouse(pl) >= House.Tenth) && (Basics.GetPlanetHouse(pl) <= House.Twelfth)) || ((Basics.GetPlanetHouse(pl) >= House.First) && (Basics.GetPlanetHouse(pl) <= House.Fourth))))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All the planets are placed between 10th house to 4th house",
                Found = found,
                Identifier = "Chap"
            };
        }

        /// <summary>
        /// Condition : All planets are between 5-11
        /// </summary>
        public Yoga Ardhchandra()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if (!((Basics.GetPlanetHouse(pl) >= House.Fifth) && (Basics.GetPlanetHouse(pl) <= House.Eleventh)))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All planets are between 5-11",
                Found = found,
                Identifier = "Ardhchandra"
            };
        }

        /// <summary>
        /// Condition : All planets are between 3-9
        /// </summary>
        public Yoga Ardhchandra2()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if (!((Basics.GetPlanetHouse(pl) >= House.Third) && (Basics.GetPlanetHouse(pl) <= House.Ninth)))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All planets are between 3-9",
                Found = found,
                Identifier = "Ardhchandra2"
            };
        }

        /// <summary>
        /// Condition : All planets are between 6-12
        /// </summary>
        public Yoga Ardhchandra3()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if (!((Basics.GetPlanetHouse(pl) >= House.Sixth) && (Basics.GetPlanetHouse(pl) <= House.Twelfth)))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All planets are between 6-12",
                Found = found,
                Identifier = "Ardhchandra3"
            };
        }

        /// <summary>
        /// Condition : All planets are between 2-8
        /// </summary>
        public Yoga Ardhchandra4()
        {
            bool found = true;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if (!((Basics.GetPlanetHouse(pl) >= House.Second) && (Basics.GetPlanetHouse(pl) <= House.Eighth)))
                {
                    found = false;
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "All planets are between 2-8",
                Found = found,
                Identifier = "Ardhchandra4"
            };
        }

        /// <summary>
        /// Condition : All the planets are placed only in 2 houses
        /// </summary>
        public Yoga Yug()
        {
            // The loop collects the distinct houses the planets occupy; the test needs exactly
            // two, so one shared house does not count.
            bool found = false;
            List<House> HoL = new List<House>();
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                House h = Basics.GetPlanetHouse(pl);
                if (!HoL.Contains(h))
                    HoL.Add(h);
            }
            if (HoL.Count == 2)
                found = true;

            return new Yoga()
            {
                Condition = "All the planets are placed only in 2 houses",
                Found = found,
                Identifier = "Yug"
            };
        }

        /// <summary>
        /// Condition : All seven planets are in one house
        /// </summary>
        public Yoga Gol()
        {
            // Exactly one distinct house means every planet from Sun to Moon shares a single
            // house.
            bool found = false;
            List<House> HoL = new List<House>();
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Moon; pl++)
            {
                House h = Basics.GetPlanetHouse(pl);
                if (!HoL.Contains(h))
                    HoL.Add(h);
            }
            if (HoL.Count == 1)
                found = true;

            return new Yoga()
            {
                Condition = "All seven planets are in one house",
                Found = found,
                Identifier = "Gol"
            };
        }

        /// <summary>
        /// Condition : Venus in 2nd, Jupiter in 10th and Rahu in 6th
        /// </summary>
        public Yoga Vikrami()
        {
            bool found = false;
            // The cached house fields are used, so all three placements are read from the chart
            // state held by this class.
            if (ygVenHouse == House.Second && ygJupHouse == House.Tenth && ygRahuHouse == House.Sixth)
                found = true;
            return new Yoga()
            {
                Condition = "Venus in 2nd, Jupiter in 10th and Rahu in 6th",
                Found = found,
                Identifier = "Vikrami"
            };
        }

        /// <summary>
        /// Condition : 7th lord is in 10th, 10th lord is exalted and in 9th
        /// </summary>
        public Yoga Shrinath()
        {
            bool found = false;
            PlanetEnu L7 = yglord7, L10 = yglord10;
            // The checks are nested, so the 10th-lord's exaltation and its 9th-house placement are
            // only tested when the 7th-lord is in the 10th.
            if (yglord7hs == House.Tenth)
            {
                if (Basics.IsPlanetExalted(L10))
                {
                    if (yglord10hs == House.Ninth)
                    {
                        found = true;
                    }
                }
            }
            return new Yoga()
            {
                Condition = "7th lord is in 10th, 10th lord is exalted and in 9th",
                Found = found,
                Identifier = "Shrinath"
            };
        }

        /// <summary>
        /// Condition : Mercury is in a kendra house
        /// </summary>
        public Yoga Budhkendri()
        {
            bool found = false;
            // This reads a cached flag, so it reflects the chart the class holds rather than a
            // fresh placement check.
            if (ygPlKendraMercury)
            {
                found = true;
            }
            return new Yoga()
            {
                Condition = "Mercury is in a kendra house",
                Found = found,
                Identifier = "Budhkendri"
            };
        }

        /// <summary>
        /// Condition : 6th-lord is debilitated and 10th-lord is exalted
        /// </summary>
        public Yoga Jay()
        {
            bool found = false;
            // Both lords come from the cached fields, and both conditions must hold.
            if (Basics.IsPlanetDebilitated(yglord6))
            {
                if (Basics.IsPlanetExalted(yglord10))
                {
                    found = true;
                }
            }
            return new Yoga()
            {
                Condition = "6th-lord is debilitated and 10th-lord is exalted",
                Found = found,
                Identifier = "Jay"
            };
        }

        /// <summary>
        /// Condition : 5th-lord is strong and asc-lord is in 2nd or 11th house
        /// </summary>
        public Yoga Pandit()
        {
            // Only a positive strength counts as strong, so a strength of zero fails.
            bool found = false;
            PlanetEnu L5 = yglord5;
            House AH = Basics.GetPlanetHouse(yglord1);
            if (Basics.GetPlanetStrength(L5) > 0)
            {
                if (AH == House.Second || AH == House.Eleventh)
                {
                    found = true;
                }
            }
            return new Yoga()
            {
                Condition = "5th-lord is strong and asc-lord is in 2nd or 11th house",
                Found = found,
                Identifier = "Pandit"
            };
        }

        /// <summary>
        /// Condition : 5th-lord is strong and in 10th or 11th house
        /// </summary>
        public Yoga Pandit2()
        {
            // The 5th-lord's house is read from the cached field, while strength is fetched on
            // each call.
            bool found = false;
            PlanetEnu L5 = yglord5;
            House lord5House = yglord5hs;
            if (Basics.GetPlanetStrength(L5) > 0)
            {
                if (lord5House == House.Tenth || lord5House == House.Eleventh)
                {
                    found = true;
                }
            }
            return new Yoga()
            {
                Condition = "5th-lord is strong and in 10th or 11th house",
                Found = found,
                Identifier = "Pandit2"
            };
        }

        /// <summary>
        /// Condition : Asc-lord is in a kendra or trikona, 2nd-lord is in 9th and 9th-lord is in 2nd
        /// </summary>
        public Yoga Khang()
        {
            bool found = false;
            PlanetEnu l1 = yglord1;
            House l2H = yglord2hs; House l9H = yglord9hs;
            if (Basics.IsPlanetInKendraOrTrikona(l1))
            {
                if (l2H == House.Ninth && l9H == House.Second)
                {
                    found = true;
                }
            }
            return new Yoga()
            {
                Condition = "5th-lord is strong and asc-lord is in 2nd or 11th house",
                Found = found,
                Identifier = "Khang"
            };
        }

        /// <summary>
        /// Condition : A debilitated planet is in 3rd, 6th, 8th, 12th
        /// </summary>
        public Yoga NeechaBhanga()
        {
            // Only the first debilitated planet found in the 3rd, 6th, 8th or 12th house matters,
            // so the scan stops there; debilitated planets in any other house are passed over.
            bool found = false;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if (Basics.IsPlanetDebilitated(pl))
                {
                    House h = Basics.GetPlanetHouse(pl);
                    switch (h)
                    {
                        case House.Third:
                        case House.Sixth:
                        case House.Eighth:
                        case House.Twelfth:
                            found = true;
                            break;
                        // Here continue goes on to the next planet in the for loop, so the break
                        // below is skipped and the search carries on.
                        default:
                            continue;
                    }
                    // This break is reached only after a matching house set found, and it leaves
                    // the planet loop.
                    break;
                }
            }
            return new Yoga()
            {
                Condition = "A debilitated planet is in 3rd, 6th, 8th, 12th",
                Found = found,
                Identifier = "NeechaBhanga"
            };
        }

        /// <summary>
        /// Condition : The lord of the debilitated planet's house is in a kendra, exalted or aspecting the debilitated planet's house
        /// </summary>
        public Yoga NeechaBhanga2()
        {
            // One qualifying debilitated planet is enough; if no planet is debilitated, the result
            // stays false.
            bool found = false;
            for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Ketu; pl++)
            {
                if (Basics.IsPlanetDebilitated(pl))
                {
                    House h = Basics.GetPlanetHouse(pl);
                    // The lord is taken from the house the debilitated planet occupies, not from
                    // the planet itself.
                    PlanetEnu lord = Basics.GetHouseLord(h);
                    // Any one of the three tests is enough, and the checks stop at the first one
                    // that holds.
                    if (Basics.IsPlanetInKendra(lord) || Basics.IsPlanetExalted(lord) || Basics.IsPlanetAspecting(lord, h))
                    {
                        found = true;
                        break;
                    }
                }
            }
            return new Yoga()
            {
                Condition = "The lord of the debilitated planet's house is in a kendra, exalted or aspecting the debilitated planet's house",
                Found = found,
                Identifier = "NeechaBhanga2"
            };
        }

        /// <summary>
        /// Condition : 7th house, 7th-lord and Jupiter are aspected by Sun, Saturn and Rahu respectively
        /// </summary>
        public Yoga Patityag()
        {
            bool found = false;
            // Each aspect has its own source and target: the Sun onto the 7th house, Saturn onto
            // the 7th-lord, and Rahu onto Jupiter. All three are required.
            if (Basics.IsPlanetAspecting(PlanetEnu.Sun, House.Seventh))
            {
                if (Basics.IsPlanetAspecting(PlanetEnu.Saturn, yglord7))
                {
                    if (Basics.IsPlanetAspecting(PlanetEnu.Rahu, PlanetEnu.Jupiter))
                    {
                        found = true;
                    }
                }
            }
            return new Yoga()
            {
                Condition = "7th house, 7th-lord and Jupiter are aspected by Sun, Saturn and Rahu respectively",
                Found = found,
                Identifier = "Patityag"
            };
        }
    }
}
