/*
 * Answers yes/no questions about a computed chart for Vedic-style rules. These cover sign dignity,
 * aspects, kendra, trikona and dusthana placement, friendship and enmity, combustion, malefic or
 * benefic influence, and whether the birth was by day. The data comes from chart getters on the
 * same object, such as GetPlanetHouse, GetPlanetSign, GetPlanetDirection,
 * GetPlanetRelationshipPermanent and GetSignLord, plus raw longitudes from CalcBase.GetPlanetPos.
 * Simple predicates are combined into others: the aspect checks feed the friend, enemy, malefic
 * and benefic tests, and the debilitation and exaltation tables feed the house occupancy tests.
 * Every method only reads chart state and keeps no state of its own.
 */
using HoroCalc202x2.Calculator;
using HoroCalc202x2;
using System;
using System.Linq;

namespace HoroCalc202x2
{
    public partial class HoroCalc
    {
        public partial class BasicAstroFactors
        {
            /// <summary>
            /// Own-sign table: true only for the listed planet and sign pairs. For example, Mars is
            /// true in Aries or Scorpio, while Rahu is true only in Virgo and Ketu only in Pisces.
            /// Any planet missing from the chain, and any sign not listed for it, falls through to
            /// false.
            /// </summary>
            public bool IsPlanetInOwnHouse(PlanetEnu Pl, Sign sign)
            {
                if (Pl == PlanetEnu.Sun)
                {
                    if (sign == Sign.Leo) return true;
                }
                else if (Pl == PlanetEnu.Moon)
                {
                    if (sign == Sign.Cancer) return true;
                }
                else if (Pl == PlanetEnu.Mars)
                {
                    if (sign == Sign.Aries || sign == Sign.Scorpio) return true;
                }
                else if (Pl == PlanetEnu.Mercury)
                {
                    if (sign == Sign.Gemini) return true;
                }
                else if (Pl == PlanetEnu.Jupiter)
                {
                    if (sign == Sign.Sagittarius || sign == Sign.Pisces) return true;
                }
                else if (Pl == PlanetEnu.Venus)
                {
                    if (sign == Sign.Taurus || sign == Sign.Libra) return true;
                }
                else if (Pl == PlanetEnu.Saturn)
                {
                    if (sign == Sign.Capricorn || sign == Sign.Aquarius) return true;
                }
                else if (Pl == PlanetEnu.Rahu)
                {
                    if (sign == Sign.Virgo) return true;
                }
                else if (Pl == PlanetEnu.Ketu)
                {
                    if (sign == Sign.Pisces) return true;
                }
                return false;
            }
            /// <summary>
            /// Exaltation table keyed on a sign passed in by the caller rather than the planet's
            /// current sign. That lets callers test a hypothetical placement. Each planet here has
            /// exactly one exalted sign, and unlisted planets are always false.
            /// </summary>
            public bool IsPlanetExalted(PlanetEnu pl, Sign sign)
            {
                if (pl == PlanetEnu.Sun)
                {
                    if (sign == Sign.Aries) return true;
                }
                else if (pl == PlanetEnu.Moon)
                {
                    if (sign == Sign.Taurus) return true;
                }
                else if (pl == PlanetEnu.Mars)
                {
                    if (sign == Sign.Capricorn) return true;
                }
                else if (pl == PlanetEnu.Mercury)
                {
                    if (sign == Sign.Virgo) return true;
                }
                else if (pl == PlanetEnu.Jupiter)
                {
                    if (sign == Sign.Cancer) return true;
                }
                else if (pl == PlanetEnu.Venus)
                {
                    if (sign == Sign.Pisces) return true;
                }
                else if (pl == PlanetEnu.Saturn)
                {
                    if (sign == Sign.Libra) return true;
                }
                else if (pl == PlanetEnu.Rahu)
                {
                    if (sign == Sign.Gemini) return true;
                }
                else if (pl == PlanetEnu.Ketu)
                {
                    if (sign == Sign.Sagittarius) return true;
                }
                return false;
            }
            /// <summary>
            /// Debilitation table for a sign the caller supplies. Each entry is the sign six places
            /// from that planet's exaltation sign in IsPlanetExalted, for example Sun exalted in
            /// Aries and debilitated in Libra. The table is repeated in the overload below, so an
            /// edit must be made in both.
            /// </summary>
            public bool IsPlanetDebilitated(PlanetEnu pl, Sign sign)
            {
                if (pl == PlanetEnu.Sun)
                {
                    if (sign == Sign.Libra) return true;
                }
                else if (pl == PlanetEnu.Moon)
                {
                    if (sign == Sign.Scorpio) return true;
                }
                else if (pl == PlanetEnu.Mars)
                {
                    if (sign == Sign.Cancer) return true;
                }
                else if (pl == PlanetEnu.Mercury)
                {
                    if (sign == Sign.Pisces) return true;
                }
                else if (pl == PlanetEnu.Jupiter)
                {
                    if (sign == Sign.Capricorn) return true;
                }
                else if (pl == PlanetEnu.Venus)
                {
                    if (sign == Sign.Virgo) return true;
                }
                else if (pl == PlanetEnu.Saturn)
                {
                    if (sign == Sign.Aries) return true;
                }
                else if (pl == PlanetEnu.Rahu)
                {
                    if (sign == Sign.Sagittarius) return true;
                }
                else if (pl == PlanetEnu.Ketu)
                {
                    if (sign == Sign.Gemini) return true;
                }
                return false;
            }
            /// <summary>
            /// Same debilitation table as the two-argument overload, but it reads the planet's
            /// current sign from the chart. IsHouseHavingDebiPlanet uses this overload.
            /// </summary>
            public bool IsPlanetDebilitated(PlanetEnu pl)
            {
                // The sign comes from the chart, so the result reflects the current placement and
                // not a hypothetical one.
                var sign = GetPlanetSign(pl);
                if (pl == PlanetEnu.Sun)
                {
                    if (sign == Sign.Libra) return true;
                }
                else if (pl == PlanetEnu.Moon)
                {
                    if (sign == Sign.Scorpio) return true;
                }
                else if (pl == PlanetEnu.Mars)
                {
                    if (sign == Sign.Cancer) return true;
                }
                else if (pl == PlanetEnu.Mercury)
                {
                    if (sign == Sign.Pisces) return true;
                }
                else if (pl == PlanetEnu.Jupiter)
                {
                    if (sign == Sign.Capricorn) return true;
                }
                else if (pl == PlanetEnu.Venus)
                {
                    if (sign == Sign.Virgo) return true;
                }
                else if (pl == PlanetEnu.Saturn)
                {
                    if (sign == Sign.Aries) return true;
                }
                else if (pl == PlanetEnu.Rahu)
                {
                    if (sign == Sign.Sagittarius) return true;
                }
                else if (pl == PlanetEnu.Ketu)
                {
                    if (sign == Sign.Gemini) return true;
                }
                return false;
            }
            /// <summary>
            /// Tests whether pl1 casts an aspect on pl2 by counting houses from pl1's house to
            /// pl2's house. The count is 1-based, so the same house gives 1 and the opposite house
            /// gives 7.
            /// </summary>
            public bool IsPlanetAspecting(PlanetEnu pl1, PlanetEnu pl2)
            {
                // A planet never aspects itself. The loops below rely on this when they include
                // the target planet in their own iteration.
                if (pl1 == pl2) return false;
                // The +1 makes the count inclusive. For example, Mars in house 1 and the target in
                // house 4 gives 4 - 1 + 1 = 4, which matches Mars's special fourth aspect below.
                int view = (int)Functions.Expunger12<int>((int)GetPlanetHouse(pl2) - (int)GetPlanetHouse(pl1) + 1);
                // Every planet, including the Sun, Moon, Mercury and Venus, aspects the seventh
                // place from itself.
                if (view == 7) return true;
                // Special aspects: Mars adds 4 and 8, Jupiter adds 5 and 9, and Saturn adds 3 and
                // 10. Each planet's extra views are tested in turn, and any match returns true.
                if (pl1 == PlanetEnu.Mars)
                {
                    if (view == 4 || view == 8) return true;
                }
                if (pl1 == PlanetEnu.Jupiter)
                {
                    if (view == 5 || view == 9) return true;
                }
                if (pl1 == PlanetEnu.Saturn)
                {
                    if (view == 3 || view == 10) return true;
                }
                // The nodes share Jupiter's fifth and ninth views in this scheme.
                if (pl1 == PlanetEnu.Rahu || pl1 == PlanetEnu.Ketu)
                {
                    if (view == 5 || view == 9) return true;
                }
                return false;
            }
            /// <summary>
            /// Same aspect rules as the planet-to-planet overload, but the target is a house
            /// number. There is no self-check here, and the distance is counted from pl1's house to
            /// the given house.
            /// </summary>
            public bool IsPlanetAspecting(PlanetEnu pl1, House house)
            {
                int view = (int)Functions.Expunger12<int>((int)house - (int)GetPlanetHouse(pl1) + 1);
                if (view == 7) return true;
                if (pl1 == PlanetEnu.Mars)
                {
                    if (view == 4 || view == 8) return true;
                }
                if (pl1 == PlanetEnu.Jupiter)
                {
                    if (view == 5 || view == 9) return true;
                }
                if (pl1 == PlanetEnu.Saturn)
                {
                    if (view == 3 || view == 10) return true;
                }
                if (pl1 == PlanetEnu.Rahu || pl1 == PlanetEnu.Ketu)
                {
                    if (view == 5 || view == 9) return true;
                }
                return false;
            }
            /// <summary>
            /// Same aspect rules, but measured between sign indices instead of houses. The result
            /// can differ from the house-based overloads when the houses are not mapped one to one
            /// onto signs.
            /// </summary>
            public bool IsPlanetAspecting(PlanetEnu pl1, Sign sign)
            {
                int from = (int)GetPlanetSign(pl1);
                int to = (int)sign;
                int view;
                // Counted from the planet's sign forward, wrapping past Pisces, as for houses above.
                view = (int)Functions.Expunger12<int>(to - from + 1);
                if (view == 7) return true;
                if (pl1 == PlanetEnu.Mars)
                {
                    if (view == 4 || view == 8) return true;
                }
                if (pl1 == PlanetEnu.Jupiter)
                {
                    if (view == 5 || view == 9) return true;
                }
                if (pl1 == PlanetEnu.Saturn)
                {
                    if (view == 3 || view == 10) return true;
                }
                if (pl1 == PlanetEnu.Rahu || pl1 == PlanetEnu.Ketu)
                {
                    if (view == 5 || view == 9) return true;
                }
                return false;
            }
            /// <summary>
            /// A kendra is house 1, 4, 7 or 10. Every other house, including the trikona houses,
            /// returns false.
            /// </summary>
            public bool IsPlanetInKendra(PlanetEnu pl)
            {
                House h = GetPlanetHouse(pl);
                switch (h)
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
            /// True for houses 1, 4, 5, 7, 9 and 10. The first house is counted only through the
            /// kendra test, because IsPlanetInTrikona checks just 5 and 9.
            /// </summary>
            public bool IsPlanetInKendraOrTrikona(PlanetEnu pl)
            {
                return (IsPlanetInKendra(pl) || IsPlanetInTrikona(pl));
            }
            /// <summary>
            /// Only the fifth and ninth houses count as trikona here. The first house is left to
            /// the kendra test.
            /// </summary>
            public bool IsPlanetInTrikona(PlanetEnu pl)
            {
                House h = GetPlanetHouse(pl);
                if (h == House.Fifth || h == House.Ninth)
                {
                    return true;
                }
                return false; ;
            }
            /// <summary>
            /// Scans every PlanetEnu value from Sun through Rahu in enum order. It stops at the
            /// first planet that is a permanent friend of pl and also aspects it. The target itself
            /// is in the loop but can never match, because IsPlanetAspecting returns false for a
            /// planet on itself.
            /// </summary>
            public bool IsPlanetAspectedByFriend(PlanetEnu pl)
            {
                for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Rahu; p++)
                {
                    // The relationship is asked from the aspecting planet p toward pl. This is the
                    // reverse of the order used by IsPlanetWithFriend.
                    if ((GetPlanetRelationshipPermanent(p, pl) == Relationships.Friend)
                        && IsPlanetAspecting(p, pl))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Mirror of IsPlanetAspectedByFriend that looks for a permanent enemy casting any
            /// aspect on pl. It returns on the first match.
            /// </summary>
            public bool IsPlanetAspectedByEnemy(PlanetEnu pl)
            {
                for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Rahu; p++)
                {
                    if ((GetPlanetRelationshipPermanent(p, pl) == Relationships.Enemy)
                        && IsPlanetAspecting(p, pl))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Here "with" means sharing the same sign, not the same house. The relationship is
            /// taken from pl's side toward each other planet in the Sun..Rahu range.
            /// </summary>
            public bool IsPlanetWithFriend(PlanetEnu pl)
            {
                for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Rahu; p++)
                {
                    // The relationship is asked as (pl, p), so the result depends on how pl
                    // regards the other planet, not the other way round.
                    if ((GetPlanetRelationshipPermanent(pl, p) == Relationships.Friend)
                        && GetPlanetSign(pl) == GetPlanetSign(p))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Enemy counterpart of IsPlanetWithFriend: true when a planet that pl regards as a
            /// permanent enemy sits in pl's sign.
            /// </summary>
            public bool IsPlanetWithEnemy(PlanetEnu pl)
            {
                for (PlanetEnu p = PlanetEnu.Sun; p <= PlanetEnu.Rahu; p++)
                {
                    if ((GetPlanetRelationshipPermanent(pl, p) == Relationships.Enemy)
                        && GetPlanetSign(pl) == GetPlanetSign(p))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Checks raw ecliptic longitude against fixed degree bands instead of signs, with both
            /// bounds inclusive. For example, the Sun is true anywhere from 120 to 140 degrees and
            /// Mars from 0 to 12.
            /// </summary>
            public bool IsPlanetMoolTrikona(PlanetEnu plnt)
            {
                // Longitude in degrees comes straight from the calculator, so the bands below are
                // absolute positions and not offsets within a sign.
                double dPos = CalcBase.GetPlanetPos(plnt);
                switch (plnt)
                {
                    case PlanetEnu.Sun: //SUN
                        if (dPos >= 120 && dPos <= 140)
                            return true;
                        break;
                    case PlanetEnu.Moon://MOON
                        if (dPos >= 33 && dPos <= 60)
                            return true;
                        break;
                    case PlanetEnu.Mars://MARS
                        if (dPos >= 0 && dPos <= 12)
                            return true;
                        break;
                    case PlanetEnu.Mercury://MERCURY
                        if (dPos >= 165 && dPos <= 170)
                            return true;
                        break;
                    case PlanetEnu.Jupiter: //Jupiter
                        if (dPos >= 240 && dPos <= 250)
                            return true;
                        break;
                    case PlanetEnu.Venus://Venus
                        if (dPos >= 180 && dPos <= 195)
                            return true;
                        break;
                    case PlanetEnu.Saturn://Saturn
                        if (dPos >= 300 & dPos <= 320)
                            return true;
                        break;
                    // Nodes and any other planet without a band never count as moolatrikona.
                    default:
                        return false;
                }
                return false;
            }
            /// <summary>
            /// Here "rising" means only that the planet is not combust. The Sun is therefore always
            /// rising, because IsPlanetCombust returns false for it.
            /// </summary>
            public bool IsPlanetRising(PlanetEnu plnt)
            {
                if (!(IsPlanetCombust(plnt)))
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Direct and any non-retrograde direction value both give false.
            /// </summary>
            public bool IsPlanetRetrograde(PlanetEnu pl)
            {
                return GetPlanetDirection(pl) == DirRetro.Retrograde;
            }
            /// <summary>
            /// true: planet is combust
            /// false: not combust
            /// </summary>
            public bool IsPlanetCombust(PlanetEnu plnt)
            {
                // Combustion is decided by the angular gap between the planet and the Sun,
                // compared with a per-planet orb in degrees. Planets not named in the switch keep
                // an orb of 0, so they count as combust only when their longitude equals the Sun's
                // exactly.
                double dPos = CalcBase.GetPlanetPos(plnt);
                double range = 0;
                // The Sun cannot be combust by itself. This must come before the subtraction
                // below, which would otherwise give a zero gap.
                if (plnt == PlanetEnu.Sun) return false;
                switch (plnt)
                {
                    case PlanetEnu.Moon:
                        range = 12;
                        break;
                    case PlanetEnu.Mars:
                        range = 17;
                        break;
                    case PlanetEnu.Jupiter:
                        range = 11;
                        break;
                    case PlanetEnu.Saturn:
                        range = 15;
                        break;
                    case PlanetEnu.Mercury:
                        // Mercury and Venus get a tighter orb while retrograde: 12 instead of 14
                        // for Mercury, and 8 instead of 10 for Venus.
                        if (GetPlanetDirection(plnt) == DirRetro.Retrograde)
                        {
                            range = 12;
                        }
                        else
                            range = 14;
                        break;
                    case PlanetEnu.Venus:
                        if (GetPlanetDirection(plnt) == DirRetro.Retrograde)
                        {
                            range = 8;
                        }
                        else range = 10;
                        break;
                    case PlanetEnu.Uranus:
                    case PlanetEnu.Neptune:
                    case PlanetEnu.Pluto:
                        range = 10;
                        break;
                }
                // dPos becomes planet minus Sun and can fall anywhere from -360 to 360. Both
                // branches below then check the gap in each direction around the circle.
                dPos -= CalcBase.GetPlanetPos(PlanetEnu.Sun);
                // Positive difference: combust if within the orb either forward or across 0
                // degrees. For example, Mars at 355 and the Sun at 5 gives 350, and 360 - 350 = 10
                // is within Mars's 17, so the result is true.
                if (dPos > 0)
                {
                    if (dPos <= range || 360 - dPos <= range) return true;
                }
                else if (dPos <= 0)
                {
                    // A non-positive difference is shifted into 0..360 first. For example, Mars at
                    // 10 and the Sun at 350 gives -340, shifted to 20; neither 20 nor 340 is
                    // within 17, so the result is false. A zero difference becomes 360, and 360 -
                    // 360 = 0 passes any orb.
                    dPos += 360;
                    if (dPos <= range) return true;
                    if (360 - dPos <= range) return true;
                }
                return false;
            }
            #region BAIKUNTHAPAALI ALGORITHM
            /// <summary>
            /// Trikha houses are the sixth, eighth and twelfth. The house is looked up once for
            /// each comparison.
            /// </summary>
            public bool IsPlanetInTrikha(PlanetEnu pl)
            {
                if (GetPlanetHouse(pl) == HoroCalc.House.Sixth ||
                   GetPlanetHouse(pl) == HoroCalc.House.Eighth ||
                   GetPlanetHouse(pl) == HoroCalc.House.Twelfth)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Friendly-sign table based on the planet's current sign. Each planet returns from its
            /// own block, so a sign not listed for that planet is false, and planets without a
            /// block end at the final false.
            /// </summary>
            public bool IsPlanetInFriendSign(PlanetEnu pl)
            {
                var sign = GetPlanetSign(pl);
                if (pl == PlanetEnu.Sun)
                {
                    if (sign == Sign.Cancer ||
                        sign == Sign.Gemini ||
                        sign == Sign.Virgo ||
                        sign == Sign.Scorpio ||
                        sign == Sign.Sagittarius ||
                        sign == Sign.Pisces)
                    {
                        return true;
                    }
                    return false;
                }
                if (pl == PlanetEnu.Moon)
                {
                    if (sign == Sign.Aries ||
                        sign == Sign.Leo ||
                        sign == Sign.Sagittarius ||
                        sign == Sign.Pisces)
                    {
                        return true;
                    }
                    return false;
                }
                if (pl == PlanetEnu.Mars)
                {
                    if (sign == Sign.Leo ||
                        sign == Sign.Sagittarius ||
                        sign == Sign.Pisces)
                    {
                        return true;
                    }
                    return false;
                }
                if (pl == PlanetEnu.Mercury)
                {
                    if (sign == Sign.Taurus ||
                        sign == Sign.Capricorn ||
                        sign == Sign.Leo ||
                        sign == Sign.Libra ||
                        sign == Sign.Aquarius)
                    {
                        return true;
                    }
                    return false;
                }
                if (pl == PlanetEnu.Jupiter)
                {
                    if (sign == Sign.Aries ||
                        sign == Sign.Scorpio ||
                        sign == Sign.Aquarius)
                    {
                        return true;
                    }
                    return false;
                }
                if (pl == PlanetEnu.Venus)
                {
                    if (sign == Sign.Gemini ||
                        sign == Sign.Capricorn ||
                        sign == Sign.Aquarius)
                    {
                        return true;
                    }
                    return false;
                }
                if (pl == PlanetEnu.Saturn)
                {
                    if (sign == Sign.Taurus ||
                        sign == Sign.Gemini ||
                        sign == Sign.Virgo ||
                        sign == Sign.Sagittarius ||
                        sign == Sign.Pisces)
                    {
                        return true;
                    }
                    return false;
                }
                if (pl == PlanetEnu.Rahu)
                {
                    if (sign == Sign.Taurus ||
                        sign == Sign.Virgo ||
                        sign == Sign.Libra ||
                        sign == Sign.Capricorn ||
                        sign == Sign.Aquarius)
                    {
                        return true;
                    }
                    return false;
                }
                if (pl == PlanetEnu.Ketu)
                {
                    if (sign == Sign.Aries ||
                       sign == Sign.Leo ||
                       sign == Sign.Scorpio ||
                       sign == Sign.Pisces)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            /// <summary>
            /// Enemy-sign table based on the current sign. The Rahu and Ketu lists are the reverse
            /// of their friendly lists in IsPlanetInFriendSign. A sign listed in neither table, or
            /// a planet without a case, gives false.
            /// </summary>
            public bool IsPlanetInEnemySign(PlanetEnu pl)
            {
                var sign = GetPlanetSign(pl);
                switch (pl)
                {
                    case PlanetEnu.Sun:
                        if (sign == Sign.Taurus ||
                           sign == Sign.Capricorn ||
                           sign == Sign.Aquarius)
                        {
                            return true;
                        }
                        return false;
                    case PlanetEnu.Moon:
                        if (sign == Sign.Gemini ||
                           sign == Sign.Virgo
                           )
                        {
                            return true;
                        }
                        return false;
                    case PlanetEnu.Mars:
                        if (sign == Sign.Gemini ||
                            sign == Sign.Virgo ||
                            sign == Sign.Aquarius
                           )
                        {
                            return true;
                        }
                        return false;
                    case PlanetEnu.Mercury:
                        if (sign == Sign.Aries ||
                           sign == Sign.Cancer ||
                           sign == Sign.Scorpio ||
                           sign == Sign.Sagittarius
                           )
                        {
                            return true;
                        }
                        return false;
                    case PlanetEnu.Jupiter:
                        if (sign == Sign.Taurus ||
                           sign == Sign.Gemini ||
                           sign == Sign.Leo ||
                           sign == Sign.Virgo ||
                           sign == Sign.Libra
                           )
                        {
                            return true;
                        }
                        return false;
                    case PlanetEnu.Venus:
                        if (sign == Sign.Leo ||
                           sign == Sign.Sagittarius
                           )
                        {
                            return true;
                        }
                        return false;
                    case PlanetEnu.Saturn:
                        if (sign == Sign.Leo ||
                           sign == Sign.Scorpio
                           )
                        {
                            return true;
                        }
                        return false;
                    case PlanetEnu.Ketu:
                        if (sign == Sign.Taurus ||
                           sign == Sign.Virgo ||
                           sign == Sign.Libra ||
                           sign == Sign.Capricorn ||
                           sign == Sign.Aquarius
                           )
                        {
                            return true;
                        }
                        return false;
                    case PlanetEnu.Rahu:
                        if (sign == Sign.Aries ||
                          sign == Sign.Leo ||
                          sign == Sign.Scorpio ||
                          sign == Sign.Pisces
                           )
                        {
                            return true;
                        }
                        return false;
                }
                return false;
            }
            /// <summary>
            /// True if any planet from Sun through Rahu occupies the house and is debilitated in
            /// its current sign. It uses the single-argument IsPlanetDebilitated.
            /// </summary>
            public bool IsHouseHavingDebiPlanet(House house)
            {
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Rahu; pl++)
                {
                    if (GetPlanetHouse(pl) == house && IsPlanetDebilitated(pl))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Exaltation counterpart of IsHouseHavingDebiPlanet. It passes each planet's current
            /// sign into the two-argument IsPlanetExalted.
            /// </summary>
            public bool IsHouseHavingExaltedPlanet(House house)
            {
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Rahu; pl++)
                {
                    if (GetPlanetHouse(pl) == house && IsPlanetExalted(pl, GetPlanetSign(pl)))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// The house lord is found from the sign on the house, and each occupant is then judged
            /// by its permanent relationship toward that lord.
            /// </summary>
            public bool IsHouseHavingFriendlyPlanet(House house)
            {
                PlanetEnu houseLord = GetSignLord(GetHouseSign(house));
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Rahu; pl++)
                {
                    // The lord sitting in its own house is skipped, so it never counts as its own
                    // friend.
                    if (GetPlanetHouse(pl) == house && pl != houseLord)
                    {
                        // The relationship is asked from the occupant toward the lord, the same
                        // order IsPlanetWithFriend uses.
                        if (GetPlanetRelationshipPermanent(pl, houseLord) == Relationships.Friend)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Enemy counterpart of IsHouseHavingFriendlyPlanet. The lord is again excluded, and
            /// each occupant is judged by how it regards the lord.
            /// </summary>
            public bool IsHouseHavingEnemyPlanet(House house)
            {
                PlanetEnu houseLord = GetSignLord(GetHouseSign(house));
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Rahu; pl++)
                {
                    if (GetPlanetHouse(pl) == house && pl != houseLord)
                    {
                        if (GetPlanetRelationshipPermanent(pl, houseLord) == Relationships.Enemy)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            /// <summary>
            /// True as soon as any planet from Sun through Rahu in the house is retrograde. The
            /// result depends only on occupancy and direction.
            /// </summary>
            public bool IsHouseHavingRetroGradePlanet(House house)
            {
                PlanetEnu houseLord = GetSignLord(GetHouseSign(house));
                for (PlanetEnu pl = PlanetEnu.Sun; pl <= PlanetEnu.Rahu; pl++)
                {
                    if (GetPlanetHouse(pl) == house && GetPlanetDirection(pl) == DirRetro.Retrograde)
                    {
                        return true;
                    }
                }
                return false;
            }
            #endregion
            #region Utility codes

            /// <summary>
            /// Mars and Saturn are always checked. Rahu and Ketu are checked only when useRahuKetu
            /// is set and the target is not itself a node. A Mars or Saturn target cannot count its
            /// own aspect, because IsPlanetAspecting rejects self-aspect.
            /// </summary>
            public bool IsPlanetAspectedByMalefic(PlanetEnu pl, bool useRahuKetu = true)
            {
                if (IsPlanetAspecting(PlanetEnu.Mars, pl)
                || IsPlanetAspecting(PlanetEnu.Saturn, pl))
                {
                    return true;
                }
                // Skipping the nodes for a node target keeps Rahu and Ketu from counting each
                // other. With the usual houses seven apart, each would otherwise always aspect the
                // other.
                if (pl != PlanetEnu.Rahu && pl != PlanetEnu.Ketu && useRahuKetu)
                {
                    if (IsPlanetAspecting(PlanetEnu.Rahu, pl) ||
                    IsPlanetAspecting(PlanetEnu.Ketu, pl))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Only Jupiter, Venus and Mercury count as benefic aspects on a planet. The Moon is
            /// left out here, unlike IsHouseAspectedByBenefics.
            /// </summary>
            public bool IsPlanetAspectedByBenefic(PlanetEnu pl)
            {
                return IsPlanetAspecting(PlanetEnu.Jupiter, pl) ||
                IsPlanetAspecting(PlanetEnu.Venus, pl) ||
                IsPlanetAspecting(PlanetEnu.Mercury, pl);
            }
            /// <summary>
            /// Malefics here are Mars, Saturn, Rahu and the three outer planets. Sun and Ketu fall
            /// to false.
            /// </summary>
            public bool IsPlanetMalefic(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Mars:
                    case PlanetEnu.Saturn:
                    case PlanetEnu.Rahu:
                    case PlanetEnu.Uranus:
                    case PlanetEnu.Neptune:
                    case PlanetEnu.Pluto:
                        return true;
                }
                return false;
            }
            /// <summary>
            /// Exact complement of IsPlanetMalefic over the same six cases. Sun, Moon, Mercury,
            /// Jupiter, Venus and Ketu all return true.
            /// </summary>
            public bool IsPlanetBenefic(PlanetEnu pl)
            {
                switch (pl)
                {
                    case PlanetEnu.Mars:
                    case PlanetEnu.Saturn:
                    case PlanetEnu.Rahu:
                    case PlanetEnu.Uranus:
                    case PlanetEnu.Neptune:
                    case PlanetEnu.Pluto:
                        return false;
                }
                return true;
            }
            /// <summary>
            /// Conjunction means sharing a sign with Mars or Saturn, and with Rahu or Ketu when
            /// useRahuKetu is set. Each clause excludes the malefic itself, so a malefic is not
            /// counted as being with itself.
            /// </summary>
            public bool IsPlanetWithMalefic(PlanetEnu pl, bool useRahuKetu = true)
            {
                if ((pl != PlanetEnu.Mars && GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Mars)) ||
                (pl != PlanetEnu.Saturn && GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Saturn)) ||
                (pl != PlanetEnu.Rahu && GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Rahu) && useRahuKetu) ||
                (pl != PlanetEnu.Ketu && GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Ketu) && useRahuKetu))
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Combines conjunction and aspect with the same node flag. True if either kind of
            /// malefic contact exists.
            /// </summary>
            public bool IsPlanetInfluencedByMalefic(PlanetEnu pl, bool useRahuKetu = true)
            {

                return IsPlanetWithMalefic(pl, useRahuKetu) || IsPlanetAspectedByMalefic(pl, useRahuKetu);
            }
            /// <summary>
            /// A house counts as under malefic influence if it holds malefics or is aspected by
            /// them. It delegates to IsHouseHavingMalefics and IsHouseAspectedByMalefics.
            /// </summary>
            public bool IsHouseInfluencedByMalefic(House hs)
            {
                return IsHouseHavingMalefics(hs) || IsHouseAspectedByMalefics(hs);
            }
            /// <summary>
            /// Only Jupiter and Venus count as benefic companions here, not Mercury or the Moon.
            /// The check is by shared sign.
            /// </summary>
            public bool IsPlanetWithBenefic(PlanetEnu pl)
            {
                if ((pl != PlanetEnu.Jupiter && GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Jupiter)) ||
                (pl != PlanetEnu.Venus && GetPlanetSign(pl) == GetPlanetSign(PlanetEnu.Venus)))
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// True when the lord of the planet's sign sits in a temporally friendly position and
            /// is also a permanent friend. In effect, a compound "great friend" test.
            /// </summary>
            public bool IsPlanetInGreatFriendHouse(PlanetEnu pl)
            {
                bool value = false;
                PlanetEnu signLord = GetSignLord(GetPlanetSign(pl));
                // The sign distance runs from the lord's sign to the planet's sign with no +1,
                // unlike the aspect counts. For example, the planet in sign index 5 with its lord
                // in index 3 gives 2.
                int dist = (int)Functions.Expunger12<int>((int)GetPlanetSign(pl) - (int)GetPlanetSign(signLord));
                // Distances 1, 2, 3, 9, 10 and 11 mark a temporal friend. This is the same set
                // IsTemporalFriendshipInSigns uses.
                if (dist == 1 || dist == 2 || dist == 3 || dist == 9 || dist == 10 || dist == 11)
                    value = true;
                else value = false;
                if (!value) return false;
                if (GetPlanetRelationshipPermanent(pl, signLord) == Relationships.Friend)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Mirror of IsPlanetInGreatFriendHouse. The lord's position must be outside the
            /// temporal-friend distances, and the permanent relationship must be Enemy.
            /// </summary>
            public bool IsPlanetInGreatEnemyHouse(PlanetEnu pl)
            {
                bool value = false;
                PlanetEnu signLord = GetSignLord(GetPlanetSign(pl));
                int dist = (int)Functions.Expunger12<int>((int)GetPlanetSign(pl) - (int)GetPlanetSign(signLord));
                // The outcome is inverted here: any distance not in {1, 2, 3, 9, 10, 11} counts as
                // temporal enmity.
                if (dist == 1 || dist == 2 || dist == 3 || dist == 9 || dist == 10 || dist == 11)
                    value = false;
                else value = true;
                if (!value) return false;
                if (GetPlanetRelationshipPermanent(pl, signLord) == Relationships.Enemy)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// The distance is sign1 minus sign2 with no +1. For example, index 4 against index 2
            /// gives 2, which is friendly, while a gap of 6 gives false.
            /// </summary>
            public bool IsTemporalFriendshipInSigns(Sign sign1, Sign sign2)
            {
                int dist = (int)Functions.Expunger12<int>((int)sign1 - (int)sign2);
                if (dist == 1 || dist == 2 || dist == 3 || dist == 9 || dist == 10 || dist == 11)
                    return true;
                return false;
            }
            /// <summary>
            /// The birth is by day when the birth time falls on or after sunrise and before sunset.
            /// The interval is half-open, so a birth exactly at sunset counts as night.
            /// </summary>
            public bool IsDayBirth()
            {
                DateTime currDate = CalcBase.BirthDetails.GetBirthDate();
                DateTime sunrise;
                // Reading SunriseTime can throw. In that case a 06:00 sunrise on the birth date is
                // assumed, so the method can still answer. SunsetTime is read without such a
                // guard.
                try
                {
                    sunrise = SunriseTime;
                }
                catch (Exception)
                {
                    sunrise = new DateTime(currDate.Year, currDate.Month, currDate.Day, 6, 00, 00);
                }
                // The time is compared directly with the sunrise and sunset DateTime values, so
                // those values have to fall on the birth day for the comparison to be meaningful.
                if (currDate >= sunrise && currDate < SunsetTime)
                    return true;
                return false;
            }
            /// <summary>
            /// House-level benefic aspect also counts the Moon alongside Jupiter, Venus and
            /// Mercury. It uses the house-targeted IsPlanetAspecting overload, which applies the
            /// same aspect rules.
            /// </summary>
            public bool IsHouseAspectedByBenefics(House house)
            {
                if (IsPlanetAspecting(PlanetEnu.Jupiter, house) ||
                    IsPlanetAspecting(PlanetEnu.Venus, house) ||
                    IsPlanetAspecting(PlanetEnu.Mercury, house) ||
                    IsPlanetAspecting(PlanetEnu.Moon, house))
                {
                    return true;
                }
                return false;
            }


            #endregion

        }

    }
}
