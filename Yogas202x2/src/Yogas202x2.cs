/*
 * Caches chart values for one calculation so the rest of the partial class can read them as plain
 * fields. Each constructor stores the calculation, gets a BasicAstroFactors (either built from the
 * calculation or passed in) and then calls GetBasics. GetBasics queries Basics once per value and
 * stores planet houses, house lords, the houses those lords occupy, signs and kendra flags. These
 * fields are set only in GetBasics, so reassigning Planets or Basics afterwards leaves them
 * holding the earlier chart's values.
 */
using Calculator = HoroCalc202x2.Calculator;
using HoroCalc = HoroCalc202x2.HoroCalc;

namespace Yogas202x2
{
    public partial class Yogas202x2
    {
        /// <summary>
        /// Source for every cached field below; GetBasics reads only this object, not Planets.
        /// </summary>
        public HoroCalc.BasicAstroFactors Basics;
        /// <summary>
        /// The calculation the instance was created with; the first constructor builds Basics from
        /// it, the second stores it beside a caller-supplied Basics.
        /// </summary>
        public Calculator.Calculation Planets;
        /// <summary>
        /// House occupied by each planet, one field per planet from Sun to Ketu, taken from
        /// Basics.GetPlanetHouse.
        /// </summary>
        private HoroCalc.House ygSunHouse;
        private HoroCalc.House ygMercHouse;
        private HoroCalc.House ygVenHouse;
        private HoroCalc.House ygMarsHouse;
        private HoroCalc.House ygJupHouse;
        private HoroCalc.House ygSatHouse;
        private HoroCalc.House ygMoonHouse;
        private HoroCalc.House ygRahuHouse;
        private HoroCalc.House ygKetuHouse;
        /// <summary>
        /// Planet ruling each house, where the number is the house, taken from Basics.GetHouseLord.
        /// </summary>
        private HoroCalc.PlanetEnu yglord1;
        private HoroCalc.PlanetEnu yglord2;
        private HoroCalc.PlanetEnu yglord3;
        private HoroCalc.PlanetEnu yglord4;
        private HoroCalc.PlanetEnu yglord5;
        private HoroCalc.PlanetEnu yglord6;
        private HoroCalc.PlanetEnu yglord7;
        private HoroCalc.PlanetEnu yglord8;
        private HoroCalc.PlanetEnu yglord9;
        private HoroCalc.PlanetEnu yglord10;
        private HoroCalc.PlanetEnu yglord11;
        private HoroCalc.PlanetEnu yglord12;
        /// <summary>
        /// House in which the lord of house N sits; for example, yglord9hs is the house of
        /// whichever planet yglord9 holds.
        /// </summary>
        private HoroCalc.House yglord1hs;
        private HoroCalc.House yglord2hs;
        private HoroCalc.House yglord3hs;
        private HoroCalc.House yglord4hs;
        private HoroCalc.House yglord5hs;
        private HoroCalc.House yglord6hs;
        private HoroCalc.House yglord7hs;
        private HoroCalc.House yglord8hs;
        private HoroCalc.House yglord9hs;
        private HoroCalc.House yglord10hs;
        private HoroCalc.House yglord11hs;
        private HoroCalc.House yglord12hs;
        /// <summary>
        /// Signs of the Ascendant and of the planets Mercury through Ketu; no Sun sign is cached
        /// here.
        /// </summary>
        private HoroCalc.Sign ygSignAscendant;
        private HoroCalc.Sign ygSignMercury;
        private HoroCalc.Sign ygSignVenus;
        private HoroCalc.Sign ygSignMars;
        private HoroCalc.Sign ygSignJupiter;
        private HoroCalc.Sign ygSignSaturn;
        private HoroCalc.Sign ygSignMoon;
        private HoroCalc.Sign ygSignRahu;
        private HoroCalc.Sign ygSignKetu;
        /// <summary>
        /// True when Basics.IsPlanetInKendra reports the planet in a kendra, one flag per planet
        /// from Sun to Ketu.
        /// </summary>
        private bool ygPlKendraSun;
        private bool ygPlKendraMercury;
        private bool ygPlKendraVenus;
        private bool ygPlKendraMars;
        private bool ygPlKendraJupiter;
        private bool ygPlKendraSaturn;
        private bool ygPlKendraMoon;
        private bool ygPlKendraRahu;
        private bool ygPlKendraKetu;
        /// <summary>
        /// Builds a fresh BasicAstroFactors from the calculation, so Basics always matches Planets
        /// in this path.
        /// </summary>
        public Yogas202x2(Calculator.Calculation planets)
        {
            Planets = planets;
            Basics = new HoroCalc.BasicAstroFactors(planets);
            GetBasics();
        }
        /// <summary>
        /// Reuses an existing BasicAstroFactors instead of building one; the caller must pass one
        /// built from the same planets, or the cached fields will describe a different chart than
        /// Planets.
        /// </summary>
        public Yogas202x2(Calculator.Calculation planets, HoroCalc.BasicAstroFactors basics)
        {
            Planets = planets;
            Basics = basics;
            GetBasics();
        }
        /// <summary>
        /// Fills every cached field from Basics. The house lords must be assigned before the houses
        /// of those lords are looked up.
        /// </summary>
        private void GetBasics()
        {
            ygSunHouse = Basics.GetPlanetHouse(HoroCalc.PlanetEnu.Sun);
            ygMercHouse = Basics.GetPlanetHouse(HoroCalc.PlanetEnu.Mercury);
            ygVenHouse = Basics.GetPlanetHouse(HoroCalc.PlanetEnu.Venus);
            ygMarsHouse = Basics.GetPlanetHouse(HoroCalc.PlanetEnu.Mars);
            ygJupHouse = Basics.GetPlanetHouse(HoroCalc.PlanetEnu.Jupiter);
            ygSatHouse = Basics.GetPlanetHouse(HoroCalc.PlanetEnu.Saturn);
            ygMoonHouse = Basics.GetPlanetHouse(HoroCalc.PlanetEnu.Moon);
            ygRahuHouse = Basics.GetPlanetHouse(HoroCalc.PlanetEnu.Rahu);
            ygKetuHouse = Basics.GetPlanetHouse(HoroCalc.PlanetEnu.Ketu);
            yglord1 = Basics.GetHouseLord(HoroCalc.House.First); // 1st House Lord
            yglord2 = Basics.GetHouseLord(HoroCalc.House.Second); // 2nd House Lord
            yglord3 = Basics.GetHouseLord(HoroCalc.House.Third); // 3rd House Lord
            yglord4 = Basics.GetHouseLord(HoroCalc.House.Fourth); // 4th House Lord
            yglord5 = Basics.GetHouseLord(HoroCalc.House.Fifth); // 5th House Lord
            yglord6 = Basics.GetHouseLord(HoroCalc.House.Sixth); // 6th House Lord
            yglord7 = Basics.GetHouseLord(HoroCalc.House.Seventh); // 7th House Lord
            yglord8 = Basics.GetHouseLord(HoroCalc.House.Eighth); // 8th House Lord
            yglord9 = Basics.GetHouseLord(HoroCalc.House.Ninth); // 9th House Lord
            yglord10 = Basics.GetHouseLord(HoroCalc.House.Tenth); // 10th House Lord
            yglord11 = Basics.GetHouseLord(HoroCalc.House.Eleventh); // 11th House Lord
            yglord12 = Basics.GetHouseLord(HoroCalc.House.Twelfth); // 12th House Lord
            // Reads the yglordN fields set just above; placed earlier, each call would get the
            // field's default PlanetEnu value instead of the real lord.
            yglord1hs = Basics.GetPlanetHouse(yglord1);
            yglord2hs = Basics.GetPlanetHouse(yglord2);
            yglord3hs = Basics.GetPlanetHouse(yglord3);
            yglord4hs = Basics.GetPlanetHouse(yglord4);
            yglord5hs = Basics.GetPlanetHouse(yglord5);
            yglord6hs = Basics.GetPlanetHouse(yglord6);
            yglord7hs = Basics.GetPlanetHouse(yglord7);
            yglord8hs = Basics.GetPlanetHouse(yglord8);
            yglord9hs = Basics.GetPlanetHouse(yglord9);
            yglord10hs = Basics.GetPlanetHouse(yglord10);
            yglord11hs = Basics.GetPlanetHouse(yglord11);
            yglord12hs = Basics.GetPlanetHouse(yglord12);
            // The Ascendant is passed through the same GetPlanetSign call as the planets, using
            // its PlanetEnu member.
            ygSignAscendant = Basics.GetPlanetSign(HoroCalc.PlanetEnu.Ascendant);
            ygSignMercury = Basics.GetPlanetSign(HoroCalc.PlanetEnu.Mercury); // Mercury
            ygSignVenus = Basics.GetPlanetSign(HoroCalc.PlanetEnu.Venus); // Venus
            ygSignMars = Basics.GetPlanetSign(HoroCalc.PlanetEnu.Mars); // Mars
            ygSignJupiter = Basics.GetPlanetSign(HoroCalc.PlanetEnu.Jupiter); // Jupiter
            ygSignSaturn = Basics.GetPlanetSign(HoroCalc.PlanetEnu.Saturn); // Saturn
            ygSignMoon = Basics.GetPlanetSign(HoroCalc.PlanetEnu.Moon); // Moon
            ygSignKetu = Basics.GetPlanetSign(HoroCalc.PlanetEnu.Ketu); // Ketu
            ygSignRahu = Basics.GetPlanetSign(HoroCalc.PlanetEnu.Rahu); // Rahu
            // Flags are computed once here, so later yoga checks read booleans instead of calling
            // IsPlanetInKendra again.
            ygPlKendraSun = Basics.IsPlanetInKendra(HoroCalc.PlanetEnu.Sun);
            ygPlKendraMercury = Basics.IsPlanetInKendra(HoroCalc.PlanetEnu.Mercury);
            ygPlKendraVenus = Basics.IsPlanetInKendra(HoroCalc.PlanetEnu.Venus);
            ygPlKendraMars = Basics.IsPlanetInKendra(HoroCalc.PlanetEnu.Mars);
            ygPlKendraJupiter = Basics.IsPlanetInKendra(HoroCalc.PlanetEnu.Jupiter);
            ygPlKendraSaturn = Basics.IsPlanetInKendra(HoroCalc.PlanetEnu.Saturn);
            ygPlKendraMoon = Basics.IsPlanetInKendra(HoroCalc.PlanetEnu.Moon);
            ygPlKendraRahu = Basics.IsPlanetInKendra(HoroCalc.PlanetEnu.Rahu);
            ygPlKendraKetu = Basics.IsPlanetInKendra(HoroCalc.PlanetEnu.Ketu);
        }
    }

}
