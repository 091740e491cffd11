/*
 * Picks a recommended gemstone for a chart from the sign of the ascendant, which it reads through
 * the BasicAstroFactors passed to the constructor. Each life area has its own sign-to-gem table in
 * a property, and GetGemstone selects one of those properties by Mode. On request, it then checks
 * whether Rahu or Ketu sits in that mode's trigger house, read through GetPlanetHouse, and swaps
 * in Hessonite or Cat's Eye. Nothing is cached: every property call asks _basic again, so the
 * results follow whatever that object reports at the time. Two static lookups map a sign to its
 * ruling planet and a planet to its gem.
 */
using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2
{
    /// <summary>
    /// Recommends a gemstone for each life area from the ascendant sign, with the option of
    /// replacing it by the Rahu or Ketu stone.
    /// </summary>
    public class Gemstone
    {
        /// <summary>
        /// The members are numbered from 1, so the value 0 returned by the area properties and
        /// GetGemstone when no table entry applies matches no member, and a caller must test for
        /// it.
        /// </summary>
        public enum Gem
        {
            Ruby = 1,
            Pearl = 2,
            Coral = 3,
            Emerald = 4,
            YellowSapphire = 5,
            Diamond = 6,
            BlueSapphire = 7,
            Hessonite = 8,
            CatsEye = 9,
        }
        /// <summary>
        /// The members are also numbered from 1; default(Mode) is 0, which matches none of the
        /// comparisons in GetGemstone or in the capture-house checks, so it yields gem 0 and never
        /// a node stone.
        /// </summary>
        public enum Mode
        {
            Mind = 1,
            Body = 2,
            Income = 3,
            Child = 4,
            Luck = 5,
            Family = 6
        }
        /// <summary>
        /// _person and _calcMode are stored, but none of the members shown read them.
        /// </summary>
        BasicAstroFactors _basic;
        Person _person;
        HoroCalc.CalculationMode _calcMode;
        /// <summary>
        /// The getters dereference _basic on every call, so a null basic passes construction but
        /// throws NullReferenceException at the first gem lookup.
        /// </summary>
        public Gemstone(BasicAstroFactors basic, Person person, HoroCalc.CalculationMode calcMode)
        {
            _basic = basic;
            _person = person;
            _calcMode = calcMode;
        }
        /// <summary>
        /// Each area property maps the ascendant sign through its own table, so the tables
        /// disagree; for Aries, Income gives Blue Sapphire and Body gives Coral.
        /// </summary>
        public Gem Income
        {
            get
            {
                var lagSign = _basic.GetPlanetSign(PlanetEnu.Ascendant);
                Gem incomeGem;
                // Income does not follow the ruler of the eleventh sign for every ascendant: Aries
                // counts to Aquarius, ruled by Saturn, giving Blue Sapphire as in the table, but
                // Taurus counts to Pisces, ruled by Jupiter, giving Yellow Sapphire, while the
                // table gives Blue Sapphire.
                switch (lagSign)
                {
                    case Sign.Aries:
                    case Sign.Taurus:
                    case Sign.Pisces:
                        incomeGem = Gem.BlueSapphire;
                        break;
                    case Sign.Sagittarius:
                    case Sign.Aquarius:
                        incomeGem = Gem.YellowSapphire;
                        break;
                    case Sign.Capricorn:
                        incomeGem = Gem.Coral;
                        break;
                    case Sign.Gemini:
                    case Sign.Virgo:
                        incomeGem = Gem.Pearl;
                        break;
                    case Sign.Cancer:
                    case Sign.Libra:
                    case Sign.Scorpio:
                        incomeGem = Gem.Ruby;
                        break;
                    case Sign.Leo:
                        incomeGem = Gem.Emerald;
                        break;
                    default:
                        // A sign outside the twelve listed gives 0, which is no Gem value; callers
                        // must handle it.
                        incomeGem = 0;
                        break;
                }
                return incomeGem;
            }
        }
        /// <summary>
        /// For all twelve signs this table equals GetGemstoneForPlanet(GetGemstonePlanet(sign)),
        /// the gem of the ascendant sign's own ruler; for example Aries gives Mars and so Coral,
        /// and Capricorn gives Saturn and so Blue Sapphire.
        /// </summary>
        public Gem Body
        {
            get
            {
                var lagSign = _basic.GetPlanetSign(PlanetEnu.Ascendant);
                Gem bodyGem;
                switch (lagSign)
                {
                    case Sign.Capricorn:
                    case Sign.Aquarius:
                        bodyGem = Gem.BlueSapphire;
                        break;
                    case Sign.Sagittarius:
                    case Sign.Pisces:
                        bodyGem = Gem.YellowSapphire;
                        break;
                    case Sign.Aries:
                    case Sign.Scorpio:
                        bodyGem = Gem.Coral;
                        break;
                    case Sign.Cancer:
                        bodyGem = Gem.Pearl;
                        break;
                    case Sign.Leo:
                        bodyGem = Gem.Ruby;
                        break;
                    case Sign.Gemini:
                    case Sign.Virgo:
                        bodyGem = Gem.Emerald;
                        break;
                    case Sign.Taurus:
                    case Sign.Libra:
                        bodyGem = Gem.Diamond;
                        break;
                    default:
                        bodyGem = 0;
                        break;
                }
                return bodyGem;
            }
        }
        /// <summary>
        /// This table matches the gem of the ruler of the fifth sign counted from the ascendant,
        /// with the ascendant counted as first: Aries counts to Leo, ruled by Sun, giving Ruby, and
        /// Virgo counts to Capricorn, ruled by Saturn, giving Blue Sapphire. Fifth is also the
        /// house that makes Child switch to a node stone.
        /// </summary>
        public Gem Child
        {
            get
            {
                var lagSign = _basic.GetPlanetSign(PlanetEnu.Ascendant);
                Gem childGem;
                switch (lagSign)
                {
                    case Sign.Virgo:
                    case Sign.Libra:
                        childGem = Gem.BlueSapphire;
                        break;
                    case Sign.Leo:
                    case Sign.Scorpio:
                        childGem = Gem.YellowSapphire;
                        break;
                    case Sign.Cancer:
                    case Sign.Sagittarius:
                        childGem = Gem.Coral;
                        break;
                    case Sign.Pisces:
                        childGem = Gem.Pearl;
                        break;
                    case Sign.Aries:
                        childGem = Gem.Ruby;
                        break;
                    case Sign.Taurus:
                    case Sign.Aquarius:
                        childGem = Gem.Emerald;
                        break;
                    case Sign.Gemini:
                    case Sign.Capricorn:
                        childGem = Gem.Diamond;
                        break;
                    default:
                        childGem = 0;
                        break;
                }
                return childGem;
            }
        }
        /// <summary>
        /// Unlike Body, Child and Luck, this table does not follow the ruler of the seventh sign:
        /// Aries gives Blue Sapphire, although Libra's ruler Venus maps to Diamond, so the table
        /// cannot be rebuilt from the two static lookups.
        /// </summary>
        public Gem Family
        {
            get
            {
                var lagSign = _basic.GetPlanetSign(PlanetEnu.Ascendant);
                Gem familygem;
                switch (lagSign)
                {
                    case Sign.Aries:
                        familygem = Gem.BlueSapphire;
                        break;
                    case Sign.Gemini:
                    case Sign.Leo:
                    case Sign.Virgo:
                    case Sign.Scorpio:
                        familygem = Gem.YellowSapphire;
                        break;
                    case Sign.Libra:
                        familygem = Gem.Pearl;
                        break;
                    case Sign.Taurus:
                    case Sign.Cancer:
                    case Sign.Aquarius:
                        familygem = Gem.Ruby;
                        break;
                    case Sign.Sagittarius:
                    case Sign.Pisces:
                        familygem = Gem.Emerald;
                        break;
                    case Sign.Capricorn:
                        familygem = Gem.Diamond;
                        break;
                    default:
                        familygem = 0;
                        break;
                }
                return familygem;
            }
        }
        /// <summary>
        /// This table matches the gem of the ruler of the ninth sign counted from the ascendant:
        /// Aries counts to Sagittarius, ruled by Jupiter, giving Yellow Sapphire, and Leo counts to
        /// Aries, ruled by Mars, giving Coral. Ninth is also Luck's trigger house.
        /// </summary>
        public Gem Luck
        {
            get
            {
                var lagSign = _basic.GetPlanetSign(PlanetEnu.Ascendant);
                Gem luckGem;
                switch (lagSign)
                {
                    case Sign.Taurus:
                    case Sign.Gemini:
                        luckGem = Gem.BlueSapphire;
                        break;
                    case Sign.Aries:
                    case Sign.Cancer:
                        luckGem = Gem.YellowSapphire;
                        break;
                    case Sign.Leo:
                    case Sign.Pisces:
                        luckGem = Gem.Coral;
                        break;
                    case Sign.Scorpio:
                        luckGem = Gem.Pearl;
                        break;
                    case Sign.Sagittarius:
                        luckGem = Gem.Ruby;
                        break;
                    case Sign.Libra:
                    case Sign.Capricorn:
                        luckGem = Gem.Emerald;
                        break;
                    case Sign.Virgo:
                    case Sign.Aquarius:
                        luckGem = Gem.Diamond;
                        break;
                    default:
                        luckGem = 0;
                        break;
                }
                return luckGem;
            }
        }
        /// <summary>
        /// Mind shares the First trigger house with Body but not its table: Aries gives Pearl here
        /// and Coral in Body, and no sign maps to Diamond.
        /// </summary>
        public Gem Mind
        {
            get
            {
                var lagSign = _basic.GetPlanetSign(PlanetEnu.Ascendant);
                Gem mindGem;
                switch (lagSign)
                {
                    case Sign.Capricorn:
                    case Sign.Aquarius:
                        mindGem = Gem.BlueSapphire;
                        break;
                    case Sign.Sagittarius:
                    case Sign.Pisces:
                        mindGem = Gem.YellowSapphire;
                        break;
                    case Sign.Scorpio:
                        mindGem = Gem.Coral;
                        break;
                    case Sign.Aries:
                    case Sign.Cancer:
                    case Sign.Libra:
                        mindGem = Gem.Pearl;
                        break;
                    case Sign.Taurus:
                    case Sign.Leo:
                        mindGem = Gem.Ruby;
                        break;
                    case Sign.Gemini:
                    case Sign.Virgo:
                        mindGem = Gem.Emerald;
                        break;

                    default:
                        mindGem = 0;
                        break;
                }
                return mindGem;
            }
        }
        /// <summary>
        /// These values are fixed and do not depend on the chart; they match what
        /// GetGemstoneForPlanet returns for Rahu and Ketu.
        /// </summary>
        public Gem RahusGem
        {
            get { return Gem.Hessonite; }
        }
        public Gem KetusGem
        {
            get { return Gem.CatsEye; }
        }
        /// <summary>
        /// Each mode has a single trigger house: First for Mind and Body, Eleventh for Income,
        /// Fifth for Child, Ninth for Luck and Seventh for Family.
        /// </summary>
        public bool IsRahuInCaptureHouse(Mode mode)
        {
            // Only the five houses below can give true; Rahu in any other house, such as the
            // Tenth, returns false for every mode.
            var rahuHouse = _basic.GetPlanetHouse(PlanetEnu.Rahu);
            if (rahuHouse == House.First)
                if (mode == Mode.Mind || mode == Mode.Body)
                    return true;
            if (rahuHouse == House.Eleventh)
                if (mode == Mode.Income)
                    return true;
            if (rahuHouse == House.Fifth)
                if (mode == Mode.Child)
                    return true;
            if (rahuHouse == House.Ninth)
                if (mode == Mode.Luck)
                    return true;
            if (rahuHouse == House.Seventh)
                if (mode == Mode.Family)
                    return true;
            return false;
        }
        /// <summary>
        /// Same house table as IsRahuInCaptureHouse, applied to Ketu.
        /// </summary>
        public bool IsKetuInCaptureHouse(Mode mode)
        {
            // GetGemstone reaches this check only when Rahu did not trigger, so Ketu's house
            // affects the result only in that case.
            var ketuHouse = _basic.GetPlanetHouse(PlanetEnu.Ketu);
            if (ketuHouse == House.First)
                if (mode == Mode.Mind || mode == Mode.Body)
                    return true;
            if (ketuHouse == House.Eleventh)
                if (mode == Mode.Income)
                    return true;
            if (ketuHouse == House.Fifth)
                if (mode == Mode.Child)
                    return true;
            if (ketuHouse == House.Ninth)
                if (mode == Mode.Luck)
                    return true;
            if (ketuHouse == House.Seventh)
                if (mode == Mode.Family)
                    return true;
            return false;
        }
        /// <summary>
        /// Worked example: an Aries ascendant with mode Luck gives Yellow Sapphire. With
        /// checkRahuKetu true and Rahu in the Ninth house, the result becomes Hessonite, while Rahu
        /// in the First house leaves Luck unchanged because First triggers only Mind and Body.
        /// </summary>
        public Gem GetGemstone(Mode mode, bool checkRahuKetu)
        {
            // A Mode outside the six listed gives 0.
            var gem = mode == Mode.Body ? Body :
                      mode == Mode.Child ? Child :
                      mode == Mode.Family ? Family :
                      mode == Mode.Income ? Income :
                      mode == Mode.Luck ? Luck :
                      mode == Mode.Mind ? Mind : 0;
            // When checkRahuKetu is false, the node houses are never read and GetPlanetHouse is
            // not called.
            if (checkRahuKetu)
            {
                // Rahu is checked first, so if both nodes are in the trigger house the Rahu stone
                // wins.
                if (IsRahuInCaptureHouse(mode))
                    gem = RahusGem;
                else if (IsKetuInCaptureHouse(mode))
                    gem = KetusGem;
            }
            return gem;
        }
        /// <summary>
        /// Returns the sign's ruling planet, with Sun when the sign is not one of the twelve
        /// listed.
        /// </summary>
        public static PlanetEnu GetGemstonePlanet(Sign rashi)
        {
            // Signs pair up under a shared ruler except Cancer and Leo. Passing the result to
            // GetGemstoneForPlanet gives the sign's gem; for example Pisces gives Jupiter and then
            // Yellow Sapphire.
            switch (rashi)
            {
                case Sign.Aries: return PlanetEnu.Mars;
                case Sign.Taurus: return PlanetEnu.Venus;
                case Sign.Gemini: return PlanetEnu.Mercury;
                case Sign.Cancer: return PlanetEnu.Moon;
                case Sign.Leo: return PlanetEnu.Sun;
                case Sign.Virgo: return PlanetEnu.Mercury;
                case Sign.Libra: return PlanetEnu.Venus;
                case Sign.Scorpio: return PlanetEnu.Mars;
                case Sign.Sagittarius: return PlanetEnu.Jupiter;
                case Sign.Capricorn: return PlanetEnu.Saturn;
                case Sign.Aquarius: return PlanetEnu.Saturn;
                case Sign.Pisces: return PlanetEnu.Jupiter;
            }
            return PlanetEnu.Sun;
        }
        /// <summary>
        /// Planets outside the nine cases, such as Ascendant, fall through to Diamond rather than
        /// 0, so unlike the area properties this method never returns 0.
        /// </summary>
        public static Gem GetGemstoneForPlanet(PlanetEnu planet)
        {
            switch (planet)
            {
                case PlanetEnu.Mars: return Gem.Coral;
                case PlanetEnu.Sun: return Gem.Ruby;
                case PlanetEnu.Moon: return Gem.Pearl;
                case PlanetEnu.Mercury: return Gem.Emerald;
                case PlanetEnu.Jupiter: return Gem.YellowSapphire;
                case PlanetEnu.Venus: return Gem.Diamond;
                case PlanetEnu.Saturn: return Gem.BlueSapphire;
                case PlanetEnu.Rahu: return Gem.Hessonite;
                case PlanetEnu.Ketu: return Gem.CatsEye;
            }
            return Gem.Diamond;
        }
    }
}
