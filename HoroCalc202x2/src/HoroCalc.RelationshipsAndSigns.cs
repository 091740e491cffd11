/*
 * Answers fixed-rule chart questions for BasicAstroFactors: planet-to-planet relationships, house
 * and sign mappings, sign classifications, planet periods and local time corrections. The
 * permanent relationship table feeds both the Panchadha score and the sign-lord check, while the
 * temporal relationship comes from the signs that GetPlanetSign returns. House methods count signs
 * from the ascendant's sign, so their results follow whatever chart positions GetPlanetSign and
 * CalcBase currently give. The time methods read longitude and zone offset from
 * CalcBase.BirthDetails and turn an arc-minute gap into minutes of time.
 */
using System;
using System.Collections.Generic;
using static HoroCalc202x2.HoroCalc;
using static HoroCalc202x2.Functions;

namespace HoroCalc202x2
{
  public partial class HoroCalc
  {

    public partial class BasicAstroFactors
    {
      /// <summary>
      /// Directional lookup giving how pl1 regards pl2, and reversing the pair can change the
      /// answer: Moon toward Mars is Neutral while Mars toward Moon is Friend. Checks run top to
      /// bottom and the first match returns. Any pair not listed, such as a planet with itself or a
      /// pair involving Ascendant or any member outside the nine planets, falls through to Self.
      /// </summary>
      public Relationships GetPlanetRelationshipPermanent(PlanetEnu pl1, PlanetEnu pl2)
      {
        // same planets have self relationship

        if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Moon) return Relationships.Friend;
        if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Mars) return Relationships.Friend;
        if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Mercury) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Jupiter) return Relationships.Friend;
        if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Venus) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Saturn) return Relationships.Enemy;

        if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Rahu) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Sun && pl2 == PlanetEnu.Ketu) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Sun) return Relationships.Friend;
        if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Mars) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Mercury) return Relationships.Friend;
        if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Jupiter) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Venus) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Saturn) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Rahu) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Moon && pl2 == PlanetEnu.Ketu) return Relationships.Enemy;

        if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Sun) return Relationships.Friend;
        if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Moon) return Relationships.Friend;

        if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Mercury) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Jupiter) return Relationships.Friend;

        if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Venus) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Saturn) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Rahu) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Mars && pl2 == PlanetEnu.Ketu) return Relationships.Enemy;

        if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Sun) return Relationships.Friend;
        if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Moon) return Relationships.Enemy;

        if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Mars) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Jupiter) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Venus) return Relationships.Friend;
        if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Saturn) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Rahu) return Relationships.Friend;
        if (pl1 == PlanetEnu.Mercury && pl2 == PlanetEnu.Ketu) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Sun) return Relationships.Friend;
        if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Moon) return Relationships.Friend;

        if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Mars) return Relationships.Friend;
        if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Mercury) return Relationships.Enemy;

        if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Venus) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Saturn) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Rahu) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Jupiter && pl2 == PlanetEnu.Ketu) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Sun) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Moon) return Relationships.Enemy;

        if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Mars) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Mercury) return Relationships.Friend;

        if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Jupiter) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Saturn) return Relationships.Friend;

        if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Rahu) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Venus && pl2 == PlanetEnu.Ketu) return Relationships.Friend;

        if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Sun) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Moon) return Relationships.Enemy;

        if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Mars) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Mercury) return Relationships.Friend;

        if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Jupiter) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Venus) return Relationships.Friend;

        if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Rahu) return Relationships.Friend;
        if (pl1 == PlanetEnu.Saturn && pl2 == PlanetEnu.Ketu) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Sun) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Moon) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Mars) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Mercury) return Relationships.Friend;

        if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Jupiter) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Venus) return Relationships.Enemy;

        if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Saturn) return Relationships.Friend;
        if (pl1 == PlanetEnu.Rahu && pl2 == PlanetEnu.Ketu) return Relationships.Friend;

        if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Sun) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Moon) return Relationships.Enemy;

        if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Mars) return Relationships.Enemy;
        if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Mercury) return Relationships.Neutral;

        if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Jupiter) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Venus) return Relationships.Friend;

        if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Saturn) return Relationships.Neutral;
        if (pl1 == PlanetEnu.Ketu && pl2 == PlanetEnu.Rahu) return Relationships.Friend;


        // GetPlanetRelationshipPanchadha scores Self as 0, the same as Neutral.
        return Relationships.Self;
      }

      /// <summary>
      /// Adds a permanent score and a temporal score, each +1 for Friend, -1 for Enemy and 0
      /// otherwise, so rel stays within -2..2. Example: Sun toward Venus is a permanent Enemy (-1).
      /// If the temporal check also gives Enemy, rel is -2 and the result is AtiShatru. If it gives
      /// Friend, rel is 0 and the result is Neutral.
      /// </summary>
      public Relationships GetPlanetRelationshipPanchadha(PlanetEnu pl1, PlanetEnu pl2)
      {
        int rel = 0;

        //panchdha relationship additions
        //permanent friendship - add
        if (GetPlanetRelationshipPermanent(pl1, pl2) == Relationships.Friend) rel = rel + 1;
        //permanent enemy - subtract
        else if (GetPlanetRelationshipPermanent(pl1, pl2) == Relationships.Enemy) rel = rel - 1;

        // temporary friendship - add
        if (GetPlanetRelationshipTemporal(pl1, pl2) == Relationships.Friend) rel = rel + 1;
        //temporary enemy - subtract
        else if (GetPlanetRelationshipTemporal(pl1, pl2) == Relationships.Enemy) rel = rel - 1;

        //,-2 as AtiShatru  , -1 as Enemy, 0 as Neutral, 1 as Friend, 2 as Atimitra, otherwise Self
        if (rel == -2) return Relationships.AtiShatru;
        if (rel == -1) return Relationships.Enemy;
        if (rel == 0) return Relationships.Neutral;
        if (rel == 1) return Relationships.Friend;
        if (rel == 2) return Relationships.Atimitra;

        return Relationships.Self;
      }

      /// <summary>
      /// Reads both planets' current signs, so the answer depends on the chart loaded. Any pair
      /// that IsTemporalFriendshipInSigns rejects comes back as Enemy, never Neutral, so the
      /// temporal part of the Panchadha score is always +1 or -1.
      /// </summary>
      public Relationships GetPlanetRelationshipTemporal(PlanetEnu pl1, PlanetEnu pl2)
      {
        Sign planet1Sign = GetPlanetSign(pl1);
        Sign planet2Sign = GetPlanetSign(pl2);

        if (IsTemporalFriendshipInSigns(planet1Sign, planet2Sign)) return Relationships.Friend;
        return Relationships.Enemy;
      }


      /// <summary>
      /// Fixed per-planet values. The nine listed values sum to 6+10+7+18+16+19+17+7+20 = 120. Any
      /// other member, such as Ascendant, gets 0.
      /// </summary>
      public int GetVimSotPeriods(PlanetEnu PlanetName)
      {
        if (PlanetName == PlanetEnu.Sun) return 6;
        if (PlanetName == PlanetEnu.Moon) return 10;
        if (PlanetName == PlanetEnu.Mars) return 7;
        if (PlanetName == PlanetEnu.Rahu) return 18;
        if (PlanetName == PlanetEnu.Jupiter) return 16;
        if (PlanetName == PlanetEnu.Saturn) return 19;
        if (PlanetName == PlanetEnu.Mercury) return 17;
        if (PlanetName == PlanetEnu.Ketu) return 7;
        if (PlanetName == PlanetEnu.Venus) return 20;
        return 0;
      }

      /// <summary>
      /// Returns a correction in minutes of time from the gap between the birth longitude and the
      /// zone meridian, both in arc minutes. GMTDiff times 900 (15 degrees per hour times 60) gives
      /// the meridian, and each arc minute of gap is worth 4/60 of a minute of time.
      /// </summary>
      public double GetLTCorrection()
      {
        double correction;
        double meridianLongitude = CalcBase.BirthDetails.GMTDiff * 900;
        if (CalcBase.BirthDetails.LongEW == LongitudeEastWest.East)
        {
          // Example: GMTDiff 5.5 gives 4950, and 77°13' gives 4633. The gap is 317, and 317 times
          // 4/60 is about 21.13 minutes. The subtraction is ordered so the East result is never
          // negative, which means the direction of the shift is not part of the returned value.
          correction = (Math.Abs(CalcBase.BirthDetails.LongDeg * 60) + CalcBase.BirthDetails.LongMT);
          if (correction > meridianLongitude)
            correction = ((correction - meridianLongitude) * 4) / 60;
          else correction = ((meridianLongitude - correction) * 4) / 60;
          return correction;
        }
        else
        {
          // West: place minutes and meridian minutes are added whichever way the comparison goes.
          // For example, GMTDiff -5 gives -4500 and 75°00' gives 4500, so the sum and the
          // correction are both 0.
          correction = (CalcBase.BirthDetails.LongDeg * 60 + CalcBase.BirthDetails.LongMT);
          if (correction < Math.Abs(meridianLongitude))
            correction = ((correction + meridianLongitude) * 4) / 60;
          else correction = ((meridianLongitude + correction) * 4) / 60;
          return correction;
        }
      }

      /// <summary>
      /// Shifts the birth DateTime from GetBirthDate by the longitude correction. Unlike
      /// GetLTCorrection, it does not branch on LongEW. The signed comparison of place against
      /// meridian alone decides whether minutes are added or taken away.
      /// </summary>
      public DateTime GetLocalMeanTime()
      {
        //GMT differnce times 15 mins gives meridian longitude
        double meridianLongitude = CalcBase.BirthDetails.GMTDiff * 900;
        // Place longitude in arc minutes, the same unit as the meridian value above.
        double correction = CalcBase.BirthDetails.LongDeg * 60 + CalcBase.BirthDetails.LongMT;
        DateTime LocalTime;
        //if the place is to east of the meridian,
        if (correction >= meridianLongitude)
        {
          // the correction is (place reduce meridian) x 4/60
          correction = ((correction - meridianLongitude) * 4) / 60;
          // AddMinutes takes a double, so fractional minutes carry through into seconds.
          LocalTime = CalcBase.BirthDetails.GetBirthDate().AddMinutes(correction);
        }
        //if it is west, correction is (meridian reduce place) x 4/60
        else
        {
          correction = ((meridianLongitude - correction) * 4) / 60;
          // Example: GMTDiff 5.5 and 77°13' give 4633, which is below 4950, so about 21.13 minutes
          // are subtracted.
          LocalTime = CalcBase.BirthDetails.GetBirthDate().AddMinutes(-correction);
        }
        return LocalTime;
      }

      /// <summary>
      /// When the planet is the lord of its own sign, the permanent table has no entry for the pair
      /// and the result is Self.
      /// </summary>
      public Relationships GetPlanetSignLordRelat(PlanetEnu pl)
      {
        //return relationship of planet with lord of planet's sign
        PlanetEnu signLord = GetSignLord(GetPlanetSign(pl));
        return GetPlanetRelationshipPermanent(pl, signLord);

      }

      /// <summary>
      /// Each call builds a fresh list. Sixth and Tenth get two planets and the other houses one
      /// each. A House value not matched by any case gives an empty list.
      /// </summary>
      public List<PlanetEnu> GetHouseKarakas(House Bhav)
      {
        // implementing post 2000 BV Raman theory of Karaka

        List<PlanetEnu> planetList = new List<PlanetEnu>();
        switch (Bhav)
        {
          case House.First:
            planetList.Add(PlanetEnu.Sun);
            break;
          case House.Second:
            planetList.Add(PlanetEnu.Jupiter);
            break;
          case House.Third:
            planetList.Add(PlanetEnu.Mars);
            break;
          case House.Fourth:
            planetList.Add(PlanetEnu.Moon);
            break;
          case House.Fifth:
            planetList.Add(PlanetEnu.Jupiter);
            break;
          case House.Sixth:
            planetList.Add(PlanetEnu.Mars);
            planetList.Add(PlanetEnu.Saturn);
            break;
          case House.Seventh:
            planetList.Add(PlanetEnu.Venus);
            break;
          case House.Eighth:
            planetList.Add(PlanetEnu.Saturn);
            break;
          case House.Ninth:
            planetList.Add(PlanetEnu.Jupiter);
            break;
          case House.Tenth:
            planetList.Add(PlanetEnu.Sun);
            planetList.Add(PlanetEnu.Mars);
            break;
          case House.Eleventh:
            planetList.Add(PlanetEnu.Jupiter);
            break;
          case House.Twelfth:
            planetList.Add(PlanetEnu.Saturn);
            break;
        }
        
        return planetList;

      }

      /// <summary>
      /// Counts forward from the ascendant's sign. The -1 offset puts house value 1 on the
      /// ascendant's own sign, and GetHouse applies the matching +1 going the other way. For
      /// ascendant 11 and house 4, the sum is 14 before Expunger12 is applied.
      /// </summary>
      public Sign GetHouseSign(House house)
      {
        return (Sign)(Convert.ToInt32(Functions.Expunger12( (int)GetPlanetSign(PlanetEnu.Ascendant) +(int) house-1)));
      }

      /// <summary>
      /// Finds the house from how far the longitude's sign lies from the ascendant's sign. With a
      /// longitude in sign 2 and the ascendant in sign 4, the raw value is -1, which is passed to
      /// Expunger12 before the cast.
      /// </summary>
      public House GetHouse(double longi)
      {
        Sign longSign = GetSign(longi);
        Sign ascSign = GetPlanetSign(PlanetEnu.Ascendant);
        
        // this is because if Asc is 4, the sign of ascendant is the 1st house sign
        return (House)(Expunger12((int)longSign-(int) ascSign + 1 ));
      }

      /// <summary>
      /// Combines GetHouseSign and GetSignLord, so the lord changes with the ascendant that
      /// GetPlanetSign reports.
      /// </summary>
      public PlanetEnu GetHouseLord(House houseNum)
      {
        Sign rashi = GetHouseSign(houseNum);
        return (GetSignLord(rashi));
      }

      /// <summary>
      /// Like GetSignMotion, but the four dual signs are split by the planet's degree within its
      /// sign. That degree is taken from CalcBase.GetPlanetPos through Expunger with 30.
      /// </summary>
      public SignMotion GetPlanetSignMotion(PlanetEnu plnt)
      {
        Sign plRashi = GetPlanetSign(plnt);
        switch (plRashi)
        {
          case Sign.Aries:
          case Sign.Cancer:
          case Sign.Libra:
          case Sign.Capricorn:
            return SignMotion.Moveable;
          case Sign.Gemini:
          case Sign.Virgo:
          case Sign.Sagittarius:
          case Sign.Pisces:
            double degs = Expunger(CalcBase.GetPlanetPos(plnt), 30);
            // The bound is inclusive: an in-sign value of exactly 15 gives DualFixed, while 15.01
            // gives DualMoveable.
            if (degs >= 0 && degs <= 15) return SignMotion.DualFixed;
            else return SignMotion.DualMoveable;
          case Sign.Taurus:
          case Sign.Leo:
          case Sign.Scorpio:
          case Sign.Aquarius:
            return SignMotion.Fixed;

        }
        // A Sign value not matched by any case yields the SignMotion member whose value is 0; no
        // exception is thrown.
        return 0;
      }
      /// <summary>
      /// Sign-only version that returns Dual for the four dual signs, with no degree split.
      /// DualFixed and DualMoveable come only from GetPlanetSignMotion.
      /// </summary>
      public SignMotion GetSignMotion(Sign plRashi)
      {
        switch (plRashi)
        {
          case Sign.Aries:
          case Sign.Cancer:
          case Sign.Libra:
          case Sign.Capricorn:
            return SignMotion.Moveable;
          case Sign.Gemini:
          case Sign.Virgo:
          case Sign.Sagittarius:
          case Sign.Pisces:
            return SignMotion.Dual;
          case Sign.Taurus:
          case Sign.Leo:
          case Sign.Scorpio:
          case Sign.Aquarius:
            return SignMotion.Fixed;
        }
        return 0;
      }

      /// <summary>
      /// Signs four apart share a direction, for example Aries, Leo and Sagittarius. The default
      /// maps any unmatched value to East.
      /// </summary>
      public Direction GetSignDirection(Sign sign)
      {
        switch(sign)
        {
          case Sign.Aries: case Sign.Leo: case Sign.Sagittarius: return Direction.East;
          case Sign.Gemini: case Sign.Libra: case Sign.Aquarius: return Direction.West;
          case Sign.Cancer: case Sign.Scorpio: case Sign.Pisces: return Direction.North;
          case Sign.Taurus: case Sign.Virgo: case Sign.Capricorn: return Direction.South;
          default:return Direction.East;
        }
      }

      /// <summary>
      /// Uses the same three-sign groups as GetSignDirection and GetSignElement, so East, Fire and
      /// Kshatriya cover the same signs. Any unmatched value gives Brahmin.
      /// </summary>
      public Varga GetSignVarga(Sign sign)
      {
        switch (sign)
        {
          case Sign.Aries: case Sign.Leo: case Sign.Sagittarius: return Varga.Kshatriya;
          case Sign.Gemini: case Sign.Libra: case Sign.Aquarius: return Varga.Vaishya;
          case Sign.Cancer: case Sign.Scorpio: case Sign.Pisces: return Varga.Brahmin;
          case Sign.Taurus: case Sign.Virgo: case Sign.Capricorn: return Varga.Shudra;
          default: return Varga.Brahmin;
        }
      }

      /// <summary>
      /// Tests every PlanetEnu value from Sun's numeric value up to 12 by incrementing the enum.
      /// Unnamed values inside that range are tested too, and the list comes out in numeric order.
      /// </summary>
      public List<PlanetEnu> GetPlanetsInAHouse(House house)
      {
        List<PlanetEnu> planetList = new List<PlanetEnu>();

        for (PlanetEnu planet = PlanetEnu.Sun; (int)planet <= 12; planet++)
          if (GetPlanetHouse(planet) == house)
            planetList.Add(planet);

        return planetList;
      }

      /// <summary>
      /// Uses each planet's current sign from GetPlanetSign, scanning the same enum range as
      /// GetPlanetsInAHouse.
      /// </summary>
      public List<PlanetEnu> GetPlanetsInASign(Sign sign)
      {
        List<PlanetEnu> planetList = new List<PlanetEnu>();

        for (PlanetEnu planet = PlanetEnu.Sun; (int)planet <= 12; planet++)
          if (GetPlanetSign(planet) == sign)
            planetList.Add(planet);

        return planetList;
      }

      /// <summary>
      /// Same scan and test as GetPlanetsInASign, so the two return equal lists for the same sign.
      /// </summary>
      public List<PlanetEnu> GetPlanetsOfASign(Sign sig)
      {
        List<PlanetEnu> planetList = new List<PlanetEnu>();
        for (PlanetEnu planet = PlanetEnu.Sun; (int)planet <= 12; planet++)
          if (GetPlanetSign(planet) == sig)
            planetList.Add(planet);
        return planetList;
      }
      // Houses that a planet aspects
      public List<House> GetHousesAspectedByPlanet(PlanetEnu pl)
      {
        // Asks IsPlanetAspecting about each of the twelve houses in turn. The list is therefore in
        // house order, and it is empty when no house matches.
        List<House> houses = new List<House>();
        for (House h = House.First; h <= House.Twelfth; h++)
          if (IsPlanetAspecting(pl, h))
            houses.Add(h);

        return houses;

      }

      /// <summary>
      /// Uses the same three-sign groups as the direction and varga methods. A value not matched by
      /// any case returns the Element member with value 0.
      /// </summary>
      public Element GetSignElement(Sign sign)
      {
        switch (sign)
        {
          case Sign.Aries: case Sign.Leo: case Sign.Sagittarius:
            return Element.Fire;
          case Sign.Taurus: case Sign.Virgo: case Sign.Capricorn:
            return Element.Earth;
          case Sign.Gemini: case Sign.Libra: case Sign.Aquarius:
            return Element.Air;
          case Sign.Cancer: case Sign.Scorpio: case Sign.Pisces:
            return Element.Water;
        }
        return 0;
      }

      /// <summary>
      /// Gives the element of the sign the planet currently occupies, as read through
      /// GetPlanetSign.
      /// </summary>
      public Element GetPlanetSignElement(PlanetEnu pl)
      {
        return GetSignElement(GetPlanetSign(pl));

      }

      /// <summary>
      /// Returns a new list on each call, so callers may change it freely. These lists are kept
      /// apart from GetPlanetRelationshipPermanent, so editing one leaves the other unchanged. Any
      /// other member, Ascendant included, gets an empty list.
      /// </summary>
      public List<PlanetEnu> GetPlanetNaturalFriends(PlanetEnu pl)
      {
        switch (pl)
        {
          case PlanetEnu.Sun:
            return new List<PlanetEnu> { PlanetEnu.Moon, PlanetEnu.Mars, PlanetEnu.Jupiter };
          case PlanetEnu.Mercury:
            return new List<PlanetEnu> { PlanetEnu.Sun, PlanetEnu.Venus };
          case PlanetEnu.Venus:
            return new List<PlanetEnu> { PlanetEnu.Mercury, PlanetEnu.Saturn, PlanetEnu.Rahu, PlanetEnu.Ketu };
          case PlanetEnu.Mars:
            return new List<PlanetEnu> { PlanetEnu.Sun, PlanetEnu.Jupiter, PlanetEnu.Moon, PlanetEnu.Ketu };
          case PlanetEnu.Jupiter:
            return new List<PlanetEnu> { PlanetEnu.Sun, PlanetEnu.Mars, PlanetEnu.Moon };
          case PlanetEnu.Saturn:
            return new List<PlanetEnu> { PlanetEnu.Mercury, PlanetEnu.Venus, PlanetEnu.Rahu };
          case PlanetEnu.Moon:
            return new List<PlanetEnu> { PlanetEnu.Sun, PlanetEnu.Mercury };
          case PlanetEnu.Rahu:
            return new List<PlanetEnu> { PlanetEnu.Venus, PlanetEnu.Saturn };
          case PlanetEnu.Ketu:
            return new List<PlanetEnu> { PlanetEnu.Venus, PlanetEnu.Mars };
          default:
            return new List<PlanetEnu>();
        }
      }

      /// <summary>
      /// Fixed serials run from 0 for Ascendant to 9 for Ketu and do not depend on the enum's own
      /// numbers. Any other member falls back to its numeric enum value, which may coincide with
      /// one of 0 to 9.
      /// </summary>
      public int GetPlanetAstroSerial(PlanetEnu pl)
      {
        switch (pl)
        {
          case PlanetEnu.Ascendant: return 0;
          case PlanetEnu.Sun: return 1;
          case PlanetEnu.Moon: return 2;
          case PlanetEnu.Mars: return 3;
          case PlanetEnu.Mercury: return 4;
          case PlanetEnu.Jupiter: return 5;
          case PlanetEnu.Venus: return 6;
          case PlanetEnu.Saturn: return 7;
          case PlanetEnu.Rahu: return 8;
          case PlanetEnu.Ketu: return 9;
        }
        return (int)pl;
      }
    }
  }
}
