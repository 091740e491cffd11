/*
 * Classifies a chart as Manglik NotPresent, Cancelled or Present in three variants, and supplies
 * the house-counting, sign-ownership, Rajju and Sun-course helpers around it. Each Manglik method
 * first looks for Mars in a fixed set of houses counted from reference points, with the set picked
 * by CalculationMode. Only when Mars is found does it run the same list of cancellation rules, and
 * it then turns the two flags into a result. House counting flows from
 * GetPlanetsInHouseCountingFromPlanet through GetPlanetsInHouseCountingFromHouse to
 * GetPlanetsInAHouse. Placements are read through GetPlanetHouse, GetPlanetSign and the aspect and
 * ownership queries of the enclosing BasicAstroFactors.
 */
using System.Collections.Generic;
using HoroCalc202x2;
using static HoroCalc202x2.Functions;

namespace HoroCalc202x2
{
    public partial class HoroCalc
    {
       public partial class BasicAstroFactors
        {

            /// <summary>
            /// Returns Manglik.NotPresent, Cancelled or Present, counting from the Ascendant, the
            /// Moon and Venus. A region that is neither North nor South leaves the detection flag
            /// false, so for such a region the method always yields NotPresent.
            /// </summary>
            public Manglik GetManglikStatus(CalculationMode region)
            {
                // Set only by the region block below; the cancellation checks are skipped while it
                // stays false.
                bool isManglik = false;
                // Starts false and can only be switched to true; no rule below resets it, so one
                // matching rule is enough and the rules could run in any order with the same
                // result.
                bool isManglikCancelled = false;

                // North list: Mars in houses 1, 4, 7, 8 or 12 counted from any of the three
                // references. Count 1 means Mars sits in the same house as the reference, because
                // the count starts at the reference's own house.
                if (region == CalculationMode.North)
                {
                    // Each call fetches the full list of planets in the target house and checks it
                    // for Mars; the || chain stops at the first hit, so later lookups are skipped
                    // once one matches.
                    if (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 1).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars) ||
                         GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 1).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 4).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 7).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 8).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 12).Contains(PlanetEnu.Mars) ||
                         GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 1).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 4).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 7).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 8).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 12).Contains(PlanetEnu.Mars)
                        )
                    { isManglik = true; }
                }

                else if (region == CalculationMode.South)
                {
                    // South list swaps house 1 for house 2; houses 4, 7, 8 and 12 stay the same.
                    // Mars sharing a house with a reference point therefore does not flag the
                    // chart here.
                    if (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 2).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 2).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 4).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 7).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 8).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 12).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 2).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 4).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 7).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 8).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Venus, 12).Contains(PlanetEnu.Mars)
                       )
                    { isManglik = true; }
                }

                // Cancellation rules run only for a chart already flagged. There is no early exit,
                // so every rule is evaluated even after one has already set the cancelled flag.
                if(isManglik)
                {
                    // Mars in Aries, Scorpio or Capricorn cancels whatever its house. Aries and
                    // Scorpio are the two signs GetPlanetOwnedSigns lists for Mars.
                    if (GetPlanetSign(PlanetEnu.Mars) == Sign.Aries ||
                        GetPlanetSign(PlanetEnu.Mars) == Sign.Scorpio ||
                        GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
                    { isManglikCancelled = true; }

                    // Cancels when IsPlanetInOwnHouseOfAnotherPlanet is true with Mars as the
                    // first argument and the Sun, Jupiter or the Moon as the second.
                    if (IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Sun) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Jupiter) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Moon)
                        )
                    { isManglikCancelled = true; }

                    // The house-and-sign pairs below use Mars's house as GetPlanetHouse gives it,
                    // not a count from the Moon or Venus, so a chart flagged only through those
                    // references is still tested against that house. Second house cancels with
                    // Gemini or Virgo.
                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Second)
                    {
                        if(GetPlanetSign(PlanetEnu.Mars) == Sign.Gemini ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Virgo)
                        { isManglikCancelled = true; }
                    }

                    // Twelfth house cancels only with Taurus or Libra, the pair
                    // GetPlanetOwnedSigns lists for Venus.
                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Twelfth)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Taurus ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Libra)
                        { isManglikCancelled = true; }
                    }

                    // Seventh house cancels with Cancer or Capricorn; Capricorn already cancels
                    // through the sign rule at the top of this block, so only Cancer adds a new
                    // case here.
                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Seventh)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Cancer ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
                        { isManglikCancelled = true; }
                    }

                    // Eighth house cancels with Sagittarius or Pisces, the pair
                    // GetPlanetOwnedSigns lists for Jupiter.
                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Sagittarius ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Pisces)
                        { isManglikCancelled = true; }
                    }

                    // A Leo or Cancer ascendant cancels no matter where Mars is.
                    if (GetPlanetSign(PlanetEnu.Ascendant) == Sign.Leo ||
                        GetPlanetSign(PlanetEnu.Ascendant) == Sign.Cancer
                       )
                    { isManglikCancelled = true; }

                    // An Aquarius ascendant cancels only when Mars is also in the fourth or eighth
                    // house.
                    if (GetPlanetSign(PlanetEnu.Ascendant) == Sign.Aquarius)
                    {
                        if (GetPlanetHouse(PlanetEnu.Mars) == House.Fourth ||
                           GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
                        { isManglikCancelled = true; }
                    }

                    // Jupiter or Venus in the first house cancels; this reads their houses, not
                    // their signs.
                    if (GetPlanetHouse(PlanetEnu.Jupiter) == House.First ||
                        GetPlanetHouse(PlanetEnu.Venus) == House.First)
                    { isManglikCancelled = true; }

                    // IsPlanetAspecting is called with the aspecting planet first and Mars second.
                    if (IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Moon, PlanetEnu.Mars)
                       )
                    { isManglikCancelled = true; }

                    // Mars sharing a sign with Jupiter or the Moon cancels, separately from the
                    // aspect test above.
                    if (GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Jupiter) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Moon)
                       )
                    { isManglikCancelled = true; }

                    // The same aspect test, with the Sun, Mercury, Saturn and Rahu as the
                    // aspecting planet.
                    if (IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Mercury, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Rahu, PlanetEnu.Mars)
                       )
                    { isManglikCancelled = true; }

                    // Sharing a sign with any of those four planets cancels as well.
                    if (GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Sun) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Mercury) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Saturn) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Rahu)
                       )
                    { isManglikCancelled = true; }

                }

                // Checked first so that an unflagged chart never reports Cancelled; the cancelled
                // flag cannot be true here in any case, since the rules only run when isManglik is
                // true.
                if (isManglik == false)
                {
                    return Manglik.NotPresent;
                }
                // The single & evaluates both operands, but with two bools the result matches &&;
                // isManglik is already known to be true at this point.
                if (isManglik & isManglikCancelled)
                {
                    return Manglik.Cancelled;
                }
                // Reached only for a flagged chart where none of the cancellation rules matched.
                return Manglik.Present;
            }

            /// <summary>
            /// Same as GetManglikStatus except that detection counts only from the Ascendant and
            /// the Moon. The cancellation rules are unchanged and still include the
            /// Venus-in-first-house rule.
            /// </summary>
            public Manglik GetManglikStatusNoVenus(CalculationMode region)
            {
                bool isManglik = false;
                bool isManglikCancelled = false;

                // North houses 1, 4, 7, 8 and 12 from the Ascendant and the Moon: ten checks
                // instead of fifteen.
                if (region == CalculationMode.North)
                {
                    if (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 1).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars) ||
                         GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 1).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 4).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 7).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 8).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 12).Contains(PlanetEnu.Mars)

                        )
                    { isManglik = true; }
                }

                else if (region == CalculationMode.South)
                {
                    // South swaps house 1 for house 2, as in GetManglikStatus.
                    if (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 2).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 2).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 4).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 7).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 8).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Moon, 12).Contains(PlanetEnu.Mars)
                       )
                    { isManglik = true; }
                }

                // The cancellation list matches GetManglikStatus term for term; a change to the
                // rules in one of the three methods has to be copied to the others to keep them in
                // step.
                if (isManglik)
                {
                    if (GetPlanetSign(PlanetEnu.Mars) == Sign.Aries ||
                        GetPlanetSign(PlanetEnu.Mars) == Sign.Scorpio ||
                        GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
                    { isManglikCancelled = true; }

                    if (IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Sun) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Jupiter) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Moon)
                        )
                    { isManglikCancelled = true; }

                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Second)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Gemini ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Virgo)
                        { isManglikCancelled = true; }
                    }

                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Twelfth)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Taurus ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Libra)
                        { isManglikCancelled = true; }
                    }

                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Seventh)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Cancer ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
                        { isManglikCancelled = true; }
                    }

                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Sagittarius ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Pisces)
                        { isManglikCancelled = true; }
                    }

                    if (GetPlanetSign(PlanetEnu.Ascendant) == Sign.Leo ||
                        GetPlanetSign(PlanetEnu.Ascendant) == Sign.Cancer
                       )
                    { isManglikCancelled = true; }

                    if (GetPlanetSign(PlanetEnu.Ascendant) == Sign.Aquarius)
                    {
                        if (GetPlanetHouse(PlanetEnu.Mars) == House.Fourth ||
                           GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
                        { isManglikCancelled = true; }
                    }

                    // Venus still takes part here through its house, although it is left out of
                    // the detection above.
                    if (GetPlanetHouse(PlanetEnu.Jupiter) == House.First ||
                        GetPlanetHouse(PlanetEnu.Venus) == House.First)
                    { isManglikCancelled = true; }

                    if (IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Moon, PlanetEnu.Mars)
                       )
                    { isManglikCancelled = true; }

                    if (GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Jupiter) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Moon)
                       )
                    { isManglikCancelled = true; }

                    if (IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Mercury, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Rahu, PlanetEnu.Mars)
                       )
                    { isManglikCancelled = true; }

                    if (GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Sun) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Mercury) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Saturn) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Rahu)
                       )
                    { isManglikCancelled = true; }

                }

                // An unflagged chart returns NotPresent before the cancelled flag is looked at.
                if (isManglik == false)
                {
                    return Manglik.NotPresent;
                }
                // Both flags true means a placement was found and at least one rule cancelled it.
                if (isManglik & isManglikCancelled)
                {
                    return Manglik.Cancelled;
                }
                // Flagged with no cancelling rule.
                return Manglik.Present;
            }

            /// <summary>
            /// Detection counts from the Ascendant only. The cancellation block is still the full
            /// list, including the Moon's aspect, a shared sign with the Moon and the Venus
            /// first-house rule.
            /// </summary>
            public Manglik GetManglikStatusNoVenusNoMoon(CalculationMode region)
            {
                bool isManglik = false;
                bool isManglikCancelled = false;

                if (region == CalculationMode.North)
                {
                    // North houses 1, 4, 7, 8 and 12 from the Ascendant alone.
                    if (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 1).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) ||
                        GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars)

                        )
                    { isManglik = true; }
                }

                else if (region == CalculationMode.South)
                {
                    // South houses 2, 4, 7, 8 and 12 from the Ascendant alone.
                    if (GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 2).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 4).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 7).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 8).Contains(PlanetEnu.Mars) ||
                       GetPlanetsInHouseCountingFromPlanet(PlanetEnu.Ascendant, 12).Contains(PlanetEnu.Mars)
                       )
                    { isManglik = true; }
                }

                // Same cancellation rules as the two methods above.
                if (isManglik)
                {
                    if (GetPlanetSign(PlanetEnu.Mars) == Sign.Aries ||
                        GetPlanetSign(PlanetEnu.Mars) == Sign.Scorpio ||
                        GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
                    { isManglikCancelled = true; }

                    if (IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Sun) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Jupiter) ||
                        IsPlanetInOwnHouseOfAnotherPlanet(PlanetEnu.Mars, PlanetEnu.Moon)
                        )
                    { isManglikCancelled = true; }

                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Second)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Gemini ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Virgo)
                        { isManglikCancelled = true; }
                    }

                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Twelfth)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Taurus ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Libra)
                        { isManglikCancelled = true; }
                    }

                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Seventh)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Cancer ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Capricorn)
                        { isManglikCancelled = true; }
                    }

                    if (GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
                    {
                        if (GetPlanetSign(PlanetEnu.Mars) == Sign.Sagittarius ||
                           GetPlanetSign(PlanetEnu.Mars) == Sign.Pisces)
                        { isManglikCancelled = true; }
                    }

                    if (GetPlanetSign(PlanetEnu.Ascendant) == Sign.Leo ||
                        GetPlanetSign(PlanetEnu.Ascendant) == Sign.Cancer
                       )
                    { isManglikCancelled = true; }

                    if (GetPlanetSign(PlanetEnu.Ascendant) == Sign.Aquarius)
                    {
                        if (GetPlanetHouse(PlanetEnu.Mars) == House.Fourth ||
                           GetPlanetHouse(PlanetEnu.Mars) == House.Eighth)
                        { isManglikCancelled = true; }
                    }

                    if (GetPlanetHouse(PlanetEnu.Jupiter) == House.First ||
                        GetPlanetHouse(PlanetEnu.Venus) == House.First)
                    { isManglikCancelled = true; }

                    // The Moon still cancels through its aspect here and, in the next rule,
                    // through sharing Mars's sign, even though it no longer counts for detection.
                    if (IsPlanetAspecting(PlanetEnu.Jupiter, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Moon, PlanetEnu.Mars)
                       )
                    { isManglikCancelled = true; }

                    if (GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Jupiter) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Moon)
                       )
                    { isManglikCancelled = true; }

                    if (IsPlanetAspecting(PlanetEnu.Sun, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Mercury, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Saturn, PlanetEnu.Mars) ||
                        IsPlanetAspecting(PlanetEnu.Rahu, PlanetEnu.Mars)
                       )
                    { isManglikCancelled = true; }

                    if (GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Sun) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Mercury) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Saturn) ||
                        GetPlanetSign(PlanetEnu.Mars) == GetPlanetSign(PlanetEnu.Rahu)
                       )
                    { isManglikCancelled = true; }

                }

                // An unflagged chart returns NotPresent first.
                if (isManglik == false)
                {
                    return Manglik.NotPresent;
                }
                // Flagged and at least one rule matched.
                if (isManglik & isManglikCancelled)
                {
                    return Manglik.Cancelled;
                }
                // Flagged with no cancelling rule.
                return Manglik.Present;
            }

            /// <summary>
            /// Returns the planets in the house that lies count houses on from house, with house
            /// itself counted as 1. The sum is handed to Expunger with 12 and the result is cast
            /// back to House; for house 11 and count 4 the value passed in is 11 + 4 − 1 = 14.
            /// </summary>
            public List<PlanetEnu> GetPlanetsInHouseCountingFromHouse(House house, int count)
            {
                // Subtracting 1 makes count 1 land on the starting house: house 5 with count 1
                // passes 5.
                int idx = (int)Expunger((int)house + count - 1, 12d);
                // GetPlanetsInAHouse supplies the list; the Manglik methods only call Contains on
                // it.
                return GetPlanetsInAHouse((House)idx);
            }

            /// <summary>
            /// Looks up the reference planet's house first, so any planet or the Ascendant can
            /// serve as the starting point of the count.
            /// </summary>
            public List<PlanetEnu> GetPlanetsInHouseCountingFromPlanet(PlanetEnu pl, int count)
            {
                House whichHouse = GetPlanetHouse(pl);
                return GetPlanetsInHouseCountingFromHouse(whichHouse, count);
            }

            /// <summary>
            /// Counts houses from h1 forward to h2, both ends included: equal houses give 1, and
            /// values 2 and 5 give 5 − 2 + 1 = 4.
            /// </summary>
            public int GetHouseCount(House h1, House h2)
            {
                int i1 = (int)h1;
                int i2 = (int)h2;
                // When h2 comes before h1 the count wraps past house 12: values 10 and 2 give 12 −
                // 8 + 1 = 5, that is 10, 11, 12, 1, 2.
                if(i1 > i2)
                {
                    return (12 - (i1 - i2)) + 1;
                }

                return (i2 - i1) + 1;
            }

            /// <summary>
            /// Same inclusive forward count between the houses GetPlanetHouse gives for the two
            /// planets. Argument order matters: for different houses the two orders add up to 14,
            /// as with values 2 and 5 giving 4 one way and 10 the other.
            /// </summary>
            public int GetHouseCount(PlanetEnu pl1, PlanetEnu pl2)
            {
                int i1 = (int)GetPlanetHouse(pl1);
                int i2 = (int)GetPlanetHouse(pl2);
                if (i1 > i2)
                {
                    return 12 - (i1 - i2) + 1;
                }

                return (i2 - i1) + 1;
            }

            /// <summary>
            /// Builds a new list on each call, so a caller changing the returned list does not
            /// affect later calls. Rahu is given Capricorn and Aquarius, the same pair as Saturn,
            /// and Ketu Capricorn and Scorpio.
            /// </summary>
            public List<Sign> GetPlanetOwnedSigns (PlanetEnu pl)
            {
                if(pl == PlanetEnu.Sun)
                {
                    return new List<Sign>() {Sign.Leo };
                }

                if (pl == PlanetEnu.Moon)
                {
                    return new List<Sign>() { Sign.Cancer };
                }

                if (pl == PlanetEnu.Mars)
                {
                    return new List<Sign>() { Sign.Aries, Sign.Scorpio };
                }

                if (pl == PlanetEnu.Mercury)
                {
                    return new List<Sign>() { Sign.Gemini, Sign.Virgo };
                }

                if (pl == PlanetEnu.Jupiter)
                {
                    return new List<Sign>() { Sign.Sagittarius, Sign.Pisces };
                }

                if (pl == PlanetEnu.Venus)
                {
                    return new List<Sign>() { Sign.Taurus, Sign.Libra };
                }

                if (pl == PlanetEnu.Saturn)
                {
                    return new List<Sign>() { Sign.Capricorn, Sign.Aquarius };
                }

                if (pl == PlanetEnu.Rahu)
                {
                    return new List<Sign>() { Sign.Capricorn, Sign.Aquarius };
                }

                if (pl == PlanetEnu.Ketu)
                {
                    return new List<Sign>() { Sign.Capricorn, Sign.Scorpio };
                }

                // Any other value, such as the Ascendant, gets an empty list rather than null.
                return new List<Sign>();
            }

            /// <summary>
            /// Maps a nakshatra's integer value to a Rajju part. Values 1 to 27 fall into three
            /// runs of nine, each going Feet, Waist, Belly, Throat, Head and back down through
            /// Throat, Belly, Waist, Feet, so 5, 14 and 23 are the only Head entries.
            /// </summary>
            public Rajju GetRajju(Nakshatras nak)
            {
                // The switch is on the cast integer, so it depends on the Nakshatras numbering;
                // each value from 1 to 27 appears once below.
                switch((int)nak)
                {
                    case 5:
                        return Rajju.Head;

                    case 14:
                        return Rajju.Head;

                    case 23:
                        return Rajju.Head;

                    case 4:
                        return Rajju.Throat;

                    case 6:
                        return Rajju.Throat;

                    case 13:
                        return Rajju.Throat;

                    case 15:
                        return Rajju.Throat;

                    case 22:
                        return Rajju.Throat;

                    case 24:
                        return Rajju.Throat;

                    case 3:
                        return Rajju.Belly;

                    case 7:
                        return Rajju.Belly;

                    case 12:
                        return Rajju.Belly;

                    case 16:
                        return Rajju.Belly;

                    case 21:
                        return Rajju.Belly;

                    case 25:
                        return Rajju.Belly;

                    case 2:
                        return Rajju.Waist;

                    case 8:
                        return Rajju.Waist;

                    case 11:
                        return Rajju.Waist;

                    case 17:
                        return Rajju.Waist;

                    case 20:
                        return Rajju.Waist;

                    case 26:
                        return Rajju.Waist;


                    case 1:
                        return Rajju.Feet;

                    case 9:
                        return Rajju.Feet;

                    case 10:
                        return Rajju.Feet;

                    case 18:
                        return Rajju.Feet;

                    case 19:
                        return Rajju.Feet;

                    case 27:
                        return Rajju.Feet;

                    // A value outside 1 to 27 returns the Rajju with underlying value 0, through
                    // the implicit conversion of the literal 0 to an enum type.
                    default: return 0;

                }
            }

            /// <summary>
            /// Decides the Sun's course from the integer value of the Sun's sign alone.
            /// </summary>
            public SunAyan GetSunAyan()
            {
                Sign sign = GetPlanetSign(PlanetEnu.Sun);
                // Signs 10..12 and 1..3 give the northern course, so the range wraps past the end
                // of the zodiac: Capricorn through Pisces, then Aries through Gemini. Signs 4..9
                // and any value outside 1..12 fall through to DakshinaAyan.
                if((int)sign >= 10 && (int)sign <= 12)
                { return SunAyan.Uttarayan; }

                else if((int)sign >= 1 && (int)sign <= 3)
                { return SunAyan.Uttarayan; }

                return SunAyan.DakshinaAyan;
            }

        }
    }
}
