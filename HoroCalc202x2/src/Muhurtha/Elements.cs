/*
 * Rates a candidate moment, the muhurtha chart, against many separate astrological conditions,
 * with one nested class per condition doing all of its work in its constructor from
 * BasicAstroFactors and, for some, the natal chart. Every class fills the same ElementScore
 * members: DEFSCORE as its weight, Score as the points it ends with, ConditionMet, a text
 * ResultID, ElementType and AffectsMaxScore. The classes up to Bhadra set AffectsMaxScore true and
 * carry positive weights; those after it set it false or leave it at false and include penalties
 * with negative weights, transit checks worth 5 and direction reports worth 0. No member is
 * recomputed after construction, so each object is a fixed result. JourneyDir reuses
 * MoonGoodForJourney, YoginiNiwas and DishaShulDay by building one instance per cardinal direction
 * and reading their IsGood and IsBad flags.
 */
using static HoroCalc202x2.HoroCalc;
using HoroCalc202x2.Muhurtha.Score;

namespace HoroCalc202x2.Muhurtha;

/// <summary>
/// Serves only as a container for the nested element classes and holds no state of its own, so each
/// element can be built on its own in any order.
/// </summary>
public class Elements
{
    /// <summary>
    /// Checks whether the muhurtha's tithi number is in a caller-supplied list; the list is read
    /// once in the constructor and is not kept.
    /// </summary>
    public class Tithi : ElementScore
    {
        /// <summary>
        /// Starts at the int default of 0, but both branches below assign it, so the value never
        /// depends on that default.
        /// </summary>
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override int DEFSCORE { get; set; }
        /// <summary>
        /// Only the match branch sets this, so a miss leaves it at false.
        /// </summary>
        public override bool ConditionMet { get; set; }
        /// <summary>
        /// Both branches assign GOOD or BAD, so this is never null once construction finishes.
        /// </summary>
        public override string ResultID { get; set; }

        /// <summary>
        /// A null tithis list throws at Contains; duplicate entries change nothing, because only
        /// membership is tested.
        /// </summary>
        public Tithi(List<int> tithis, BasicAstroFactors muhurtha)
        {
            DEFSCORE = 15;
            // A match earns the full 15; a miss scores 0 and leaves ConditionMet false.
            if (tithis.Contains(muhurtha.TithiNum))
            {
                Score = DEFSCORE;
                ConditionMet = true;
                ResultID = "GOOD";
            }
            else
            {
                Score = 0;
                ResultID = "BAD";
            }

            // ElementType and AffectsMaxScore are set after the branch, so they hold the same
            // values whichever way the check went.
            ElementType = MuhuElem.Tithi;
            // True puts this element with the other preference checks that carry positive weights;
            // the penalty, transit and journey elements further down set it false.
            AffectsMaxScore = true;
        }
    }

    /// <summary>
    /// Has the same shape as Tithi but tests the muhurtha's Nakshatras value against a list of
    /// stars.
    /// </summary>
    public class Nakshatra : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Membership uses enum equality, so the list must hold Nakshatras values; an empty list
        /// always gives BAD with Score 0.
        /// </summary>
        public Nakshatra(List<Nakshatras> nakshatras, BasicAstroFactors muhurtha)
        {
            DEFSCORE = 15;
            if (nakshatras.Contains(muhurtha.Nakshatra))
            {
                // A match gives the full 15 and the GOOD label, the same reward Tithi gives.
                Score = DEFSCORE;
                ConditionMet = true;
                ResultID = "GOOD";
            }
            else
            {
                // A miss scores 0 and leaves ConditionMet false, with BAD as the label.
                Score = 0;
                ResultID = "BAD";
            }

            ElementType = MuhuElem.Nakshatra;
            AffectsMaxScore = true;
        }
    }

    /// <summary>
    /// Rates the weekday of the muhurtha date against a list of preferred days; unlike the other
    /// list checks, a miss still earns points.
    /// </summary>
    public class Weekday : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Days are System.DayOfWeek values, so the list is matched against the .NET weekday of the
        /// chart date, running from Sunday to Saturday.
        /// </summary>
        public Weekday(List<DayOfWeek> days, BasicAstroFactors muhurtha)
        {
            DEFSCORE = 15;
            // The weekday comes from the date held in the muhurtha chart's birth details, which is
            // the moment being rated.
            if (days.Contains(muhurtha.CalcBase.BirthDetails.GetBirthDate().DayOfWeek))
            {
                Score = DEFSCORE;
                ConditionMet = true;
                ResultID = "GOOD";
            }
            else
            {
                // A non-matching weekday still earns about half the weight, 7 of 15, unlike the
                // other preference lists, which give 0.
                Score = 7;
                // ConditionMet stays false here even though Score is 7, so a positive score alone
                // does not show that the day matched.
                ResultID = "BAD";
            }
            // Reported under MuhuElem.Day.
            ElementType = MuhuElem.Day;
            AffectsMaxScore = true;
        }
    }

    /// <summary>
    /// Scores the muhurtha Moon's sign by its count from the natal Moon's sign, with outcomes of
    /// -15, 0, 5 or 15.
    /// </summary>
    public class MoonStrength : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Needs both charts: the natal chart gives the reference Moon sign and the muhurtha chart
        /// the current one; swapping them changes the count.
        /// </summary>
        public MoonStrength(BasicAstroFactors muhurtha, BasicAstroFactors birth)
        {
            DEFSCORE = 15;
            // Counts the muhurtha Moon's sign from the natal Moon's sign; 4, 8 and 12 subtract
            // the full weight and any count not listed scores 0.
            switch (Functions.GetHouseCount(
                        (int)birth.GetPlanetSign(PlanetEnu.Moon),
                        (int)muhurtha.GetPlanetSign(PlanetEnu.Moon)))
            {
                case 4:
                case 8:
                case 12:
                    // The harshest result among the AffectsMaxScore elements: the full weight
                    // taken off, so -15.
                    Score = -(DEFSCORE);
                    ResultID = "BAD";
                    break;
                // Counts 2, 5 and 9 give a small positive 5, a third of the full weight, labelled
                // MODERATE.
                case 2:
                case 5:
                case 9:
                    Score = 5;
                    ResultID = "MODERATE";
                    break;
                // The good set covers 1 and 7 as well as 3, 6, 10 and 11; with the other cases,
                // every count from 1 to 12 has an explicit branch.
                case 3:
                case 6:
                case 10:
                case 11:
                case 1:
                case 7:
                    Score = DEFSCORE;
                    ResultID = "GOOD";
                    break;
                // Reached only when GetHouseCount returns a value outside 1 to 12, since all
                // twelve counts are listed above.
                default:
                    Score = 0;
                    ResultID = "MODERATE";
                    break;
            }
            // ConditionMet is set for every outcome, including the negative one, so it does not
            // mean the moment is favourable here.
            ConditionMet = true;
            ElementType = MuhuElem.MoonStrength;
            AffectsMaxScore = true;
        }
    }

    /// <summary>
    /// Checks the muhurtha ascendant's sign against a list of allowed signs.
    /// </summary>
    public class Lagna : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        /// <summary>
        /// The ascendant is looked up through GetPlanetSign like any planet, using
        /// PlanetEnu.Ascendant, so the list must hold Sign values.
        /// </summary>
        public Lagna(List<Sign> lagnas, BasicAstroFactors muhurtha)
        {
            DEFSCORE = 15;
            // Compares the ascendant's sign with the allowed list; an empty list always gives BAD.
            if (lagnas.Contains(muhurtha.GetPlanetSign(PlanetEnu.Ascendant)))
            {
                // A matching sign earns the full 15 and sets ConditionMet.
                Score = DEFSCORE;
                ConditionMet = true;
                ResultID = "GOOD";
            }
            else
            {
                Score = 0;
                ResultID = "BAD";
            }
            // Set after the branch, so BAD results are tagged as MuhuElem.Lagna too.
            ElementType = MuhuElem.Lagna;
            AffectsMaxScore = true;
        }
    }

    /// <summary>
    /// Judges the star relation between the natal and muhurtha Nakshatras through IsTaraCompatible,
    /// with a penalty on a mismatch.
    /// </summary>
    public class TaraStrength : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// The argument order is muhurtha first and birth second, while IsTaraCompatible below
        /// takes the birth star first; mixing them up reverses the direction of the check.
        /// </summary>
        public TaraStrength(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            // The weight of 10 and the -5 on a miss leave a gap of 15 points between the two
            // outcomes.
            DEFSCORE = 10;
            // Compatibility is judged from the natal star to the muhurtha star; a mismatch costs 5
            // points instead of scoring 0.
            if (Functions.IsTaraCompatible(birthBasics.Nakshatra, muhuBasics.Nakshatra))
            {
                Score = DEFSCORE;
                ConditionMet = true;
                ResultID = "GOOD";
            }
            else
            {
                Score = -5;
                ResultID = "BAD";
            }
            ElementType = MuhuElem.TaraStrength;
            AffectsMaxScore = true;
        }
    }

    /// <summary>
    /// Tests the Sun's sign number against a list of accepted numbers to judge the solar month.
    /// </summary>
    public class MonthSolar : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// MonthNum holds plain ints matched against the Sun's Sign cast to int, so the list must
        /// use the same numbering as that enum.
        /// </summary>
        public MonthSolar(List<int> MonthNum, BasicAstroFactors muhuBasics)
        {
            DEFSCORE = 15;
            // The Sun's sign number stands in for the solar month; on a miss Score stays 0 and
            // ResultID stays null.
            if (MonthNum.Contains((int)muhuBasics.GetPlanetSign(PlanetEnu.Sun)))
            {
                // Only a match assigns Score, ConditionMet and ResultID; there is no else branch.
                Score = DEFSCORE;
                ConditionMet = true;
                ResultID = "GOOD";
            }

            // Set in every case, so a miss still reports its type and keeps DEFSCORE at 15.
            ElementType = MuhuElem.MonthSolar;
            AffectsMaxScore = true;
        }
    }
    /// <summary>
    /// Rewards the Sun's northern course, as reported by GetSunAyan.
    /// </summary>
    public class Uttarayan : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Any value other than SunAyan.Uttarayan counts as a miss, whatever the other members of
        /// that enum are.
        /// </summary>
        public Uttarayan(BasicAstroFactors muhuBasics)
        {
            DEFSCORE = 10;
            // Scores only during the Sun's northern course; the southern half gives 0 but is still
            // reported BAD.
            if (muhuBasics.GetSunAyan() == SunAyan.Uttarayan)
            {
                // A match gives 10, a lower weight than the 15 used by the list-based checks.
                Score = DEFSCORE;
                ConditionMet = true;
                ResultID = "GOOD";
            }
            else
            {
                Score = 0;
                ResultID = "BAD";
            }

            ElementType = MuhuElem.Uttarayan;
            AffectsMaxScore = true;
        }
    }

    /// <summary>
    /// Rewards a tithi whose type comes out as Bhadra.
    /// </summary>
    public class Bhadra : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Takes a HoroCalc.Tithi enum value instead of the chart, so the caller chooses which
        /// tithi to classify.
        /// </summary>
        public Bhadra(HoroCalc.Tithi tithi)
        {
            DEFSCORE = 10;
            // This element rewards a Bhadra tithi, while BhadraBad penalises the same condition;
            // on a miss ResultID stays null.
            if (Functions.GetTithiType(tithi) == TithiType.Bhadra)
            {
                // A Bhadra tithi earns the full 10 and the GOOD label.
                Score = DEFSCORE;
                ConditionMet = true;
                ResultID = "GOOD";
            }
            else
            {
                // A miss leaves ConditionMet false and gives no BAD label.
                Score = 0;
            }

            ElementType = MuhuElem.Bhadra;
            AffectsMaxScore = true;
        }
    }
    /// <summary>
    /// Says whether the Moon's direction favours a given journey direction; JourneyDir relies on it
    /// through IsGood.
    /// </summary>
    public class MoonGoodForJourney : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        /// <summary>
        /// A public copy of the local isGood flag, read by JourneyDir; after construction it always
        /// equals ConditionMet.
        /// </summary>
        public bool IsGood { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Only the four cardinal Moon directions are handled; an intercardinal moonDir or journey
        /// direction always gives not good with ResultID null.
        /// </summary>
        public MoonGoodForJourney(Direction moonDir, Direction journeyDir)
        {
            // The weight of 10 is awarded only when the pairing is good; otherwise Score is 0.
            DEFSCORE = 10;
            var isGood = false;
            // Each Moon direction favours two journey directions; e.g. a northern Moon with a West
            // or South journey is good, and with North or East isGood stays false.
            if (moonDir == Direction.North)
            {
                if (journeyDir == Direction.West || journeyDir == Direction.South)
                {
                    // ResultID names the Moon's direction, not the journey's, so a good pairing
                    // under a northern Moon always reads NORTH.
                    ResultID = "NORTH";
                    isGood = true;
                }
            }
            else if (moonDir == Direction.South)
            {
                // A southern Moon favours East and North journeys, the mirror of the northern
                // case.
                if (journeyDir == Direction.East || journeyDir == Direction.North)
                {
                    ResultID = "SOUTH";
                    isGood = true;
                }
            }
            else if (moonDir == Direction.East)
            {
                // An eastern Moon favours North and West journeys.
                if (journeyDir == Direction.North || journeyDir == Direction.West)
                {
                    ResultID = "EAST";
                    isGood = true;
                }
            }
            else if (moonDir == Direction.West)
            {
                // A western Moon favours East and South journeys.
                if (journeyDir == Direction.East || journeyDir == Direction.South)
                {
                    ResultID = "WEST";
                    isGood = true;
                }
            }
            // Score and ConditionMet follow the flag only after all branches are done, so the
            // direction branches need not set them.
            if (isGood)
            {
                Score = DEFSCORE;
                ConditionMet = true;
            }
            else
            {
                Score = 0;
            }
            IsGood = isGood;
            ElementType = MuhuElem.MoonGoodForJourney;
            // False keeps this element out of the positive preference group, like the other
            // direction and penalty checks below.
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Marks a journey direction as bad for the current tithi, taken in pairs of tithis.
    /// </summary>
    public class YoginiNiwas : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        /// <summary>
        /// Mirrors the local isBad flag and equals ConditionMet after construction; JourneyDir
        /// reads it to lower a tally.
        /// </summary>
        public bool IsBad { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// tithi is a plain int, so JourneyDir can pass TithiNum in directly without an enum cast.
        /// </summary>
        public YoginiNiwas(int tithi, Direction journeyDir)
        {
            // At 20, the largest weight of any element here.
            DEFSCORE = 20;
            var isBad = false;

            // Tithis pair up by adding 8, except 8 with 30; tithis 16 to 29 match no pair, so a
            // full 1..30 count only registers bad in its first half plus 30.
            if (tithi == 1 || tithi == 9)
            {
                if (journeyDir == Direction.West || journeyDir == Direction.North)
                {
                    // ResultID is the lower tithi of the pair as text, e.g. tithi 9 with a West
                    // journey gives "1".
                    ResultID = "1";
                    isBad = true;
                }
            }
            else if (tithi == 3 || tithi == 11)
            {
                // This pair, like the 4 and 12 and the 7 and 15 pairs, is bad only for
                // intercardinal directions, which JourneyDir never passes, so those pairs never
                // lower its tallies.
                if (journeyDir == Direction.NorthWest || journeyDir == Direction.NorthEast)
                {
                    ResultID = "3";
                    isBad = true;
                }
            }
            else if (tithi == 5 || tithi == 13)
            {
                // Tithis 5 and 13 are bad toward North and East; e.g. tithi 13 going East sets
                // ResultID to "5".
                if (journeyDir == Direction.North || journeyDir == Direction.East)
                {
                    ResultID = "5";
                    isBad = true;
                }
            }
            else if (tithi == 4 || tithi == 12)
            {
                if (journeyDir == Direction.NorthEast || journeyDir == Direction.SouthEast)
                {
                    ResultID = "4";
                    isBad = true;
                }
            }
            else if (tithi == 6 || tithi == 14)
            {
                if (journeyDir == Direction.East || journeyDir == Direction.South)
                {
                    ResultID = "6";
                    isBad = true;
                }
            }
            else if (tithi == 7 || tithi == 15)
            {
                if (journeyDir == Direction.SouthEast || journeyDir == Direction.SouthWest)
                {
                    ResultID = "7";
                    isBad = true;
                }
            }
            else if (tithi == 2 || tithi == 10)
            {
                // Tithis 2 and 10 are bad toward South and West.
                if (journeyDir == Direction.South || journeyDir == Direction.West)
                {
                    ResultID = "2";
                    isBad = true;
                }
            }
            else if (tithi == 8 || tithi == 30)
            {
                // Tithi 30 joins 8 here instead of following the add-8 pattern.
                if (journeyDir == Direction.SouthWest || journeyDir == Direction.NorthWest)
                {
                    ResultID = "8";
                    isBad = true;
                }
            }

            if (isBad)
            {
                // DEFSCORE is positive here, so a bad Yogini direction adds 20 to the score;
                // callers use IsBad to tell the two apart.
                Score = DEFSCORE;
                ConditionMet = true;
            }
            else
            {
                Score = 0;
            }

            // IsBad is copied last, after Score is settled, and matches ConditionMet.
            IsBad = isBad;
            ElementType = MuhuElem.YoginiNivas;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Flags a weekday and travel direction pair as bad; the first matching branch decides the
    /// label.
    /// </summary>
    public class DishaShulDay : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public bool IsBad { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Takes the weekday and direction directly instead of a chart, so JourneyDir can test
        /// every direction for the same day.
        /// </summary>
        public DishaShulDay(DayOfWeek day, Direction dir)
        {
            // Negative weight: a hit subtracts 15; the first matching branch wins and sets
            // ResultID.
            DEFSCORE = -15;
            var isBad = false;

            // Monday appears in two branches; Monday with East stops at the first, and Monday with
            // SouthEast at the second.
            if ((day == DayOfWeek.Monday || day == DayOfWeek.Saturday) && dir == Direction.East)
            {
                ResultID = "EAST";
                isBad = true;
            }
            else if ((day == DayOfWeek.Monday || day == DayOfWeek.Thursday) && dir == Direction.SouthEast)
            {
                // This branch and the next use mixed-case labels, unlike the upper-case labels of
                // the other branches, so anything comparing ResultID must match the exact text.
                ResultID = "SouthEast";
                isBad = true;
            }
            else if (day == DayOfWeek.Thursday && dir == Direction.South)
            {
                ResultID = "South";
                isBad = true;
            }
            else if ((day == DayOfWeek.Sunday || day == DayOfWeek.Friday) &&
                     (dir == Direction.SouthWest || dir == Direction.West))
            {
                ResultID = "WEST";
                isBad = true;
            }
            else if (day == DayOfWeek.Tuesday && dir == Direction.NorthWest)
            {
                // Tuesday is bad only toward NorthWest and Wednesday only toward NorthEast, so
                // through JourneyDir those days never lower a tally.
                ResultID = "NORTHWEST";
                isBad = true;
            }
            else if (day == DayOfWeek.Wednesday && dir == Direction.NorthEast)
            {
                ResultID = "NORTHEAST";
                isBad = true;
            }

            // A hit sets Score to -15 and ConditionMet true; a miss leaves ResultID null.
            if (isBad)
            {
                Score = DEFSCORE;
                ConditionMet = true;
            }
            else
            {
                Score = 0;
            }

            IsBad = isBad;
            ElementType = MuhuElem.DishaShulaDay;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Penalises travel in the one cardinal direction linked to four specific Nakshatras.
    /// </summary>
    public class NakshatraShul : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public bool IsBad { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Takes the star and direction directly, so any combination can be tested without a chart.
        /// </summary>
        public NakshatraShul(Nakshatras nak, Direction dir)
        {
            DEFSCORE = -15;
            var isBad = false;
            // Each star is bad for one cardinal direction only; any other pairing scores 0 with
            // ResultID null.
            if (nak == Nakshatras.Jyestha && dir == Direction.East)
            {
                ResultID = "EAST";
                isBad = true;
            }
            else if (nak == Nakshatras.PurvaBhadrapad && dir == Direction.South)
            {
                ResultID = "SOUTH";
                isBad = true;
            }
            else if (nak == Nakshatras.Rohini && dir == Direction.West)
            {
                ResultID = "WEST";
                isBad = true;
            }
            else if (nak == Nakshatras.UttaraPhalguni && dir == Direction.North)
            {
                ResultID = "NORTH";
                isBad = true;
            }

            // A hit gives -15; any other star, or a listed star facing a different direction,
            // gives 0.
            if (isBad)
            {
                Score = DEFSCORE;
                ConditionMet = true;
            }
            else
            {
                Score = 0;
            }

            IsBad = isBad;
            ElementType = MuhuElem.NakshatraShula;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Penalises a clock time that falls inside a weekday-specific window measured from sunrise.
    /// </summary>
    public class VishGhatiDay : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// sunRise and time must use the same decimal-hour units as ghatiStart below; the
        /// constructor does not convert them.
        /// </summary>
        public VishGhatiDay(double sunRise, DayOfWeek day, double time)
        {
            // A negative weight, so a hit lowers the score by 10.
            DEFSCORE = -10;
            // Every DayOfWeek value is covered below, so ghati is never left at 0 for a valid day.
            var ghati = 0;
            // The days are tested with separate ifs, so all seven run; each sets ghati only for
            // its own day, and Sunday and Saturday share 20.
            if (day == DayOfWeek.Sunday)
            {
                ghati = 20;
            }

            if (day == DayOfWeek.Monday)
            {
                ghati = 2;
            }

            if (day == DayOfWeek.Tuesday)
            {
                ghati = 12;
            }

            if (day == DayOfWeek.Wednesday)
            {
                ghati = 10;
            }

            if (day == DayOfWeek.Thursday)
            {
                ghati = 7;
            }

            if (day == DayOfWeek.Friday)
            {
                ghati = 5;
            }

            if (day == DayOfWeek.Saturday)
            {
                ghati = 20;
            }

            // The weekday's ghati times 24 gives minutes; their whole hours are added to sunrise,
            // and the remaining minutes are scaled into a hundredths-style remainder; e.g. ghati 2
            // gives 48, so start is sunrise + 0 + 0.48.
            double minutes = (ghati * 24);
            // The int cast truncates, so only whole hours go into the first term; e.g. ghati 7
            // gives 168 minutes and adds 2 there, and ghati 20 gives 480 minutes and adds 8.
            var ghatiStart = (sunRise + (int)(minutes / 60)) + ((Functions.Fract(minutes / 60) * 60.0) / 100.0);
            // because around it is bad
            var ghatiEnd = ghatiStart + 1.6;

            // The window is closed at both ends and 1.6 wide in the same units as sunRise and
            // time.
            if (time >= ghatiStart && time <= ghatiEnd)
            {
                ResultID = "BAD";
                Score = DEFSCORE;
                ConditionMet = true;
            }
            else
            {
                // Outside the window ResultID stays null and ConditionMet false.
                Score = 0;
            }

            ElementType = MuhuElem.VishGhatiDay;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Penalises the muhurtha clock time when it falls inside a window derived from the Moon-Sun
    /// elongation and the tithi.
    /// </summary>
    public class VishGhatiTithi : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Everything comes from the one muhurtha chart: both longitudes, the tithi and the clock
        /// time.
        /// </summary>
        public VishGhatiTithi(BasicAstroFactors muhuBasics)
        {
            DEFSCORE = -10;
            // The wrap by 360 below treats these positions as degrees on a 360-degree circle.
            var moonLong = muhuBasics.GetPlanetPos(PlanetEnu.Moon);
            var sunLong = muhuBasics.GetPlanetPos(PlanetEnu.Sun);
            // The window is compared against the chart's clock time in decimal hours, e.g. 14:30
            // gives 14.5.
            var birthTime = muhuBasics.CalcBase.BirthDetails.GetBirthDate().Hour +
                            (muhuBasics.CalcBase.BirthDetails.GetBirthDate().Minute / 60.0);
            // Copied to a local so the fold from 16..30 to 1..15 below leaves the chart's TithiNum
            // untouched.
            var muhuTithi = muhuBasics.TithiNum;
            var tithiCalcValue = 0;
            // Folds the Moon-Sun elongation into 0..180 so both lunar halves use the same table;
            // e.g. 250 - 20 = 230, which becomes 50.
            var diff = moonLong - sunLong;
            if (diff < 0)
            {
                diff += 360;
            }

            if (diff > 180)
            {
                // A difference of exactly 180 is not reduced, so diff ends between 0 and 180
                // inclusive.
                diff -= 180;
            }

            // Maps tithis 16..30 onto 1..15 so the table below covers both halves; a value outside
            // 1..30 leaves the multiplier at 0 and the window starts at 0.
            if (muhuTithi > 15)
            {
                muhuTithi -= 15;
            }

            // The table is not one-to-one: tithis 2 and 6 share 5, tithis 3, 8 and 15 share 8, and
            // tithis 4, 9 and 14 share 7.
            if (muhuTithi == 1)
            {
                tithiCalcValue = 15;
            }

            if (muhuTithi == 2)
            {
                tithiCalcValue = 5;
            }

            if (muhuTithi == 3)
            {
                tithiCalcValue = 8;
            }

            if (muhuTithi == 4)
            {
                tithiCalcValue = 7;
            }

            if (muhuTithi == 5)
            {
                tithiCalcValue = 6;
            }

            if (muhuTithi == 6)
            {
                tithiCalcValue = 5;
            }

            if (muhuTithi == 7)
            {
                tithiCalcValue = 4;
            }

            if (muhuTithi == 8)
            {
                tithiCalcValue = 8;
            }

            if (muhuTithi == 9)
            {
                tithiCalcValue = 7;
            }

            if (muhuTithi == 10)
            {
                // Tithi 10 and, after folding, tithi 25 both use 10; e.g. a diff of 60 gives 60 *
                // 10 / 60 = 10 ghatis for the start.
                tithiCalcValue = 10;
            }

            if (muhuTithi == 11)
            {
                tithiCalcValue = 3;
            }

            if (muhuTithi == 12)
            {
                tithiCalcValue = 13;
            }

            if (muhuTithi == 13)
            {
                tithiCalcValue = 14;
            }

            if (muhuTithi == 14)
            {
                tithiCalcValue = 7;
            }

            if (muhuTithi == 15)
            {
                tithiCalcValue = 8;
            }

            // Window start in ghatis is elongation times table value over 60; e.g. 50 * 5 / 60 is
            // about 4.17 ghatis, and the window spans 4 ghatis from there.
            var deg2 = diff * tithiCalcValue;
            // Dividing by 60.0 keeps the result a double, so fractional ghatis survive.
            deg2 /= 60.0;

            var ghatiStart = deg2;
            // because around it is bad
            var ghatiEnd = deg2 + 4.0;

            // Transfer to date
            ghatiStart = Functions.GhatiToHours(ghatiStart);
            // Both ends go through the same conversion so they share the hour units of birthTime.
            ghatiEnd = Functions.GhatiToHours(ghatiEnd);
            // Both ends are inclusive; when no window matches, Score keeps its default of 0 and
            // ResultID stays null.
            if (birthTime >= ghatiStart && birthTime <= ghatiEnd)
            {
                ResultID = "BAD";
                Score = DEFSCORE;
                ConditionMet = true;
            }

            // ElementType and AffectsMaxScore are set whether or not the window matched.
            ElementType = MuhuElem.VishGhatiTithi;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Penalises a Bhadra tithi, taking the tithi from the chart instead of from the caller.
    /// </summary>
    public class BhadraBad : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Unlike Bhadra, which receives a Tithi value, this reads TithiNum from the chart, so the
        /// two can disagree if the caller passes Bhadra a different tithi.
        /// </summary>
        public BhadraBad(BasicAstroFactors muhuBasics)
        {
            DEFSCORE = -10;
            // The tithi number is cast straight into the Tithi enum, so the numbering of TithiNum
            // and the enum must line up.
            if (Functions.GetTithiType((HoroCalc.Tithi)muhuBasics.TithiNum) == TithiType.Bhadra)
            {
                ResultID = "BAD";
                ConditionMet = true;
                // A hit subtracts 10 and labels BAD; a miss leaves ResultID null.
                Score = DEFSCORE;
            }
            else
            {
                Score = 0;
            }

            ElementType = MuhuElem.BhadraBad;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Penalises a muhurtha in which both Jupiter and Venus are combust.
    /// </summary>
    public class JupVenCombust : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        public JupVenCombust(BasicAstroFactors muhuBasics)
        {
            DEFSCORE = -15;
            // Both Jupiter and Venus must be combust; either one alone scores 0.
            if (muhuBasics.IsPlanetCombust(PlanetEnu.Jupiter) && muhuBasics.IsPlanetCombust(PlanetEnu.Venus))
            {
                // Reached only when IsPlanetCombust is true for both planets; the check is done by
                // that method, not here.
                ResultID = "BAD";
                ConditionMet = true;
                Score = DEFSCORE;
            }
            else
            {
                Score = 0;
            }

            ElementType = MuhuElem.JupVenCombus;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Penalises the moment when the chart reports the earth as sleeping.
    /// </summary>
    public class EarthSleeping : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// The test lies entirely inside IsEarthSleeping; this class only turns its answer into -10
        /// and BAD.
        /// </summary>
        public EarthSleeping(BasicAstroFactors muhuBasics)
        {
            DEFSCORE = -10;
            if (muhuBasics.IsEarthSleeping())
            {
                ResultID = "BAD";
                ConditionMet = true;
                Score = DEFSCORE;
            }
            else
            {
                Score = 0;
            }

            ElementType = MuhuElem.EarthSleeping;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Penalises the muhurtha when Jupiter's sign is Capricorn.
    /// </summary>
    public class JupiterInCapricorn : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        public JupiterInCapricorn(BasicAstroFactors muhuBasics)
        {
            DEFSCORE = -10;
            // Jupiter in Capricorn alone triggers the penalty, regardless of any other placement.
            if (muhuBasics.GetPlanetSign(PlanetEnu.Jupiter) == Sign.Capricorn)
            {
                ResultID = "BAD";
                ConditionMet = true;
                Score = DEFSCORE;
            }
            else
            {
                // Any other sign for Jupiter scores 0 with ConditionMet false.
                Score = 0;
            }

            ElementType = MuhuElem.JupiterInCapricorn;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Fails the muhurtha chart when any planet, or the ascendant's lord, sits in a house listed
    /// for it below.
    /// </summary>
    public class LagnaShuddhi : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        /// <summary>
        /// Each planet's house in the muhurtha chart is cast to int so the is patterns below can
        /// compare plain house numbers.
        /// </summary>
        public LagnaShuddhi(BasicAstroFactors muhuBasics)
        {
            DEFSCORE = -10;

            var muhuSun = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Sun);
            var muhuMoon = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Moon);
            var muhuMars = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Mars);
            var muhuMercury = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Mercury);
            var muhuJupiter = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Jupiter);
            var muhuVenus = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Venus);
            var muhuSaturn = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Saturn);
            var muhuRahu = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Rahu);
            var muhuKetu = (int)muhuBasics.GetPlanetHouse(PlanetEnu.Ketu);

            // The ascendant lord's own house is checked too, so a lord in the 6th or 8th fails the
            // chart.
            var lagnaLord = muhuBasics.GetHouseLord(House.First);
            // The lord comes from the muhurtha chart, so its house is judged in the same chart as
            // the planets above.
            var lagnaLordHouse = (int)muhuBasics.GetPlanetHouse(lagnaLord);

            // Any single placement listed here marks the chart bad; the checks are not weighted
            // against one another.
            if (muhuSun is 1 or 7 ||
                (muhuMoon is 1 or 6 or 7 or 8) ||
                muhuMars is 1 or 7 or 8 or 10 ||
                muhuMercury is 7 or 8 ||
                muhuJupiter is 7 or 8 ||
                (muhuVenus is 3 or 6 or 7 or 8) ||
                (muhuSaturn is 1 or 7 or 12) ||
                (muhuRahu is 1 or 7) ||
                (muhuKetu is 1 or 7) ||
                (lagnaLordHouse is 6 or 8))
            {
                // Example: a chart whose only flaw is Venus in house 3 still lands here with the
                // full -10.
                ResultID = "BAD";
                ConditionMet = true;
                Score = DEFSCORE;
            }
            else
            {
                // Reached only when none of the ten conditions holds.
                Score = 0;
            }

            ElementType = MuhuElem.LagnaShuddhi;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Rewards the Sun's sign when its inclusive count from the natal Moon's sign is one of 1, 3, 6
    /// or 10.
    /// </summary>
    public class SunTransit : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        /// <summary>
        /// Needs both charts: the natal chart gives the reference Moon sign and the muhurtha chart
        /// the transiting Sun.
        /// </summary>
        public SunTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            // Every transit element uses this same weight of 5.
            DEFSCORE = 5;

            // Transit counts use signs, not houses, counted inclusively from the natal Moon sign,
            // so the same sign gives 1.
            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuSunSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Sun);

            var diffCalc = 0;
            // Wraps the count around the zodiac; e.g. natal Moon 10 and Sun 2 gives 12 - 8 + 1 =
            // 5, while 2 and 10 gives 9.
            if (natalMoonSign > muhuSunSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuSunSign)) + 1;
            }
            else
            {
                diffCalc = (muhuSunSign - natalMoonSign) + 1;
            }

            // Outside these counts Score and ResultID keep their defaults (0 and null) and
            // ConditionMet stays false.
            if (diffCalc is 1 or 3 or 6 or 10)
            {
                ResultID = "GOOD";
                Score = DEFSCORE;
                ConditionMet = true;
            }
            // Set whether or not the count qualified.
            ElementType = MuhuElem.SunTransit;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Rewards the muhurtha Moon's sign by its count from the natal Moon's sign.
    /// </summary>
    public class MoonTransit : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        /// <summary>
        /// Argument order is muhurtha first and birth second, as in the other transit checks.
        /// </summary>
        public MoonTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuMoonSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Moon);

            var diffCalc = 0;
            // Same wrap as SunTransit; e.g. natal Moon 12 and muhurtha Moon 1 give 12 - 11 + 1 =
            // 2, which does not score.
            if (natalMoonSign > muhuMoonSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuMoonSign)) + 1;
            }
            else
            {
                diffCalc = (muhuMoonSign - natalMoonSign) + 1;
            }

            // The Moon also accepts 7 and 11 besides the Sun's set, so six of the twelve counts
            // score; others leave ResultID null.
            if (diffCalc is 1 or 3 or 6 or 7 or 10 or 11)
            {
                ResultID = "GOOD";
                Score = DEFSCORE;
                ConditionMet = true;
            }
            ElementType = MuhuElem.MoonTransit;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Scores Mars's sign by its count from the natal Moon's sign and labels both outcomes.
    /// </summary>
    public class MarsTransit : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        public MarsTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuMarsSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Mars);

            var diffCalc = 0;
            // e.g. natal Moon 4 and Mars 6 give 6 - 4 + 1 = 3, which scores; Mars 4 gives 1, which
            // does not.
            if (natalMoonSign > muhuMarsSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuMarsSign)) + 1;
            }
            else
            {
                diffCalc = (muhuMarsSign - natalMoonSign) + 1;
            }

            // Unlike the Sun, Saturn, Rahu and Ketu checks, a miss here is reported as BAD with
            // ConditionMet still true.
            if (diffCalc is 3 or 6 or 11)
            {
                ResultID = "GOOD";
                Score = DEFSCORE;
                ConditionMet = true;
            }
            else
            {
                // The miss branch sets ConditionMet true as well, so here that flag only shows the
                // check ran.
                ResultID = "BAD";
                Score = 0;
                ConditionMet = true;
            }

            ElementType = MuhuElem.MarsTransit;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Uses the same counts and outcomes as MarsTransit; only the ElementType differs.
    /// </summary>
    public class MarsTransitGirl : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        public MarsTransitGirl(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuMarsSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Mars);

            var diffCalc = 0;
            if (natalMoonSign > muhuMarsSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuMarsSign)) + 1;
            }
            else
            {
                diffCalc = (muhuMarsSign - natalMoonSign) + 1;
            }

            if (diffCalc is 3 or 6 or 11)
            {
                ResultID = "GOOD";
                Score = DEFSCORE;
                ConditionMet = true;
            }
            else
            {
                // As in MarsTransit, a miss still sets ConditionMet true with BAD and 0.
                ResultID = "BAD";
                Score = 0;
                ConditionMet = true;
            }

            // The separate ElementType is the one thing that tells this result apart from
            // MarsTransit.
            ElementType = MuhuElem.MarsTransitGirl;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Uses the same favourable counts, 3, 6 and 11, as Mars but leaves a miss at Score 0, ResultID
    /// null and ConditionMet false.
    /// </summary>
    public class SaturnTransit : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        public SaturnTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuSaturnSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Saturn);

            var diffCalc = 0;
            // e.g. natal Moon 3 and Saturn 3 give a count of 1, which is a miss.
            if (natalMoonSign > muhuSaturnSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuSaturnSign)) + 1;
            }
            else
            {
                diffCalc = (muhuSaturnSign - natalMoonSign) + 1;
            }

            if (diffCalc is 3 or 6 or 11)
            {
                ResultID = "GOOD";
                Score = DEFSCORE;
                ConditionMet = true;
            }

            ElementType = MuhuElem.SaturnTransit;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Applies the SaturnTransit counting and favourable set to Rahu's sign.
    /// </summary>
    public class RahuTransit : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        public RahuTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuRahuSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Rahu);

            var diffCalc = 0;
            if (natalMoonSign > muhuRahuSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuRahuSign)) + 1;
            }
            else
            {
                diffCalc = (muhuRahuSign - natalMoonSign) + 1;
            }

            // Only counts 3, 6 and 11 assign anything; all other counts keep the defaults.
            if (diffCalc is 3 or 6 or 11)
            {
                ResultID = "GOOD";
                Score = DEFSCORE;
                ConditionMet = true;
            }

            ElementType = MuhuElem.RahuTransit;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Applies the same counting and favourable set to Ketu's sign.
    /// </summary>
    public class KetuTransit : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        public KetuTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuKetuSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Ketu);

            var diffCalc = 0;
            if (natalMoonSign > muhuKetuSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuKetuSign)) + 1;
            }
            else
            {
                diffCalc = (muhuKetuSign - natalMoonSign) + 1;
            }

            // A count of 3, 6 or 11 gives 5 and GOOD; anything else keeps the defaults.
            if (diffCalc is 3 or 6 or 11)
            {
                ResultID = "GOOD";
                Score = DEFSCORE;
                ConditionMet = true;
            }

            ElementType = MuhuElem.KetuTransit;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Rewards Mercury's sign by its count from the natal Moon's sign.
    /// </summary>
    public class MercuryTransit : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        public MercuryTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuMercurySign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Mercury);

            var diffCalc = 0;
            // e.g. natal Moon 9 and Mercury 1 give 12 - 8 + 1 = 5, an odd count that does not
            // score.
            if (natalMoonSign > muhuMercurySign)
            {
                diffCalc = (12 - (natalMoonSign - muhuMercurySign)) + 1;
            }
            else
            {
                diffCalc = (muhuMercurySign - natalMoonSign) + 1;
            }

            // Mercury favours the even counts 2 to 10 plus 11; other counts leave ResultID null.
            if (diffCalc is 2 or 4 or 6 or 8 or 10 or 11)
            {
                ResultID = "GOOD";
                Score = DEFSCORE;
                ConditionMet = true;
            }

            ElementType = MuhuElem.MercuryTransit;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Rewards Jupiter's sign by its count from the natal Moon's sign.
    /// </summary>
    public class JupiterTransit : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        public JupiterTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuJupiterSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Jupiter);

            var diffCalc = 0;
            // e.g. natal Moon 6 and Jupiter 12 give 12 - 6 + 1 = 7, which scores.
            if (natalMoonSign > muhuJupiterSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuJupiterSign)) + 1;
            }
            else
            {
                diffCalc = (muhuJupiterSign - natalMoonSign) + 1;
            }

            // Jupiter favours counts 2, 5, 7, 9 and 11, which differs from the 3, 6, 11 set used
            // for malefics.
            if (diffCalc is 2 or 5 or 7 or 9 or 11)
            {
                ResultID = "GOOD";
                Score = DEFSCORE;
                ConditionMet = true;
            }

            ElementType = MuhuElem.JupiterTransit;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Uses the same rules as VenusTransit; only the ElementType differs.
    /// </summary>
    public class VenusTransitBoy : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        public VenusTransitBoy(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuVenusSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Venus);

            var diffCalc = 0;
            // e.g. natal Moon 5 and Venus 10 give 10 - 5 + 1 = 6, which falls to the default
            // branch as BAD.
            if (natalMoonSign > muhuVenusSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuVenusSign)) + 1;
            }
            else
            {
                diffCalc = (muhuVenusSign - natalMoonSign) + 1;
            }

            // Counts 6, 7 and 10 fall to the default branch and give BAD with score 0;
            // ConditionMet is true in every case.
            switch (diffCalc)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                case 12:
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                    break;
                default:
                    ResultID = "BAD";
                    Score = 0;
                    ConditionMet = true;
                    break;
            }

            ElementType = MuhuElem.VenusTransitBoy;
            AffectsMaxScore = false;
        }
    }
    /// <summary>
    /// Rewards Venus's sign for every count except 6, 7 and 10, labelling both outcomes.
    /// </summary>
    public class VenusTransit : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }
        public VenusTransit(BasicAstroFactors muhuBasics, BasicAstroFactors birthBasics)
        {
            DEFSCORE = 5;

            var natalMoonSign = (int)birthBasics.GetPlanetSign(PlanetEnu.Moon);
            var muhuVenusSign = (int)muhuBasics.GetPlanetSign(PlanetEnu.Venus);

            var diffCalc = 0;
            if (natalMoonSign > muhuVenusSign)
            {
                diffCalc = (12 - (natalMoonSign - muhuVenusSign)) + 1;
            }
            else
            {
                diffCalc = (muhuVenusSign - natalMoonSign) + 1;
            }

            // With both sign numbers in one twelve-wide range, the count lies in 1 to 12, so only
            // 6, 7 and 10 reach the default branch.
            switch (diffCalc)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 11:
                case 12:
                    ResultID = "GOOD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                    break;
                default:
                    ResultID = "BAD";
                    Score = 0;
                    ConditionMet = true;
                    break;
            }

            // This ElementType is the one difference from VenusTransitBoy.
            ElementType = MuhuElem.VenusTransit;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Reports a direction derived from the Sun's sign without changing the score.
    /// </summary>
    public class Rahumukh : ElementScore
    {
        /// <summary>
        /// A public field rather than a property; it keeps Direction's default unless the Sun sign
        /// falls in one of the four groups below.
        /// </summary>
        public Direction SafeDirection;
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        public Rahumukh(BasicAstroFactors muhuBasics)
        {
            // A weight of 0, so this element carries only the direction label and ResultID.
            DEFSCORE = 0;
            var sunRaasi = (int)muhuBasics.GetPlanetSign(PlanetEnu.Sun);

            // Sign numbers are grouped in threes; a number outside 1..12 leaves SafeDirection at
            // its default and ResultID null, yet ConditionMet is still true.
            if (new List<int> { 5, 6, 7 }.Contains(sunRaasi))
            {
                // e.g. the Sun in sign 6 gives SouthEast.
                SafeDirection = Direction.SouthEast;
                ResultID = "SOUTHEAST";
            }
            else if (new List<int> { 2, 3, 4 }.Contains(sunRaasi))
            {
                SafeDirection = Direction.SouthWest;
                ResultID = "SOUTHWEST";
            }
            else if (new List<int> { 11, 12, 1 }.Contains(sunRaasi))
            {
                SafeDirection = Direction.NorthWest;
                ResultID = "NORTHWEST";
            }
            else if (new List<int> { 8, 9, 10 }.Contains(sunRaasi))
            {
                SafeDirection = Direction.NorthEast;
                ResultID = "NORTHEAST";
            }

            // Set after the groups regardless of which matched, so ConditionMet cannot show
            // whether a direction was found.
            ConditionMet = true;
            Score = DEFSCORE;

            ElementType = MuhuElem.RahuMukh;
            AffectsMaxScore = false;
        }
    }

    /// <summary>
    /// Penalises the Sun in signs 4 to 8, narrowed by tithi at the two boundary signs.
    /// </summary>
    public class Harishayan : ElementScore
    {
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        /// <summary>
        /// Initialised to an empty string, so a miss here leaves an empty label rather than null.
        /// </summary>
        public override string ResultID { get; set; } = "";

        public Harishayan(BasicAstroFactors muhuBasics)
        {
            DEFSCORE = -15;
            var sunRaasi = (int)muhuBasics.GetPlanetSign(PlanetEnu.Sun);
            var condition = false;

            // Sign 4 is bad only from tithi 11 on, signs 5 to 7 always, and sign 8 only up to
            // tithi 11, so tithi 11 is bad in both boundary signs.
            if (sunRaasi == 4)
            {
                // e.g. sign 4 with tithi 10 is not bad, but tithi 11 is.
                if (muhuBasics.TithiNum >= 11)
                {
                    condition = true;
                }
            }
            else if (sunRaasi is 5 or 6 or 7)
            {
                condition = true;
            }
            else if (sunRaasi == 8)
            {
                // In sign 8, tithis above 11, such as 12, escape the penalty.
                if (muhuBasics.TithiNum <= 11)
                {
                    condition = true;
                }
            }
            // A miss leaves Score at 0 and ConditionMet false; only the bad case assigns them.
            if (condition)
            {
                ResultID = "BAD";
                ConditionMet = true;
                Score = DEFSCORE;
            }
            ElementType = MuhuElem.HariShayan;
            AffectsMaxScore = false;
        }
    }

    public class JourneyDir : ElementScore
    {
        /// <summary>
        /// Net tallies per direction: +1 for a favourable Moon, -1 for each Yogini or Disha Shul
        /// hit, so each ends between -2 and +1.
        /// </summary>
        public int East;
        public int West;
        public int South;
        public int North;
        public override int DEFSCORE { get; set; }
        public override int Score { get; set; }
        public override MuhuElem ElementType { get; set; }
        public override bool AffectsMaxScore { get; set; }
        public override bool ConditionMet { get; set; }
        public override string ResultID { get; set; }

        /// <summary>
        /// Builds a net tally per cardinal direction from three checks; the element itself scores 0
        /// and never affects the maximum score.
        /// </summary>
        public JourneyDir(BasicAstroFactors muhu)
        {
            // The element itself is worth 0; only the four tallies carry information.
            DEFSCORE = 0;
            // Moon
            var good = new MoonGoodForJourney(muhu.GetPlanetDirectionEWNS(PlanetEnu.Moon), Direction.North);
            if (good.IsGood) { North++; }
            // e.g. a Moon in the North raises only West and South.
            good = new MoonGoodForJourney(muhu.GetPlanetDirectionEWNS(PlanetEnu.Moon), Direction.South);
            if (good.IsGood) { South++; }
            good = new MoonGoodForJourney(muhu.GetPlanetDirectionEWNS(PlanetEnu.Moon), Direction.East);
            if (good.IsGood) { East++; }
            good = new MoonGoodForJourney(muhu.GetPlanetDirectionEWNS(PlanetEnu.Moon), Direction.West);
            if (good.IsGood) { West++; }

            // Yogini
            var yogi = new YoginiNiwas(muhu.TithiNum, Direction.North);
            if (yogi.IsBad) { North--; }
            yogi = new YoginiNiwas(muhu.TithiNum, Direction.South);
            if (yogi.IsBad) { South--; }
            yogi = new YoginiNiwas(muhu.TithiNum, Direction.East);
            if (yogi.IsBad) { East--; }
            yogi = new YoginiNiwas(muhu.TithiNum, Direction.West);
            if (yogi.IsBad) { West--; }

            // Dishashul
            var dishShul = new DishaShulDay(muhu.CalcBase.BirthDetails.GetBirthDate().DayOfWeek, Direction.North);
            if (dishShul.IsBad) { North--; }
            dishShul = new DishaShulDay(muhu.CalcBase.BirthDetails.GetBirthDate().DayOfWeek, Direction.South);
            if (dishShul.IsBad) { South--; }
            dishShul = new DishaShulDay(muhu.CalcBase.BirthDetails.GetBirthDate().DayOfWeek, Direction.East);
            if (dishShul.IsBad) { East--; }
            // After this last check the constructor ends without setting Score, ResultID,
            // ElementType or AffectsMaxScore, so they keep their defaults of 0, null, the enum's
            // default value and false.
            dishShul = new DishaShulDay(muhu.CalcBase.BirthDetails.GetBirthDate().DayOfWeek, Direction.West);
            if (dishShul.IsBad) { West--; }
        }
    }
}
