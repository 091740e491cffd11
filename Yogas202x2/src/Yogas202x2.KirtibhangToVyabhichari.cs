/*
 * Evaluates a set of astrological yoga rules against a chart that has already been loaded into
 * this partial class. Each public method returns a new Yoga carrying a fixed Identifier, a
 * Condition text and a Found flag. The methods read cached per-chart fields (yglord*, yglord*hs,
 * yg*House, ygPlKendra*, ygSign*) and query the Basics helper for occupancy, aspects, strength,
 * dignity and sign data. The malika checks share one private helper that lists a house's occupants
 * in the Sun..Moon enum range, and they count houses holding exactly one of them. Every method
 * starts with Found false and sets it true on the first branch that matches.
 */
using System.Collections.Generic;
using HoroCalc202x2;

namespace Yogas202x2;

public partial class Yogas202x2 {

    /// <summary>
    /// Both the 2nd and the 3rd house must hold malefics before the house of yglord3 is looked up.
    /// Found is true only when all three tests hold.
    /// </summary>
    public Yoga Kirtibhang() {
        bool isFound = false;
        if (Basics.IsHouseHavingMalefics(HoroCalc.House.Second) && Basics.IsHouseHavingMalefics(HoroCalc.House.Third)) {
            if (Basics.GetPlanetHouse(yglord3) == HoroCalc.House.Eighth) {
                isFound = true;
            }
        }
        return new Yoga {
            Condition = "Malefic in 2nd house and 3rd house, 3rd lord in 8th", Found = isFound, Identifier = "Kirtibhang",
        };
    }

    /// <summary>
    /// Sun or Saturn in the 10th passes the first test. The 10th house must then also be influenced
    /// by a malefic, which the Condition text describes as occupation or aspect.
    /// </summary>
    public Yoga Apakirti() {
        bool isFound = false;
        if (ygSunHouse == HoroCalc.House.Tenth || ygSatHouse == HoroCalc.House.Tenth) {
            if (Basics.IsHouseInfluencedByMalefic(HoroCalc.House.Tenth)) {
                isFound = true;
            }
        }
        return new Yoga {
            Condition = "Sun or Saturn in the 10th house and 10th house having malefic planet or aspected by malefic planet", Found = isFound, Identifier = "Apakirti",
        };
    }

    /// <summary>
    /// Counts, among houses 1 through 7, those that hold exactly one planet from the helper's
    /// Sun..Moon range, and sets Found only when all seven are counted. For example, two planets in
    /// the 3rd and none in the 4th leave the count at 5, so Found stays false.
    /// </summary>
    public Yoga Lagnamalika() {
        bool isFound = false; int count = 0;
        // The int loop index is cast to House, so this relies on First..Twelfth having the values
        // 1..12.
        for (int i = 1; i <= 7; i++) {
            // Count == 1 rather than >= 1, so a house holding two qualifying planets adds nothing
            // to the count.
            if (GetPlanetsInAHouseNoRahuKetu((HoroCalc.House)i).Count == 1) {
                count++;
            }
        }
        if (count == 7) { isFound = true; }
        return new Yoga {
            Condition = "All the planets except Rahu & Ketu are placed serially, each in a consecutive house from the ascendant", Found = isFound, Identifier = "Lagnamalika",
        };
    }

    /// <summary>
    /// Steps PlanetEnu from Sun up to Moon inclusive and keeps each value that Basics places in hs.
    /// The result therefore depends on the enum's declaration order: only values declared between
    /// Sun and Moon are ever tested. It returns an empty list when the house has none of them.
    /// </summary>
    private List<HoroCalc.PlanetEnu> GetPlanetsInAHouseNoRahuKetu(HoroCalc.House hs) {
        List<HoroCalc.PlanetEnu> res = new List<HoroCalc.PlanetEnu>();
        // Incrementing an enum steps its underlying integer, so each value declared from Sun
        // through Moon is visited exactly once.
        for (HoroCalc.PlanetEnu pl = HoroCalc.PlanetEnu.Sun; pl <= HoroCalc.PlanetEnu.Moon; pl++) {
            if (Basics.IsPlanetInHouse(pl, hs)) {
                res.Add(pl);
            }
        }
        return res;
    }

    /// <summary>
    /// Same counting as Lagnamalika, shifted to houses 2 through 8. All seven must hold a single
    /// qualifying planet.
    /// </summary>
    public Yoga Dhanmalika() {
        bool isFound = false; int count = 0;
        for (int i = 2; i <= 8; i++) {
            if (GetPlanetsInAHouseNoRahuKetu((HoroCalc.House)i).Count == 1) {
                count++;
            }
        }
        if (count == 7) { isFound = true; }
        return new Yoga {
            Condition = "All the planets except Rahu & Ketu are placed serially starting from 2nd, each in a consecutive house from the ascendant", Found = isFound, Identifier = "Dhanmalika",
        };
    }

    /// <summary>
    /// Same counting shifted to houses 3 through 9. Found needs all seven to hold exactly one
    /// planet.
    /// </summary>
    public Yoga Vikrammalika() {
        bool isFound = false; int count = 0;
        for (int i = 3; i <= 9; i++) {
            if (GetPlanetsInAHouseNoRahuKetu((HoroCalc.House)i).Count == 1) {
                count++;
            }
        }
        if (count == 7) { isFound = true; }
        return new Yoga {
            Condition = "All the planets except Rahu & Ketu are placed serially starting from 3rd, each in a consecutive house from the ascendant", Found = isFound, Identifier = "Vikrammalika",
        };
    }

    /// <summary>
    /// The house-level malefic test must pass first. Then every 5th-house planet is scanned, and
    /// Found is set if any single planet is at once malefic, with an enemy and debilitated. The
    /// loop does not break, but later planets cannot reset Found to false.
    /// </summary>
    public Yoga Moorakh() {
        bool isFound = false;
        if (Basics.IsHouseHavingMalefics(HoroCalc.House.Fifth)) {
            List<HoroCalc.PlanetEnu> fifthHousePlanets = Basics.GetPlanetsInAHouse(HoroCalc.House.Fifth);
            foreach (var pl in fifthHousePlanets) {
                if (Basics.IsPlanetMalefic(pl) && Basics.IsPlanetWithEnemy(pl) && Basics.IsPlanetDebilitated(pl)) {
                    isFound = true;
                }
            }
        }
        return new Yoga {
            Condition = "The fifth house has malefic planet with an enemy planet and is debilitated", Found = isFound, Identifier = "Moorakh",
        };
    }

    /// <summary>
    /// More than two planets must occupy the 10th, and Jupiter, Venus and Moon must all be among
    /// them. A list holding all three already has a count of at least three.
    /// </summary>
    public Yoga Rajmanya() {
        bool isFound = false;
        List<HoroCalc.PlanetEnu> tenthHousePlanets = Basics.GetPlanetsInAHouse(HoroCalc.House.Tenth);
        if (tenthHousePlanets.Count > 2) {
            if (tenthHousePlanets.Contains(HoroCalc.PlanetEnu.Jupiter) && tenthHousePlanets.Contains(HoroCalc.PlanetEnu.Venus) && tenthHousePlanets.Contains(HoroCalc.PlanetEnu.Moon)) {
                isFound = true;
            }
        }
        return new Yoga {
            Condition = "The fifth house has malefic planet with an enemy planet and is debilitated", Found = isFound, Identifier = "Rajmanya",
        };
    }

    /// <summary>
    /// The lagna lord yglord1 must have a strength above zero before any lord placement is
    /// examined. A strength of exactly zero fails.
    /// </summary>
    public Yoga AnantKirti() {
        bool isFound = false;
        if (Basics.GetPlanetStrength(yglord1) > 0) {
            HoroCalc.PlanetEnu lord11 = yglord11; HoroCalc.PlanetEnu lord9 = yglord9; HoroCalc.PlanetEnu lord2 = yglord2;
            // Any one of the three lords in a kendra is enough. Jupiter must then rule the 2nd,
            // 5th or 11th and sit in a kendra too.
            if (Basics.IsPlanetInKendra(lord11) || Basics.IsPlanetInKendra(lord9) || Basics.IsPlanetInKendra(lord2)) {
                if ((lord2 == HoroCalc.PlanetEnu.Jupiter || yglord5 == HoroCalc.PlanetEnu.Jupiter || lord11 == HoroCalc.PlanetEnu.Jupiter) && ygPlKendraJupiter) {
                    isFound = true;
                }
            }
        }
        return new Yoga {
            Condition = "The 11th lord, 9th lord or the 2nd lord are in kendras, Jupiter is the 2nd lord, 5th lord or 11th lord and in kendra and ascendant lord is strong", Found = isFound, Identifier = "AnantKirti",
        };
    }

    /// <summary>
    /// Uses the cached kendra flags for Jupiter and Moon. The Sun must pass two independent checks:
    /// its sign must be Pisces and its house must be a trikona.
    /// </summary>
    public Yoga PrithviPalak() {
        bool isFound = false;
        if (ygPlKendraJupiter && ygPlKendraMoon && Basics.GetPlanetSign(HoroCalc.PlanetEnu.Sun) == HoroCalc.Sign.Pisces && Basics.IsPlanetInTrikona(HoroCalc.PlanetEnu.Sun)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Moon and Jupiter are in kendras, Sun is in pisces and in trikona", Found = isFound, Identifier = "PrithviPalak",
        };
    }

    /// <summary>
    /// Mercury's cached house must be the 1st. The 4th lord must be benefic itself and must also
    /// receive a benefic aspect, so all three tests must hold.
    /// </summary>
    public Yoga Bandhupujya() {
        bool isFound = false;
        HoroCalc.PlanetEnu lord4 = yglord4;
        if (ygMercHouse == HoroCalc.House.First && Basics.IsPlanetBenefic(lord4) && Basics.IsPlanetAspectedByBenefic(lord4)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Mercury is in ascendant, 4th lord is a benefic and is aspected by a benefic", Found = isFound, Identifier = "Bandhupujya",
        };
    }

    /// <summary>
    /// The chain wraps past the 12th. Houses 8 to 12 give five checks and houses 1 and 2 give two
    /// more, so count == 7 means every one of those seven houses holds exactly one planet.
    /// </summary>
    public Yoga Randhramalika() {
        bool isFound = false; int count = 0;
        for (int i = 8; i <= 12; i++) {
            if (GetPlanetsInAHouseNoRahuKetu((HoroCalc.House)i).Count == 1) {
                count++;
            }
        }
        for (int i = 1; i <= 2; i++) {
            if (GetPlanetsInAHouseNoRahuKetu((HoroCalc.House)i).Count == 1) {
                count++;
            }
        }
        if (count == 7) { isFound = true; }
        return new Yoga {
            Condition = "All planets are in a chain from the 8th house", Found = isFound, Identifier = "Randhramalika",
        };
    }

    /// <summary>
    /// Houses 10 to 12 give three checks and houses 1 to 5 give five, so eight houses are examined.
    /// Found is true when exactly seven of them hold a single qualifying planet.
    /// </summary>
    public Yoga Karmmalika() {
        bool isFound = false; int count = 0;
        for (int i = 10; i <= 12; i++) {
            if (GetPlanetsInAHouseNoRahuKetu((HoroCalc.House)i).Count == 1) {
                count++;
            }
        }
        for (int i = 1; i <= 5; i++) {
            if (GetPlanetsInAHouseNoRahuKetu((HoroCalc.House)i).Count == 1) {
                count++;
            }
        }
        if (count == 7) { isFound = true; }
        return new Yoga {
            Condition = "All planets are in a chain from the 10th house", Found = isFound, Identifier = "Karmmalika",
        };
    }

    /// <summary>
    /// The 12th house plus houses 1 through 6 make seven checks. Found needs all seven to hold one
    /// planet each.
    /// </summary>
    public Yoga Vyaymalika() {
        bool isFound = false; int count = 0;
        // This loop runs once, for the 12th house only.
        for (int i = 12; i <= 12; i++) {
            if (GetPlanetsInAHouseNoRahuKetu((HoroCalc.House)i).Count == 1) {
                count++;
            }
        }
        for (int i = 1; i <= 6; i++) {
            if (GetPlanetsInAHouseNoRahuKetu((HoroCalc.House)i).Count == 1) {
                count++;
            }
        }
        if (count == 7) { isFound = true; }
        return new Yoga {
            Condition = "All planets are in a chain from the 12th house", Found = isFound, Identifier = "Vyaymalika",
        };
    }

    /// <summary>
    /// Reads the ascendant's sign through PlanetEnu.Ascendant and classifies its motion with
    /// GetSignMotion before any lord is examined.
    /// </summary>
    public Yoga Devendra() {
        bool isFound = false;
        HoroCalc.SignMotion ascMotion = Basics.GetSignMotion(Basics.GetPlanetSign(HoroCalc.PlanetEnu.Ascendant));
        // Only Fixed and Dual ascendant signs qualify, so any other SignMotion value skips the
        // rest of the check.
        if (ascMotion == HoroCalc.SignMotion.Fixed || ascMotion == HoroCalc.SignMotion.Dual) {
            HoroCalc.PlanetEnu lord1 = yglord1; HoroCalc.PlanetEnu lord11 = yglord11;
            // The helper is called in both directions, so each lord must satisfy it relative to
            // the other: yglord1 against yglord11 and yglord11 against yglord1.
            if (Basics.IsPlanetInOwnHouseOfAnotherPlanet(lord1, lord11) && Basics.IsPlanetInOwnHouseOfAnotherPlanet(lord11, lord1)) {
                // Either placement is enough: yglord2 in the 10th, or yglord10 in the 2nd.
                if (Basics.GetPlanetHouse(yglord2) == HoroCalc.House.Tenth || Basics.GetPlanetHouse(yglord10) == HoroCalc.House.Second) {
                    isFound = true;
                }
            }
        }
        return new Yoga {
            Condition = "Ascendant has a static or dual sign, 11th lord and 1st lord are in house exchange, tenth lord is in second or second lord is in tenth", Found = isFound, Identifier = "Devendra",
        };
    }

    /// <summary>
    /// The first branch passes if the 5th-house sign is among Venus's own signs or if Venus aspects
    /// the 5th. Only when it fails does the 5th lord need to be both in the 3rd and exalted.
    /// </summary>
    public Yoga BahuSantati() {
        bool isFound = false;
        HoroCalc.PlanetEnu lord5 = yglord5;
        if (Basics.GetPlanetOwnSigns(HoroCalc.PlanetEnu.Venus).Contains(Basics.GetHouseSign(HoroCalc.House.Fifth)) || Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Venus, HoroCalc.House.Fifth)) {
            isFound = true;
        } else if (Basics.IsPlanetInHouse(lord5, HoroCalc.House.Third) && Basics.IsPlanetExalted(lord5)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "5th house has sign of venus, or venus aspects 5th house || 5th-lord is in 3rd house in exalted sign / friendly sign", Found = isFound, Identifier = "BahuSantati",
        };
    }

    /// <summary>
    /// A 5th lord sitting in the 5th (yglord5hs) is enough on its own. Otherwise the ascendant must
    /// be Leo or Scorpio and the Sun's strength must be above zero.
    /// </summary>
    public Yoga Suputra() {
        bool isFound = false;
        HoroCalc.Sign ascSign = ygSignAscendant;
        if (yglord5hs == HoroCalc.House.Fifth) {
            isFound = true;
        } else if ((ascSign == HoroCalc.Sign.Leo || ascSign == HoroCalc.Sign.Scorpio) && Basics.GetPlanetStrength(HoroCalc.PlanetEnu.Sun) > 0) {
            isFound = true;
        }
        return new Yoga {
            Condition = "5th lord is in 5th house || ascendant is leo or scorpio, sun is strong", Found = isFound, Identifier = "Suputra",
        };
    }

    /// <summary>
    /// Both tests must hold: the 5th lord's cached house is the 6th, and Basics reports malefics in
    /// the 6th.
    /// </summary>
    public Yoga Kuputra() {
        bool isFound = false;
        if (yglord5hs == HoroCalc.House.Sixth && Basics.IsHouseHavingMalefics(HoroCalc.House.Sixth)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "5th-lord in 6th house with malefics", Found = isFound, Identifier = "Kuputra",
        };
    }

    /// <summary>
    /// A 5th lord in the 8th is enough on its own, while a 5th lord in the 4th also needs strength
    /// above zero. For example, lord5 in the 4th with strength 0 gives Found false.
    /// </summary>
    public Yoga AlpSantati() {
        bool isFound = false;
        HoroCalc.PlanetEnu lord5 = yglord5;
        if (yglord5hs == HoroCalc.House.Eighth || (yglord5hs == HoroCalc.House.Fourth && Basics.GetPlanetStrength(lord5) > 0)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "5th lord in 8th house || 5th-lord in 4th, in strong position", Found = isFound, Identifier = "AlpSantati",
        };
    }

    /// <summary>
    /// The 5th lord must first sit in the 6th, 8th or 12th. Then either combustion of that lord or
    /// malefic influence on hs5, the house it occupies rather than the 5th, completes the match.
    /// </summary>
    public Yoga Aputra() {
        bool isFound = false;
        HoroCalc.PlanetEnu lord5 = yglord5; HoroCalc.House hs5 = yglord5hs;
        if (hs5 == HoroCalc.House.Sixth || hs5 == HoroCalc.House.Eighth || hs5 == HoroCalc.House.Twelfth) {
            if (Basics.IsPlanetCombust(lord5) || Basics.IsHouseInfluencedByMalefic(hs5)) {
                isFound = true;
            }
        }
        return new Yoga {
            Condition = "5th lord is combust, with malefic, and in 6th, 8th, 12th house", Found = isFound, Identifier = "Aputra",
        };
    }

    /// <summary>
    /// Depends only on the sign Basics returns for the 5th house. No planet placement is consulted.
    /// </summary>
    public Yoga Vidyabadha() {
        bool isFound = false;
        HoroCalc.Sign signHouse = Basics.GetHouseSign(HoroCalc.House.Fifth);
        if (signHouse == HoroCalc.Sign.Taurus || signHouse == HoroCalc.Sign.Virgo || signHouse == HoroCalc.Sign.Capricorn || signHouse == HoroCalc.Sign.Sagittarius) {
            isFound = true;
        }
        return new Yoga {
            Condition = "5th house has Taurus, Virgo, Capricorn or Sagittarius", Found = isFound, Identifier = "Vidyabadha",
        };
    }

    /// <summary>
    /// Any one of four alternatives sets Found. The malefic-association test still applies when the
    /// 5th lord is outside the 6th, 8th and 12th.
    /// </summary>
    public Yoga Vidyabhang() {
        bool isFound = false;
        HoroCalc.House hs5 = yglord5hs;
        if (hs5 == HoroCalc.House.Sixth || hs5 == HoroCalc.House.Eighth || hs5 == HoroCalc.House.Twelfth || Basics.IsPlanetWithMalefic(yglord5)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "5th lord is in 6, 8, 12 house or is with malefics", Found = isFound, Identifier = "Vidyabhang",
        };
    }

    /// <summary>
    /// "Mercury with Moon" is tested as equality of their cached houses. Saturn must also be in the
    /// 5th.
    /// </summary>
    public Yoga Kirtiputra() {
        bool isFound = false;
        if (ygSatHouse == HoroCalc.House.Fifth && ygMercHouse == ygMoonHouse) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Saturn is in 5th, Mercury is with Moon", Found = isFound, Identifier = "Kirtiputra",
        };
    }

    /// <summary>
    /// Aries or Taurus on the 5th is enough on its own. Cancer also needs Rahu or Ketu in the 5th,
    /// and any other sign leaves Found false.
    /// </summary>
    public Yoga SheeghraSantan() {
        bool isFound = false;
        HoroCalc.Sign signHouse = Basics.GetHouseSign(HoroCalc.House.Fifth);
        if (signHouse == HoroCalc.Sign.Aries || signHouse == HoroCalc.Sign.Taurus) {
            isFound = true;
        } else if (signHouse == HoroCalc.Sign.Cancer) {
            if (Basics.IsPlanetInHouse(HoroCalc.PlanetEnu.Ketu, HoroCalc.House.Fifth) || Basics.IsPlanetInHouse(HoroCalc.PlanetEnu.Rahu, HoroCalc.House.Fifth)) {
                isFound = true;
            }
        }
        return new Yoga {
            Condition = "Aries, Taurus or Cancer in 5th, Rahu or Ketu in 5th", Found = isFound, Identifier = "SheeghraSantan",
        };
    }

    /// <summary>
    /// All three lord placements must hold at once: yglord1 in the 6th, yglord9hs the 8th and
    /// yglord5hs the 12th.
    /// </summary>
    public Yoga Vilambsantan() {
        bool isFound = false;
        HoroCalc.PlanetEnu lord1 = yglord1;
        if (Basics.GetPlanetHouse(lord1) == HoroCalc.House.Sixth && yglord9hs == HoroCalc.House.Eighth && yglord5hs == HoroCalc.House.Twelfth) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Asc-lord in 6th, 9th-lord in 8th and 5th-lord in 12th", Found = isFound, Identifier = "Vilambsantan",
        };
    }

    /// <summary>
    /// The Jupiter branch is tested first, using the cached kendra flag or the trikona check. The
    /// 5th-lord branch is evaluated only when Jupiter is in neither.
    /// </summary>
    public Yoga Buddhiman() {
        bool isFound = false;
        HoroCalc.PlanetEnu lord5 = yglord5;
        if (ygPlKendraJupiter || Basics.IsPlanetInTrikona(HoroCalc.PlanetEnu.Jupiter)) {
            isFound = true;
        } else if (Basics.IsPlanetBenefic(lord5) && Basics.IsPlanetAspectedByBenefic(lord5)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Jupiter is in kendra or trikona || 5th lord is a benefic and is aspected by benefics", Found = isFound, Identifier = "Buddhiman",
        };
    }

    /// <summary>
    /// Four tests must all hold: Mercury in the 5th, and a 5th lord that has strength above zero,
    /// sits in a kendra and is aspected by a benefic.
    /// </summary>
    public Yoga Buddhichaturya() {
        bool isFound = false;
        HoroCalc.PlanetEnu lord5 = yglord5;
        if (Basics.IsPlanetInHouse(HoroCalc.PlanetEnu.Mercury, HoroCalc.House.Fifth) && Basics.GetPlanetStrength(lord5) > 0 && Basics.IsPlanetInKendra(lord5) && Basics.IsPlanetAspectedByBenefic(lord5)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "If 5th house has Mercury and 5th-lord is strong and in kendra, aspected by benefics", Found = isFound, Identifier = "Buddhichaturya",
        };
    }

    /// <summary>
    /// Four alternatives are tried in order. The last one counts eight houses from the Moon's
    /// cached house through Basics.GetHouseFrom, so its target house moves with the Moon.
    /// </summary>
    public Yoga VanshVicched() {
        bool isFound = false;
        if (Basics.IsHouseHavingMalefics(HoroCalc.House.First) && Basics.IsHouseHavingMalefics(HoroCalc.House.Fifth) && Basics.IsHouseHavingMalefics(HoroCalc.House.Eighth) && Basics.IsHouseHavingMalefics(HoroCalc.House.Twelfth)) {
            isFound = true;
        } else if (ygMarsHouse == HoroCalc.House.First && ygSatHouse == HoroCalc.House.Eighth && ygSunHouse == HoroCalc.House.Fifth) {
            isFound = true;
        } else if (ygVenHouse == HoroCalc.House.Seventh && ygMoonHouse == HoroCalc.House.Tenth && Basics.IsHouseHavingMalefics(HoroCalc.House.Fourth)) {
            isFound = true;
        } else if (Basics.IsHouseHavingMalefics(HoroCalc.House.Fourth) && Basics.IsHouseHavingMalefics(Basics.GetHouseFrom(ygMoonHouse, 8))) {
            isFound = true;
        }
        return new Yoga {
            Condition = "1st, 5th, 8th, 12th houses have malefic planets || Mars in asc, Saturn in 8th, Sun in 5th || Venus in 7th, Moon in 10th, Malefic in 4th || Malefic in 8th house from Moon, Malefic in 4th", Found = isFound, Identifier = "VanshVicched",
        };
    }

    /// <summary>
    /// Counts the kendra houses returned by Basics.GetKendras that hold malefics. Three or more set
    /// Found, so malefics in every kendra also match.
    /// </summary>
    public Yoga ElakhyaSarp() {
        bool isFound = false;
        List<HoroCalc.House> kendras = Basics.GetKendras();
        int count = 0;
        foreach (var k in kendras) {
            if (Basics.IsHouseHavingMalefics(k)) {
                count++;
            }
        }
        if (count >= 3) {
            isFound = true;
        }
        return new Yoga {
            Condition = "There are malefics in three kendra houses", Found = isFound, Identifier = "ElakhyaSarp",
        };
    }

    /// <summary>
    /// Mars and Mercury both in the 5th is enough on its own. Otherwise the 5th and 3rd lords must
    /// share a cached house and the lagna lord must aspect the 5th.
    /// </summary>
    public Yoga Yamal() {
        bool isFound = false;
        var lord1 = yglord1;
        if (ygMarsHouse == HoroCalc.House.Fifth && ygMercHouse == HoroCalc.House.Fifth) {
            isFound = true;
        } else if (yglord5hs == yglord3hs && Basics.IsPlanetAspecting(lord1, HoroCalc.House.Fifth)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Mars and Mercury in 5th house || 5th-lord and 3rd-lord in conjunction and asc-lord aspecting 5th", Found = isFound, Identifier = "Yamal",
        };
    }

    /// <summary>
    /// Evaluated only when the birth details give Gender.Female. For any other gender Found stays
    /// false whatever the placements are.
    /// </summary>
    public Yoga Angarbha() {
        bool isFound = false;
        if (Basics.CalcBase.BirthDetails.Gender == HoroCalc.Gender.Female) {
            if (ygSunHouse == HoroCalc.House.First && ygSatHouse == HoroCalc.House.Seventh) {
                isFound = true;
            } else if (ygSatHouse == HoroCalc.House.Seventh && ygSunHouse == HoroCalc.House.Seventh && Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Jupiter, HoroCalc.House.Tenth)) {
                isFound = true;
            } else if (ygSatHouse == HoroCalc.House.Sixth && ygMarsHouse == HoroCalc.House.Sixth) {
                isFound = true;
            } else if (ygSatHouse == HoroCalc.House.Fourth && ygMarsHouse == HoroCalc.House.Fourth) {
                isFound = true;
            } else {
                // Matching ygSatHouse against both yglord6hs and the 6th means the 6th lord also
                // sits in the 6th alongside Saturn, while the Moon is in the 7th.
                if (ygSatHouse == yglord6hs && ygSatHouse == HoroCalc.House.Sixth && ygMoonHouse == HoroCalc.House.Seventh) {
                    isFound = true;
                }
            }
        }
        return new Yoga {
            Condition = "In a woman's kundali -- if Sun in asc and Sat in 7th || sat-sun in 7th and Jupiter aspects 10th || Sat and mars are in 6th house or 4th || Sat is with 6th-lord in 6th house and Moon is in 7th", Found = isFound, Identifier = "Angarbha",
        };
    }

    /// <summary>
    /// The code tests the cached kendra flags for the Sun and Moon, and Mercury must be both
    /// debilitated and in the 2nd house.
    /// </summary>
    public Yoga ChanchalBuddhi() {
        bool isFound = false;
        if (ygPlKendraSun && ygPlKendraMoon && Basics.IsPlanetDebilitated(HoroCalc.PlanetEnu.Mercury) && Basics.IsPlanetInHouse(HoroCalc.PlanetEnu.Mercury, HoroCalc.House.Second)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Sun and Moon are in Trikona and Mercury is debilitated in 2nd house", Found = isFound, Identifier = "ChanchalBuddhi",
        };
    }

    /// <summary>
    /// Uses the planet-to-planet overload of IsPlanetAspecting, with Venus aspecting the Moon. The
    /// 5th lord is checked with IsPlanetWithMalefic called with a second argument of true.
    /// </summary>
    public Yoga VismitBuddhi() {
        bool isFound = false;
        HoroCalc.PlanetEnu lord5 = yglord5;
        if (Basics.IsPlanetInTrikha(HoroCalc.PlanetEnu.Moon) && Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Venus, HoroCalc.PlanetEnu.Moon) && Basics.IsPlanetWithMalefic(lord5, true)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Moon is in trikha, aspected by Venus and 5th-lord is with a malefic", Found = isFound, Identifier = "VismitBuddhi",
        };
    }

    /// <summary>
    /// Saturn and Mars must both aspect the Moon in either branch. The first branch adds the Moon
    /// in the 1st house, while the second adds a Sun aspect on the Moon instead.
    /// </summary>
    public Yoga Mandbuddhi() {
        bool isFound = false;
        if (ygMoonHouse == HoroCalc.House.First && Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Saturn, HoroCalc.PlanetEnu.Moon) && Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Mars, HoroCalc.PlanetEnu.Moon)) {
            isFound = true;
        } else if (Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Saturn, HoroCalc.PlanetEnu.Moon) && Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Mars, HoroCalc.PlanetEnu.Moon) && Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Sun, HoroCalc.PlanetEnu.Moon)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Moon is in trikha, aspected by Venus and 5th-lord is with a malefic", Found = isFound, Identifier = "Mandbuddhi",
        };
    }

    /// <summary>
    /// Jupiter in the 5th is enough on its own. Otherwise the Moon must be both debilitated and in
    /// a trikha house.
    /// </summary>
    public Yoga SmaranShaktiNash() {
        bool isFound = false;
        if (ygJupHouse == HoroCalc.House.Fifth) {
            isFound = true;
        } else if (Basics.IsPlanetDebilitated(HoroCalc.PlanetEnu.Moon) && Basics.IsPlanetInTrikha(HoroCalc.PlanetEnu.Moon)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Moon is in trikha, aspected by Venus and 5th-lord is with a malefic", Found = isFound, Identifier = "SmaranShaktiNash",
        };
    }

    /// <summary>
    /// Jupiter must rule the 2nd, and both the Sun and Venus must aspect the 2nd. The nested test
    /// then requires each of them to have strength above zero.
    /// </summary>
    public Yoga VyakaranGyata() {
        bool isFound = false;
        if (yglord2 == HoroCalc.PlanetEnu.Jupiter && Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Sun, HoroCalc.House.Second) && Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Venus, HoroCalc.House.Second)) {
            if (Basics.GetPlanetStrength(HoroCalc.PlanetEnu.Sun) > 0 && Basics.GetPlanetStrength(HoroCalc.PlanetEnu.Venus) > 0) {
                isFound = true;
            }
        }
        return new Yoga {
            Condition = "Jupiter is 2nd lord and is aspected by a strong sun and venus", Found = isFound, Identifier = "VyakaranGyata",
        };
    }

    /// <summary>
    /// Four alternatives are tried in order, and the first match sets Found.
    /// </summary>
    public Yoga VivahVilamb() {
        bool isFound = false;
        HoroCalc.PlanetEnu lord7 = yglord7;
        if (Basics.GetPlanetDirection(lord7) == HoroCalc.DirRetro.Retrograde && Basics.IsPlanetInHouse(HoroCalc.PlanetEnu.Mars, HoroCalc.House.Eighth)) {
            isFound = true;
        } else if (Basics.GetSignMotion(ygSignAscendant) == HoroCalc.SignMotion.Fixed && Basics.GetPlanetSignMotion(lord7) == HoroCalc.SignMotion.Fixed && Basics.GetPlanetSignMotion(HoroCalc.PlanetEnu.Venus) == HoroCalc.SignMotion.Fixed && (ygSignMoon == HoroCalc.Sign.Cancer || ygSignMoon == HoroCalc.Sign.Libra || ygSignMoon == HoroCalc.Sign.Capricorn)) {
            isFound = true;
        } else if (Basics.IsPlanetInHouseCountingFromHouse(HoroCalc.House.Seventh, lord7, 6)
            || Basics.IsPlanetInHouseCountingFromHouse(HoroCalc.House.Seventh, lord7, 8)
            || yglord7hs == Basics.GetHouseFrom(HoroCalc.House.Seventh, 12)) {
            isFound = true;
        } else if (yglord7hs == ygSatHouse || ygSatHouse == ygVenHouse || Basics.IsPlanetAspecting(HoroCalc.PlanetEnu.Venus, HoroCalc.PlanetEnu.Saturn)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "7th-lord is retrograde and Mars is in 8th || asc, 7th house, 7th lord and venus are in fixed sign, and Moon is in cancer, libra or capricorn sign  || 7th-lord is in 6th, 8th and 12th from the 7th house", Found = isFound, Identifier = "VivahVilamb",
        };
    }

    /// <summary>
    /// Five alternatives are tried in order, and the first match sets Found.
    /// </summary>
    public Yoga Vyabhichari() {
        bool isFound = false;
        // Venus and Mercury must share a cached house, and that house must be the 10th or the 7th.
        if (ygVenHouse == ygMercHouse && (ygVenHouse == HoroCalc.House.Tenth || ygVenHouse == HoroCalc.House.Seventh)) {
            isFound = true;
        } else if (ygVenHouse == ygMarsHouse && (ygVenHouse == HoroCalc.House.Tenth || ygVenHouse == HoroCalc.House.Seventh)) {
            isFound = true;
        } else if (ygMercHouse == HoroCalc.House.Tenth
            && (Basics.GetHouseSign(HoroCalc.House.Tenth) == HoroCalc.Sign.Taurus || Basics.GetHouseSign(HoroCalc.House.Tenth) == HoroCalc.Sign.Libra)
            && ygMercHouse == ygVenHouse && ygMercHouse == ygSatHouse) {
            isFound = true;
        } else if (Basics.IsPlanetInHouseCountingFromPlanet(HoroCalc.PlanetEnu.Venus, HoroCalc.PlanetEnu.Moon, 10)
            && Basics.IsPlanetInHouseCountingFromPlanet(HoroCalc.PlanetEnu.Saturn, HoroCalc.PlanetEnu.Venus, 10)) {
            isFound = true;
        } else if (Basics.IsPlanetInTrikha(yglord6)) {
            isFound = true;
        }
        return new Yoga {
            Condition = "Venus and Mercury are placed together in 10th or 7th house || Mars and Venus are placed together in 7th or 10th house || In 10th house Merc, Ven and Sat are placed in Taurus or Libra" +
            "|| Venus is in 10th house from Moon and Saturn is in 10th house from Venus || Lord of 6th house is in Trikha houses", Found = isFound, Identifier = "Vyabhichari",
        };
    }
}
