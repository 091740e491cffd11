/*
 * Answers per-planet chart questions by forwarding each one to a shared BasicAstroFactors
 * instance. Some methods are built from others: sign, house and nakshatra lords first look up the
 * planet's sign, house or nakshatra, and the placement tests compare the result of State.
 * GetHousePlanets and GetSignPlanets turn the per-planet lookups around into a grouping of planets
 * by house or by sign. The house-group tests (kendra, panaphara, apoklima, upachaya, trika) switch
 * on the planet's house.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static HoroCalc202x2.HoroCalc;

namespace HoroCalc202x2
{
    public class Planets
    {
        /// <summary>
        /// Every query reads from this object, so all results reflect whatever chart it was built
        /// for.
        /// </summary>
        public BasicAstroFactors Basics;
        public Planets(BasicAstroFactors basics)
        {
            Basics = basics;
        }
        /// <summary>
        /// Every House member gets an empty list before any planet is placed, so houses with no
        /// planets still appear, and the indexer below finds each key.
        /// </summary>
        public Dictionary<House, List<PlanetEnu>> GetHousePlanets()
        {
            var Houses = new Dictionary<House, List<PlanetEnu>>();
            foreach (House hs in Enum.GetValues(typeof(House)))
            { Houses.Add(hs, new List<PlanetEnu>()); }
            // Only the PlanetEnu values 0 through 9 are grouped; any other enum member is left out
            // of the result.
            for (int i = 0; i <= 9; i++)
            {
                var house = Basics.GetPlanetHouse((PlanetEnu)i);
                Houses[house].Add((PlanetEnu)i);
            }
            return Houses;
        }
        /// <summary>
        /// Same pattern as GetHousePlanets, but grouped by sign: all signs are present, and empty
        /// ones have an empty list.
        /// </summary>
        public Dictionary<Sign, List<PlanetEnu>> GetSignPlanets()
        {
            var Signs = new Dictionary<Sign, List<PlanetEnu>>();
            foreach (Sign hs in Enum.GetValues(typeof(Sign)))
            { Signs.Add(hs, new List<PlanetEnu>()); }
            for (int i = 0; i <= 9; i++)
            {
                var sign = Basics.GetPlanetSign((PlanetEnu)i);
                Signs[sign].Add((PlanetEnu)i);
            }
            return Signs;
        }
        public Sign Sign(PlanetEnu pl) { return Basics.GetPlanetSign(pl); }
        public Nakshatras Nakshatra(PlanetEnu pl) { return Basics.GetPlanetNakshatra(pl); }
        public House House(PlanetEnu pl) { return Basics.GetPlanetHouse(pl); }
        /// <summary>
        /// Two lookups: first the planet's sign, then the lord of that sign.
        /// </summary>
        public PlanetEnu SignLord(PlanetEnu pl) { return Basics.GetSignLord(Sign(pl)); }
        public PlanetEnu SignLord(Sign sg) { return Basics.GetSignLord(sg); }
        public PlanetEnu HouseLord(PlanetEnu pl) { return Basics.GetHouseLord(House(pl)); }
        public PlanetEnu HouseLord(House house) { return Basics.GetHouseLord(house); }
        public PlanetEnu NakshatraLord(PlanetEnu pl) { return Basics.GetNakshatraLord(Nakshatra(pl)); }
        public Nadi Nadi(PlanetEnu pl) { return Basics.GetNadi(Nakshatra(pl)); }
        public DirRetro Direction(PlanetEnu pl) { return Basics.GetPlanetDirection(pl); }
        public double Position(PlanetEnu pl) { return Basics.GetPlanetPos(pl); }
        public double Speed(PlanetEnu pl) { return Basics.GetPlanetSpeed(pl); }
        public List<Sign> OwnedSigns(PlanetEnu pl) { return Basics.GetPlanetOwnedSigns(pl); }
        public bool InOwnHouse(PlanetEnu pl) { return Basics.IsPlanetInOwnHouse(pl); }
        /// <summary>
        /// These tests compare a single State result, so at most one of friend, enemy, neutral,
        /// debilitated or exalted is true for a planet.
        /// </summary>
        public bool InFriendHouse(PlanetEnu pl) { return State(pl) == PlanetPlacementState.InFriendHouse; }
        public bool InEnemyHouse(PlanetEnu pl) { return State(pl) == PlanetPlacementState.InEnemyHouse; }
        public bool InNeutralHouse(PlanetEnu pl) { return State(pl) == PlanetPlacementState.Neutral; }
        public bool Debilitated(PlanetEnu pl) { return State(pl) == PlanetPlacementState.Debilitated; }
        public bool Retrograde(PlanetEnu pl) { return Basics.IsPlanetRetrograde(pl); }
        public bool Combust(PlanetEnu pl) { return Basics.IsPlanetCombust(pl); }
        public bool Exalted(PlanetEnu pl) { return State(pl) == PlanetPlacementState.Exalted; }
        /// <summary>
        /// Rahu and Ketu are counted as malefics unless the caller passes false.
        /// </summary>
        public bool AspectedByMalefic(PlanetEnu pl, bool useRahuKetu = true) { return Basics.IsPlanetAspectedByMalefic(pl, useRahuKetu); }
        public bool MaleficInfluenced(PlanetEnu pl, bool useRahuKetu = true) { return Basics.IsPlanetInfluencedByMalefic(pl, useRahuKetu); }
        /// <summary>
        /// Returns true if the planet's house is any one of those listed; with no houses passed it
        /// returns false.
        /// </summary>
        public bool InHouse(PlanetEnu pl, params House[] houses)
        {
            if (houses.Contains(House(pl))) { return true; }
            return false;
        }
        /// <summary>
        /// Derives the pad from the planet's position; the false argument is passed through
        /// unchanged to GetNakshatraPad.
        /// </summary>
        public int NakshatraPad(PlanetEnu pl) { return Basics.GetNakshatraPad(Position(pl), false); }
        public SthiraKarak SthiraKarak(PlanetEnu pl) { return Basics.GetPlanetSthiraKaraka(pl); }
        public string DegreesText(PlanetEnu pl) { return Basics.GetDegreesText(Position(pl), true); }
        /// <summary>
        /// Counts the houses from pl1 to pl2, starting from pl1's own house. When both planets
        /// share a house, the raw value is 1. That value goes through Functions.Expunger12 before
        /// being cast back to House.
        /// </summary>
        public House HouseFrom(PlanetEnu pl1, PlanetEnu pl2)
        {
            int pl1House = (int)House(pl1);
            int house = (int)Functions.Expunger12((int)House(pl2) - pl1House + 1);
            return (House)house;
        }
        public PlanetPlacementState State(PlanetEnu pl) { return Basics.GetPlanetPlacementState(pl); }
        public Sign ShodashVargaSign(KundliVargas varga, PlanetEnu pl) { return Basics.GetVargaRashi(varga, pl); }
        public House ShodashVargaHouse(KundliVargas varga, PlanetEnu pl) { return Basics.GetVargaPlanetHouse(varga, pl); }
        public bool IsAspecting(PlanetEnu pl, House house) { return Basics.IsPlanetAspecting(pl, house); }
        public bool IsAspecting(PlanetEnu pl, Sign sign) { return Basics.IsPlanetAspecting(pl, sign); }
        public bool IsAspecting(PlanetEnu pl, PlanetEnu pl2) { return Basics.IsPlanetAspecting(pl, pl2); }
        /// <summary>
        /// Aspects need not be mutual, so both directions are checked, and both must hold.
        /// </summary>
        public bool IsMutualAspect(PlanetEnu pl, PlanetEnu pl2)
        {
            if (Basics.IsPlanetAspecting(pl, pl2) && Basics.IsPlanetAspecting(pl2, pl)) { return true; }
            return false;
        }
        public double Krishamsha(PlanetEnu pl) { return Basics.GetPlanetKrishamsha(pl); }
        /// <summary>
        /// Houses 1, 4, 7 and 10 count as kendra. Together with the panaphara and apoklima tests
        /// below, the twelve named houses are split into three groups, so exactly one of the three
        /// is true for any of them.
        /// </summary>
        public bool InKendraHouse(PlanetEnu pl)
        {
            House ThisHouse = House(pl);
            switch (ThisHouse)
            {
                case HoroCalc.House.First: return true;
                case HoroCalc.House.Fourth: return true;
                case HoroCalc.House.Seventh: return true;
                case HoroCalc.House.Tenth: return true;
            }
            return false;
        }

        /// <summary>
        /// Houses 2, 5, 8 and 11.
        /// </summary>
        public bool InPanaphara(PlanetEnu pl)
        {
            House ThisHouse = House(pl);
            switch (ThisHouse)
            {
                case HoroCalc.House.Second: return true;
                case HoroCalc.House.Fifth: return true;
                case HoroCalc.House.Eighth: return true;
                case HoroCalc.House.Eleventh: return true;
            }
            return false;
        }
        /// <summary>
        /// Houses 3, 6, 9 and 12.
        /// </summary>
        public bool InApoklima(PlanetEnu pl)
        {
            House ThisHouse = House(pl);
            switch (ThisHouse)
            {
                case HoroCalc.House.Third: return true;
                case HoroCalc.House.Sixth: return true;
                case HoroCalc.House.Ninth: return true;
                case HoroCalc.House.Twelfth: return true;
            }
            return false;
        }
        /// <summary>
        /// Houses 3, 6, 10 and 11. This group overlaps the ones above, so a planet in house 10 is
        /// both kendra and upachaya.
        /// </summary>
        public bool InUpachaya(PlanetEnu pl)
        {
            House ThisHouse = House(pl);
            switch (ThisHouse)
            {
                case HoroCalc.House.Third: return true;
                case HoroCalc.House.Sixth: return true;
                case HoroCalc.House.Tenth: return true;
                case HoroCalc.House.Eleventh: return true;
            }
            return false;
        }
        /// <summary>
        /// Only houses 6, 8 and 12; every other house gives false.
        /// </summary>
        public bool InTrika(PlanetEnu pl)
        {
            House ThisHouse = House(pl);
            switch (ThisHouse)
            {
                case HoroCalc.House.Sixth: return true;
                case HoroCalc.House.Eighth: return true;
                case HoroCalc.House.Twelfth: return true;
            }
            return false;
        }

    }
}
