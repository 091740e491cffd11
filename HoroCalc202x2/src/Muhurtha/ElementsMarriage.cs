/*
 * Evaluates marriage-timing rules against chart data from BasicAstroFactors, one nested
 * ElementScore subclass per rule. Each subclass does all its work in its constructor: it reads
 * nakshatras, signs, houses, degrees, the yoga or the tithi, decides whether its condition holds,
 * and fills Score, ResultID, ConditionMet, ElementType and AffectsMaxScore. Most rules penalise
 * with a DEFSCORE of -5 and report "BAD" or "GOOD". VishwaBala instead grades a weighted total
 * into positive bands, and the two Tribala rules take a second chart and count from its Moon sign.
 * The rules only read their inputs and share no state, so they can be built in any order.
 */
using System.Collections.Generic;
using System.Linq;
using static HoroCalc202x2.HoroCalc;
using HoroCalc202x2.Muhurtha.Score;

namespace HoroCalc202x2.Muhurtha
{
    /// <summary>
    /// Serves only as a container for the rule classes and holds no state of its own.
    /// </summary>
    public class ElementsMarriage
    {
        public ElementsMarriage() { }
        /// <summary>
        /// Flags Latta when the Moon's nakshatra sits at a fixed count from another planet's
        /// nakshatra.
        /// </summary>
        public class Latta : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public Latta(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
				bool lattaFound = false;
				// Nakshatras are cast to int so that offsets can be added before
				// Functions.Expunger reduces each total with 27.
				int moonNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Moon));
				int sunNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Sun));
				int satNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Saturn));
				int jupNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Jupiter));
				int marNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Mars));
				int mercNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Mercury));
				int rahNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Rahu));
				int venNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Venus));
				// Each check below adds the planet's offset and one to its nakshatra number.
				// Offsets are positive for the Sun (12), Saturn (8), Jupiter (6) and Mars (3), and
				// negative for Mercury (7), Rahu (9) and Venus (5). Ketu (22) counts only when the
				// Moon's position is at most 180. For the Sun in nakshatra 4, the value passed on
				// is 4 + 12 + 1 = 17. Any number of matches sets the same single flag.
				int ketNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Ketu));
				//sun
				if (moonNak == Functions.Expunger<int>(sunNak + 12 + 1, 27))
				{ lattaFound = true; }
				//sat
				if (moonNak == Functions.Expunger<int>(satNak + 8 + 1, 27))
				{ lattaFound = true; }
				//jup
				if (moonNak == Functions.Expunger<int>(jupNak + 6 + 1, 27))
				{ lattaFound = true; }
				//mars
				if (moonNak == Functions.Expunger<int>(marNak + 3 + 1, 27))
				{ lattaFound = true; }
				//mercury
                if (moonNak == Functions.Expunger<int>(mercNak - 7 + 1, 27))
                { lattaFound = true; }
                //rahu
                if (moonNak == Functions.Expunger<int>(rahNak - 9 + 1, 27))
                { lattaFound = true; }
                //venus
                if (moonNak == Functions.Expunger<int>(venNak - 5 + 1, 27))
                { lattaFound = true; }
                //special
                if ((muhurtha.GetPlanetPos(PlanetEnu.Moon) <= 180.00) && moonNak == Functions.Expunger<int>(ketNak - 22 + 1, 27))
                { lattaFound = true; }
                // Only a match writes the result. With no match, Score, ResultID and ConditionMet
                // keep their defaults of 0, null and false, unlike rules such as Paat that write
                // GOOD.
                if (lattaFound)
                {
                    ResultID = "BAD";
                    Score = DEFSCORE;
                    ConditionMet = true;
                }
                //common
                ElementType = MuhuElem.LattaDosh;
                AffectsMaxScore = false;
            }

		}
        /// <summary>
        /// Flags Paat from a fixed table. For each of eleven Moon nakshatras, six Sun nakshatras
        /// make the pair bad; every other Moon nakshatra is good.
        /// </summary>
        public class Paat : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public Paat(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
				bool badFound = false;
				// Values are compared as enum members, so no numeric offset or wrap is involved.
				Nakshatras moonNak = muhurtha.GetPlanetNakshatra(PlanetEnu.Moon);
				Nakshatras sunNak = muhurtha.GetPlanetNakshatra(PlanetEnu.Sun);
				// The else-if chain checks only the branch for the Moon's own nakshatra. A Sun
				// nakshatra outside that branch's cases leaves badFound false. Some branches
				// include the Moon's own nakshatra, so the Moon and Sun both in MrigShiras is bad.
				if (moonNak == Nakshatras.Rohini)
				{
					switch (sunNak)
					{
						case Nakshatras.Aridra:
						case Nakshatras.Punarvasu:
						case Nakshatras.PurvaPhalguni:
						case Nakshatras.Chitra:
						case Nakshatras.Mula:
						case Nakshatras.Shatbhisha:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.MrigShiras)
				{
					switch (sunNak)
					{
						case Nakshatras.MrigShiras:
						case Nakshatras.Aridra:
						case Nakshatras.Magha:
						case Nakshatras.Hasta:
						case Nakshatras.Jyestha:
						case Nakshatras.Dhanistha:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.Magha)
				{
					switch (sunNak)
					{
						case Nakshatras.Ashwini:
						case Nakshatras.MrigShiras:
						case Nakshatras.Pushya:
						case Nakshatras.Hasta:
						case Nakshatras.Jyestha:
						case Nakshatras.Revati:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.UttaraPhalguni)
				{
					switch (sunNak)
					{
						case Nakshatras.Krittika:
						case Nakshatras.Aridra:
						case Nakshatras.PurvaPhalguni:
						case Nakshatras.UttaraPhalguni:
						case Nakshatras.Vishaka:
						case Nakshatras.PurvaBhadrapad:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.Hasta)
				{
					switch (sunNak)
					{
						case Nakshatras.Bharani:
						case Nakshatras.MrigShiras:
						case Nakshatras.Magha:
						case Nakshatras.Swati:
						case Nakshatras.Shatbhisha:
						case Nakshatras.PurvaBhadrapad:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.Swati)
				{
					switch (sunNak)
					{
						case Nakshatras.Krittika:
						case Nakshatras.Pushya:
						case Nakshatras.Hasta:
						case Nakshatras.Shravana:
						case Nakshatras.Dhanistha:
						case Nakshatras.Revati:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.Anuradha)
				{
					switch (sunNak)
					{
						case Nakshatras.Ashwini:
						case Nakshatras.Aridra:
						case Nakshatras.PurvaPhalguni:
						case Nakshatras.Purvashada:
						case Nakshatras.Uttarashada:
						case Nakshatras.PurvaBhadrapad:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.Mula)
				{
					switch (sunNak)
					{
						case Nakshatras.Rohini:
						case Nakshatras.Ashlesha:
						case Nakshatras.Jyestha:
						case Nakshatras.Mula:
						case Nakshatras.Dhanistha:
						case Nakshatras.UttaraBhadrapad:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.Uttarashada)
				{
					switch (sunNak)
					{
						case Nakshatras.Bharani:
						case Nakshatras.Punarvasu:
						case Nakshatras.Vishaka:
						case Nakshatras.Anuradha:
						case Nakshatras.Uttarashada:
						case Nakshatras.Shatbhisha:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.UttaraBhadrapad)
				{
					switch (sunNak)
					{
						case Nakshatras.Bharani:
						case Nakshatras.PurvaPhalguni:
						case Nakshatras.UttaraPhalguni:
						case Nakshatras.Vishaka:
						case Nakshatras.Mula:
						case Nakshatras.Shatbhisha:
							badFound = true;
							break;
					}
				}
				else if (moonNak == Nakshatras.Revati)
				{
					switch (sunNak)
					{
						case Nakshatras.Ashwini:
						case Nakshatras.Magha:
						case Nakshatras.PurvaPhalguni:
						case Nakshatras.Swati:
						case Nakshatras.Jyestha:
						case Nakshatras.Dhanistha:
							badFound = true;
							break;
					}
				}
                // Unlike Latta, both outcomes set ConditionMet to true, and a good pairing scores
                // 0.
                if (badFound)
				{
					ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
				}
				else
				{
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
				}
                // ElementType is PattaDosh here, so callers that match on ElementType see that
                // value rather than the class name.
                ElementType = MuhuElem.PattaDosh;
                AffectsMaxScore = false;
            }
		}
        /// <summary>
        /// Flags a conjunction: if any of eight listed planets shares the Moon's nakshatra, the
        /// result is bad.
        /// </summary>
        public class Yuti : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public Yuti(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
				Nakshatras moonNak = muhurtha.GetPlanetNakshatra(PlanetEnu.Moon);
				// This group and the Mercury/Jupiter group below lead to the same penalty. The
				// split only separates the checks, so moving a planet between them changes
				// nothing.
				if (muhurtha.GetPlanetNakshatra(PlanetEnu.Sun) == moonNak || muhurtha.GetPlanetNakshatra(PlanetEnu.Mars) == moonNak || muhurtha.GetPlanetNakshatra(PlanetEnu.Saturn) == moonNak
					|| muhurtha.GetPlanetNakshatra(PlanetEnu.Rahu) == moonNak || muhurtha.GetPlanetNakshatra(PlanetEnu.Ketu) == moonNak || muhurtha.GetPlanetNakshatra(PlanetEnu.Venus) == moonNak)
				{
					ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
                else if (muhurtha.GetPlanetNakshatra(PlanetEnu.Mercury) == moonNak || muhurtha.GetPlanetNakshatra(PlanetEnu.Jupiter) == moonNak)
				{
					ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
				else
				{
					// Reached only when none of the eight planets shares the Moon's nakshatra.
					ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                ElementType = MuhuElem.YutiDosha;
                AffectsMaxScore = false;
            }
		}
        /// <summary>
        /// Flags Vedha when any planet in the Sun-to-Ketu loop occupies the nakshatra paired with
        /// the Moon's.
        /// </summary>
        public class Vedha : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public Vedha(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
				Nakshatras moonNak = muhurtha.GetPlanetNakshatra(PlanetEnu.Moon);
				//Grouping
				Dictionary<Nakshatras, Nakshatras> vedhaNaks = new Dictionary<Nakshatras, Nakshatras>
				{
					{ Nakshatras.Ashwini, Nakshatras.PurvaPhalguni }, { Nakshatras.Bharani, Nakshatras.Anuradha }, { Nakshatras.Krittika, Nakshatras.Vishaka },
					{ Nakshatras.Rohini, Nakshatras.Abhijit }, { Nakshatras.MrigShiras, Nakshatras.Uttarashada }, { Nakshatras.Aridra, Nakshatras.Purvashada },
					{ Nakshatras.Punarvasu, Nakshatras.Mula }, { Nakshatras.Pushya, Nakshatras.Jyestha }, { Nakshatras.Ashlesha, Nakshatras.Dhanistha },
					{ Nakshatras.Magha, Nakshatras.Shravana }, { Nakshatras.PurvaPhalguni, Nakshatras.Ashwini }, { Nakshatras.UttaraPhalguni, Nakshatras.Revati },
					{ Nakshatras.Hasta, Nakshatras.UttaraBhadrapad }, { Nakshatras.Chitra, Nakshatras.PurvaBhadrapad }, { Nakshatras.Swati, Nakshatras.Shatbhisha },
					{ Nakshatras.Vishaka, Nakshatras.Krittika }, { Nakshatras.Anuradha, Nakshatras.Bharani }, { Nakshatras.Jyestha, Nakshatras.Pushya },
					{ Nakshatras.Mula, Nakshatras.Punarvasu }, { Nakshatras.Purvashada, Nakshatras.Aridra }, { Nakshatras.Uttarashada, Nakshatras.MrigShiras },
					{ Nakshatras.Abhijit, Nakshatras.Rohini }, { Nakshatras.Shravana, Nakshatras.Magha }, { Nakshatras.Dhanistha, Nakshatras.Ashlesha },
					{ Nakshatras.Shatbhisha, Nakshatras.Swati }, { Nakshatras.PurvaBhadrapad, Nakshatras.Chitra }, { Nakshatras.UttaraBhadrapad, Nakshatras.Hasta },
					{ Nakshatras.Revati, Nakshatras.UttaraPhalguni }
				};

				// The table holds all 28 nakshatras including Abhijit, each paired both ways
				// (Ashwini with PurvaPhalguni and back) and none with itself. The Moon's nakshatra
				// must be one of these keys, or vedhaNaks[moonNak] throws KeyNotFoundException.
				// The loop walks PlanetEnu from Sun to Ketu in declaration order and keeps going
				// after a hit, and repeated hits write the same values.
				for (PlanetEnu planet = PlanetEnu.Sun; planet <= PlanetEnu.Ketu; planet++)
				{
					if (muhurtha.GetPlanetNakshatra(planet) == vedhaNaks[moonNak])
					{
						ResultID = "BAD";
						ConditionMet = true;
						Score = DEFSCORE;
					}
				}
				// ResultID starts as null, so this test is true whenever no planet hit the paired
				// nakshatra.
				if (ResultID != "BAD")
				{
					ResultID = "GOOD";
					ConditionMet = true;
					Score = 0;
				}
				ElementType = MuhuElem.VedhaDosha;
				AffectsMaxScore = false;
			}
		}
        /// <summary>
        /// Flags Jamitra from houses: any planet in the seventh house, or in the house derived from
        /// the Moon's house, makes the result bad.
        /// </summary>
        public class Jamitra : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public Jamitra(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
				var moonHouse = (int)muhurtha.GetPlanetHouse(PlanetEnu.Moon);
				// The Moon's house number plus 7 plus 1 goes through Functions.ExpungeCustom with
				// 12 and is cast back to House. For the Moon in house 3, that is ExpungeCustom(11,
				// 12).
				House auspHouse = (House)(int)Functions.ExpungeCustom(moonHouse + 7 + 1, 12);

				for (PlanetEnu planet = PlanetEnu.Sun; planet <= PlanetEnu.Ketu; planet++)
				{
					int planetHouse = (int)muhurtha.GetPlanetHouse(planet);
					// House.Seventh is checked as a fixed house whatever the Moon's position,
					// alongside auspHouse.
					if (planetHouse == (int)House.Seventh || planetHouse == (int)auspHouse)
					{
						ResultID = "BAD";
						ConditionMet = true;
						Score = DEFSCORE;
					}
				}
				// As in Vedha, a ResultID that is still null after the loop means no planet
				// matched.
				if (ResultID != "BAD")
				{
					ResultID = "GOOD";
					ConditionMet = true;
					Score = 0;
				}
				ElementType = MuhuElem.JamitraDosha;
				AffectsMaxScore = false;
			}
		}
        /// <summary>
        /// Flags bad when the Sun's position, reduced by Functions.ExpungeCustom with base 30,
        /// falls in one of four one-degree windows.
        /// </summary>
        public class MrityuPanchak : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public MrityuPanchak(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
				var sunDeg = muhurtha.GetPlanetPos(PlanetEnu.Sun);
				sunDeg = Functions.ExpungeCustom(sunDeg, 30);

				// The windows start at 1, 10, 19 and 28, nine apart, each with an inclusive lower
				// bound and an exclusive upper bound. A reduced value of 10.5 is bad, while 11.0
				// and 2.0 are good.
				if ((sunDeg >= 1 && sunDeg < 2) || (sunDeg >= 10 && sunDeg < 11) || (sunDeg >= 19 && sunDeg < 20) || (sunDeg >= 28 && sunDeg < 29))
				{
					ResultID = "BAD";
					ConditionMet = true;
					Score = DEFSCORE;
				}
				else
				{
					ResultID = "GOOD";
					ConditionMet = true;
					Score = 0;
				}
				ElementType = MuhuElem.MrityuPanchakDosha;
				AffectsMaxScore = false;
			}
		}
        /// <summary>
        /// Applies only for nine listed yogas. Within those, the parity of the Moon-to-Sun
        /// nakshatra count decides the result, and every other yoga is good.
        /// </summary>
        public class Ekargala : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public Ekargala(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
				if (muhurtha.Yoga == YogaSS.Vyaghata || muhurtha.Yoga == YogaSS.Ganda || muhurtha.Yoga == YogaSS.Vyatipata || muhurtha.Yoga == YogaSS.Vishkumbha
					|| muhurtha.Yoga == YogaSS.Shoola || muhurtha.Yoga == YogaSS.Vaidhriti || muhurtha.Yoga == YogaSS.Vajra || muhurtha.Yoga == YogaSS.Parigha || muhurtha.Yoga == YogaSS.Atiganda)
				{
                    int moonNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Moon));
                    int sunNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Sun));
					int first = 0;
                    // first counts nakshatras from the Moon to the Sun inclusive, wrapping with
                    // 28. Moon 5 and Sun 8 give 4; Moon 5 and Sun 3 give 3 + 28 - 5 + 1 = 27; the
                    // same nakshatra gives 1.
                    if (sunNak >= moonNak)
                    {
                        first = sunNak - moonNak + 1;
                    }
                    else
                    {
                        first = sunNak + 28 - moonNak + 1;
                    }
					// An odd count is bad, so Sun and Moon in one nakshatra (count 1) always fail
					// here. The counts 4 and 27 above give good and bad.
					if (first % 2 != 0)
					{
                        ResultID = "BAD";
                        ConditionMet = true;
                        Score = DEFSCORE;
                    }
					else
					{
                        ResultID = "GOOD";
                        ConditionMet = true;
                        Score = 0;
                    }
                }
				else
				{
                    // Yogas outside the list skip the count entirely.
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                ElementType = MuhuElem.EkargalDosha;
                AffectsMaxScore = false;
            }
		}
        /// <summary>
        /// Uses the same inclusive Moon-to-Sun count as Ekargala, with no yoga condition, and marks
        /// thirteen counts as bad.
        /// </summary>
        public class Upagraha : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public Upagraha(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
                int moonNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Moon));
                int sunNak = (int)(muhurtha.GetPlanetNakshatra(PlanetEnu.Sun));
                int first = 0;
                // Moon 10 and Sun 14 give 5, which is bad. Moon 20 and Sun 2 give 2 + 28 - 20 + 1
                // = 11, which is good.
                if (sunNak >= moonNak)
                {
                    first = sunNak - moonNak + 1;
                }
                else
                {
                    first = sunNak + 28 - moonNak + 1;
                }
				// Counts not listed, including 1 for a shared nakshatra, leave ResultID null, so
				// the check below turns them good.
				switch (first)
				{
					case 5:
					case 7:
					case 8:
					case 10:
					case 14:
					case 15:
					case 18:
					case 19:
					case 21:
					case 22:
					case 23:
					case 24:
					case 25:
                        ResultID = "BAD";
                        ConditionMet = true;
                        Score = DEFSCORE;
                        break;
				}
                if (ResultID != "BAD")
                {
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
                }
                ElementType = MuhuElem.UpagrahaDosha;
                AffectsMaxScore = false;
            }
		}
        /// <summary>
        /// Flags bad when the Sun's sign and the Moon's sign form one of the pairs in badSigns.
        /// </summary>
        public class KrantiSamya : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public KrantiSamya(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
				// Keys are Sun signs, and each list holds the Moon signs that clash. Every pair
				// appears both ways, and Capricorn pairs with both Taurus and Scorpio. Libra,
				// Cancer and Aquarius are not keys, so a Sun there is always good.
				Dictionary<Sign, List<Sign>> badSigns = new Dictionary<Sign, List<Sign>>()
				{
					{ Sign.Leo, new List<Sign>() { Sign.Aries } },
					{ Sign.Aries, new List<Sign>() { Sign.Leo } },
					{ Sign.Taurus, new List<Sign>() { Sign.Capricorn } },
					{ Sign.Capricorn, new List<Sign>() { Sign.Taurus, Sign.Scorpio } },
					{ Sign.Virgo, new List<Sign>() { Sign.Pisces } },
					{ Sign.Pisces, new List<Sign>() { Sign.Virgo } },
					{ Sign.Scorpio, new List<Sign>() { Sign.Capricorn } },
					{ Sign.Sagittarius, new List<Sign>() { Sign.Gemini } },
					{ Sign.Gemini, new List<Sign>() { Sign.Sagittarius } }
				};
				// Checking Keys first avoids the KeyNotFoundException the indexer below would
				// throw for those three signs.
				if (badSigns.Keys.Contains(muhurtha.GetPlanetSign(PlanetEnu.Sun)))
				{
					if (badSigns[muhurtha.GetPlanetSign(PlanetEnu.Sun)].Contains(muhurtha.GetPlanetSign(PlanetEnu.Moon)))
					{
						ResultID = "BAD";
						ConditionMet = true;
						Score = DEFSCORE;
					}
					else
					{
                        ResultID = "GOOD";
                        ConditionMet = true;
                        Score = 0;
					}
                }
				else
				{
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
				}
                ElementType = MuhuElem.KrantiSamyam;
                AffectsMaxScore = false;
            }
		}
        /// <summary>
        /// Flags a burnt tithi for the Sun's sign: each of six sign pairs has one even tithi,
        /// counted within a half month.
        /// </summary>
        public class DagdhaTithi : ElementScore
        {
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override int DEFSCORE { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public DagdhaTithi(BasicAstroFactors muhurtha)
			{
				DEFSCORE = -5;
				Sign sunSign = muhurtha.GetPlanetSign(PlanetEnu.Sun);
				int tithiNum = muhurtha.TithiNum;
                // fold second half tithis onto the first half, so dagdha applies to both halves.
				if (tithiNum > 15)
				{
					// Tithi 19 becomes 4, which is bad with the Sun in Taurus. Tithi 30 becomes
					// 15, which no case matches.
					tithiNum -= 15;
				}
                bool badTiithi = false;
                // All twelve signs are covered, each pair by one even tithi from 2 to 12. Odd
                // tithis, 14 and 15 are therefore never bad.
                switch (sunSign)
				{
					case Sign.Sagittarius:
					case Sign.Pisces:
						if (tithiNum == 2)
						{ badTiithi = true; }
						break;
					case Sign.Taurus:
					case Sign.Aquarius:
						if (tithiNum == 4)
						{ badTiithi = true; }
						break;
					case Sign.Aries:
					case Sign.Cancer:
						if (tithiNum == 6)
						{ badTiithi = true; }
						break;
					case Sign.Gemini:
					case Sign.Virgo:
						if (tithiNum == 8)
						{ badTiithi = true; }
						break;
					case Sign.Leo:
					case Sign.Scorpio:
						if (tithiNum == 10)
						{ badTiithi = true; }
						break;
					case Sign.Libra:
					case Sign.Capricorn:
						if (tithiNum == 12)
						{ badTiithi = true; }
						break;
				}
				if (badTiithi)
				{
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
				else
				{
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
				}
                ElementType = MuhuElem.DagdhaTithi;
                AffectsMaxScore = false;
            }
		}
        /// <summary>
        /// Marks the period bad while the Sun is in Pisces or Sagittarius; only the Sun's sign is
        /// read.
        /// </summary>
        public class KharMaas : ElementScore
        {
			public override int DEFSCORE { get; set; }
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { get; set; }

			public KharMaas(BasicAstroFactors muhuBasics)
			{
				DEFSCORE = -5;
				if (muhuBasics.GetPlanetSign(PlanetEnu.Sun) == Sign.Pisces || muhuBasics.GetPlanetSign(PlanetEnu.Sun) == Sign.Sagittarius)
				{
                    ResultID = "BAD";
                    ConditionMet = true;
                    Score = DEFSCORE;
                }
				else
				{
                    ResultID = "GOOD";
                    ConditionMet = true;
                    Score = 0;
				}
                ElementType = MuhuElem.KharMaas;
                AffectsMaxScore = false;
            }		
		}

        // positive fac too appears in this class
        public class VishwaBala : ElementScore
        {
			public override int DEFSCORE { get; set; }
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override bool ConditionMet { get; set; }
			/// <summary>
			/// Bala keeps the raw weighted total for callers, while Score holds the graded band.
			/// </summary>
			public double Bala { get; set; }
			public override string ResultID { get; set; }

			public VishwaBala(BasicAstroFactors muhurtha)
			{
				// DEFSCORE equals the top band here, and this is the only rule in the file with
				// AffectsMaxScore set true.
				DEFSCORE = 20;
				double bala = 0;
				// Each planet lists the house numbers in which its weight is added.
				Dictionary<PlanetEnu, List<int>> inHouses = new Dictionary<PlanetEnu, List<int>>
				{
					{PlanetEnu.Sun, new List<int>(){3, 6, 8, 11} },
					{ PlanetEnu.Moon, new List<int>() { 2, 3, 11 } },
					{ PlanetEnu.Mars, new List<int>() { 3, 6, 11 } },
					{ PlanetEnu.Mercury, new List<int>() { 1, 2, 3, 4, 5, 6, 9, 10, 11 } },
					{ PlanetEnu.Jupiter, new List<int>() { 1, 2, 3, 4, 5, 6, 9, 10, 11 } },
					{ PlanetEnu.Venus, new List<int>() { 1, 2, 3, 4, 5, 9, 10, 11 } },
					{ PlanetEnu.Saturn, new List<int>() { 3, 6, 8, 11 } },
					{ PlanetEnu.Rahu, new List<int>() { 3, 6, 8, 11 } },
					{ PlanetEnu.Ketu, new List<int>() { 3, 6, 8, 11 } }
				};
				// Every PlanetEnu value from Sun to Ketu must be a key in inHouses, or the indexer
				// throws. A qualifying planet adds its weight once, and the weights total 21.5
				// when all nine qualify. Moon in 11, Jupiter in 1 and Sun in 3 give 5 + 3 + 3.5 =
				// 11.5.
				for (PlanetEnu planet = PlanetEnu.Sun; planet <= PlanetEnu.Ketu; planet++)
				{
					if (inHouses[planet].Contains((int)muhurtha.GetPlanetHouse(planet)))
					{
                        if (planet == PlanetEnu.Sun)
						{ bala += 3.5; }
						else if (planet == PlanetEnu.Moon)
						{ bala += 5; }
						else if (planet == PlanetEnu.Mars)
						{ bala += 1.5; }
						else if (planet == PlanetEnu.Mercury)
						{ bala += 2; }
						else if (planet == PlanetEnu.Jupiter)
						{ bala += 3; }
						else if (planet == PlanetEnu.Venus)
						{ bala += 2; }
						else if (planet == PlanetEnu.Saturn)
						{ bala += 1.5; }
						else if (planet == PlanetEnu.Rahu)
						{ bala += 1.5; }
						else if (planet == PlanetEnu.Ketu)
						{ bala += 1.5; }
					}
				}
				Bala = bala;
				// The example total of 11.5 lands in the 10 band. The bands are 15 to 20, 10 to
				// below 15, and 5 to below 10. A total under 5, or 21.5 when all nine qualify,
				// reaches the last branch and scores -10.
				if (bala >= 15 && bala <= 20)
				{
                    ResultID = "20";
					Score = 20;
                }
				else if (bala >= 10 && bala < 15)
				{
                    ResultID = "10";
					Score = 10;
                }
				else if (bala >= 5 && bala < 10)
				{
                    ResultID = "5";
					Score = 5;
                }
				else
				{
                    ResultID = "BAD";
					Score = -10;
                }
                // ConditionMet is true for every band, including the penalty.
                ConditionMet = true;
                ElementType = MuhuElem.VishwaBala;
                AffectsMaxScore = true;
            }
		}
        /// <summary>
        /// Scores the muhurtha Sun and Moon signs by their house count from the Moon sign of the
        /// second chart, basicBoy.
        /// </summary>
        public class TribalaShuddhiBoy : ElementScore
        {
			public override int DEFSCORE { get; set; }
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override bool ConditionMet { get; set; 	}
			public override string ResultID { get; set; }
			public TribalaShuddhiBoy(BasicAstroFactors muhurtha, BasicAstroFactors basicBoy)
			{
				DEFSCORE = -5;
				int score = 0;
                Sign mateMoonSign = basicBoy.GetPlanetSign(PlanetEnu.Moon);
                int sun = (int)muhurtha.GetPlanetSign(PlanetEnu.Sun);
                int moon = (int)muhurtha.GetPlanetSign(PlanetEnu.Moon);
                // Functions.GetHouseCount takes the mate's Moon sign as the starting sign, so each
                // result is the place of the muhurtha Sun or Moon counted from it.
                int sunHouse = Functions.GetHouseCount((int)mateMoonSign, sun);
                int moonHouse = Functions.GetHouseCount((int)mateMoonSign, moon);
                // Each placement adds 5 if favourable, subtracts 5 if in 4, 8 or 12, and adds
                // nothing otherwise (the Sun in 1, 2, 5, 7 or 9). Score therefore ranges from -10
                // to 10, and DEFSCORE plays no part in it.
                if (new List<int>() { 3, 6, 10, 11 }.Contains(sunHouse))
                { score += 5; }
                else if (new List<int>() { 4, 8, 12 }.Contains(sunHouse))
                { score -= 5; }
                if (new List<int>() { 1, 3, 6, 7, 10, 11 }.Contains(moonHouse))
                { score += 5; }
                else if (new List<int>() { 4, 8, 12 }.Contains(moonHouse))
                { score -= 5; }
				Score = score;
				// A Sun count of 3 (+5) and a Moon count of 8 (-5) give 0 and NORMAL; both
				// favourable give 10 and GOOD.
				if (score > 0)
				{ ResultID = "GOOD"; }
				else if (score == 0)
				{ ResultID = "NORMAL"; }
				else
				{ ResultID = "BAD"; }
                ConditionMet = true;
                ElementType = MuhuElem.TriBalaShuddhiBoy;
                AffectsMaxScore = false;
            }
		}
        /// <summary>
        /// Follows the TribalaShuddhiBoy scheme, but Jupiter replaces the Sun and the compared
        /// chart is still the parameter named basicBoy.
        /// </summary>
        public class TribalaShuddhiGirl : ElementScore
        {
			public override int DEFSCORE { get; set; }
			public override int Score { get; set; }
			public override MuhuElem ElementType { get; set; }
			public override bool AffectsMaxScore { get; set; }
			public override bool ConditionMet { get; set; }
			public override string ResultID { 	get; set; }

			public TribalaShuddhiGirl(BasicAstroFactors muhurtha, BasicAstroFactors basicBoy)
			{
				DEFSCORE = -5;
				int score = 0;
				Sign mateMoonSign = basicBoy.GetPlanetSign(PlanetEnu.Moon);
                int jupiter = (int)muhurtha.GetPlanetSign(PlanetEnu.Jupiter);
                int moon = (int)muhurtha.GetPlanetSign(PlanetEnu.Moon);
                int jupiterHouse = Functions.GetHouseCount((int)mateMoonSign, jupiter);
                int moonHouse = Functions.GetHouseCount((int)mateMoonSign, moon);
                // Jupiter's neutral counts are 1, 3, 6 and 10. A Jupiter count of 7 (+5) and a
                // Moon count of 12 (-5) give 0 and NORMAL.
                if (new List<int>() { 2, 5, 7, 9, 11 }.Contains(jupiterHouse))
                { score += 5; }
                else if (new List<int>() { 4, 8, 12 }.Contains(jupiterHouse))
                { score -= 5; }
                if (new List<int>() { 1, 3, 6, 7, 10, 11 }.Contains(moonHouse))
                { score += 5; }
                else if (new List<int>() { 4, 8, 12 }.Contains(moonHouse))
                { score -= 5; }
				// The score bands and labels match TribalaShuddhiBoy, so both rules report on the
				// same -10 to 10 scale.
				Score = score;
				if (score > 0)
				{ ResultID = "GOOD"; }
				else if (score == 0)
				{ ResultID = "NORMAL"; }
				else
				{ ResultID = "BAD"; }
                ConditionMet = true;
                ElementType = MuhuElem.TriBalaShuddhiGirl;
                AffectsMaxScore = false;
            }
		}
	}
}
