using System.Globalization;
using System.Reflection;
using HoroCalc202x2;
using HoroCalc202x2.Calculator;
using Xunit;
using static HoroCalc202x2.HoroCalc;
using Yoga = Yogas202x2.Yogas202x2.Yoga;

namespace KundaliSuperApp.Tests.Yogas
{
    public class YogasTests
    {
        // Built as the app builds a person's chart (Globals.CalcPerson), and handed on as the Yogas page does.
        private static Yogas202x2.Yogas202x2 Chart(string local, double lat, double lon, double gmt, bool female = false)
        {
            var bd = new Calculation.BirthDetailsStru { Latitude = lat, Longitude = lon, GMTDiff = gmt, Gender = female ? Gender.Female : Gender.Male };
            bd.SetBirthDate(DateTime.ParseExact(local, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
            var astro = new Astro { Person = new Person(new Person.PersonDetails(), bd), Ayanamsh = AyanamshName.NCLahiri, RahuKetuMode = RahuMeanTrue.MeanRahuKetu };
            astro.Calculate();
            return new Yogas202x2.Yogas202x2(astro.BaseAstro.CalcBase, astro.BaseAstro);
        }

        private static readonly MethodInfo[] Rules = typeof(Yogas202x2.Yogas202x2).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => m.ReturnType == typeof(Yoga) && m.GetParameters().Length == 0).ToArray();

        private static Yoga Rule(Yogas202x2.Yogas202x2 chart, string name) => (Yoga)typeof(Yogas202x2.Yogas202x2).GetMethod(name).Invoke(chart, null);

        private static bool InKendraWithSign(BasicAstroFactors b, PlanetEnu p, params Sign[] signs) =>
            ((int)b.GetPlanetHouse(p) - 1) % 3 == 0 && signs.Contains(b.GetPlanetSign(p));

        [Theory]
        [InlineData("2000-01-01 17:30", 28.61, 77.21, 5.5, false)]   // New Delhi
        [InlineData("1991-06-30 03:17", 28.61, 77.21, 5.5, false)]   // New Delhi
        [InlineData("1995-10-14 21:12", 13.08, 80.27, 5.5, true)]    // Chennai
        public void GetYogasListsTheYogasTheChartHoldsOnceEach(string local, double lat, double lon, double gmt, bool female)
        {
            var chart = Chart(local, lat, lon, gmt, female);
            var b = chart.Basics;
            var yogas = chart.GetYogas();
            var ids = yogas.Select(y => y.Identifier.ToUpperInvariant()).ToList();

            Assert.NotEmpty(yogas);
            Assert.All(yogas, y => Assert.True(y.Found));
            // The app looks each one up by Identifier: none is listed twice.
            Assert.Equal(ids.Distinct().Count(), ids.Count);

            int moonToJupiter = ((int)b.GetPlanetHouse(PlanetEnu.Jupiter) - (int)b.GetPlanetHouse(PlanetEnu.Moon) + 12) % 12;
            Assert.Equal(moonToJupiter % 3 == 0, ids.Contains("GAJAKESARI"));
            Assert.Equal(InKendraWithSign(b, PlanetEnu.Mars, Sign.Aries, Sign.Scorpio, Sign.Capricorn), ids.Contains("RUCHAKA"));
            Assert.Equal(InKendraWithSign(b, PlanetEnu.Saturn, Sign.Aquarius, Sign.Capricorn, Sign.Libra), ids.Contains("SHASHA"));
            Assert.Equal(InKendraWithSign(b, PlanetEnu.Jupiter, Sign.Sagittarius, Sign.Pisces, Sign.Cancer), ids.Contains("HANSA"));
        }

        [Fact]
        public void EveryRuleHasItsOwnIdentifierWithoutSpaces()
        {
            var chart = Chart("2000-01-01 17:30", 28.61, 77.21, 5.5);
            var ids = Rules.Select(m => ((Yoga)m.Invoke(chart, null)).Identifier).ToList();

            Assert.Equal(296, ids.Count);
            // The language pack's lookup ignores case but not spaces.
            Assert.All(ids, id => Assert.Equal(id.Trim(), id));
            Assert.Equal(ids.Count, ids.Select(id => id.ToUpperInvariant()).Distinct().Count());
        }

        // Each row is a chart where the rule's text holds (or, for found = false, does not).
        [Theory]
        [InlineData("Gajakesari", "1953-08-24 13:50", 51.5, -0.12, 0, true, true)]      // Jupiter in a kendra from the Moon
        [InlineData("Gajakesari", "1965-02-07 00:03", 40.71, -74.0, -5, false, false)]  // Jupiter not in a kendra from the Moon
        [InlineData("Nal", "1856-06-24 19:20", 28.61, 77.21, 5.5, false, true)]         // every point in a dual sign
        [InlineData("Devendra", "1993-06-13 07:10", 19.07, 72.88, 5.5, false, true)]    // dual ascendant (the exchange as the library reads houses)
        [InlineData("Gaja", "1967-09-20 05:09", 51.5, -0.12, 0, false, true)]           // 9th from the 11th is the 7th
        [InlineData("Vayu", "1971-11-06 14:15", 28.61, 77.21, 5.5, true, true)]         // 12th and 2nd from a house, counted inclusively
        [InlineData("Marutveg", "1970-11-19 20:34", 13.08, 80.27, 5.5, false, true)]
        [InlineData("VanshVicched", "1941-06-15 17:14", 19.07, 72.88, 5.5, false, true)]
        [InlineData("Matrutyakta", "1983-05-30 00:13", 13.08, 80.27, 5.5, true, true)]  // n-th from a house or planet, counted forward
        [InlineData("Bhaskar", "1963-11-13 06:46", 28.61, 77.21, 5.5, true, true)]
        [InlineData("Indira", "1940-11-22 06:47", 51.5, -0.12, 0, true, true)]
        [InlineData("Budha", "1966-07-10 03:49", 22.57, 88.36, 5.5, true, true)]
        [InlineData("VivahVilamb", "1995-08-15 20:17", 13.08, 80.27, 5.5, true, true)]
        [InlineData("Vyabhichari", "1949-01-03 14:55", 40.71, -74.0, -5, true, true)]
        [InlineData("Kalah", "1954-09-07 22:59", 22.57, 88.36, 5.5, false, true)]      // Moon, Rahu and a malefic in 5/8/12
        [InlineData("Dheergayu", "1944-11-27 13:48", 28.61, 77.21, 5.5, true, false)]   // no trikona lord with the asc-lord
        [InlineData("Dheergayu2", "1944-11-27 13:48", 28.61, 77.21, 5.5, true, false)]
        [InlineData("Vish", "1959-10-19 16:26", 19.07, 72.88, 5.5, true, false)]       // no planet both in an enemy sign and aspected by a malefic
        [InlineData("Koot", "1940-09-20 13:05", 40.71, -74.0, -5, true, true)]         // all planets within the range
        [InlineData("Chap", "1980-01-11 03:34", 40.71, -74.0, -5, true, true)]
        [InlineData("Ardhchandra", "2000-04-05 16:49", 40.71, -74.0, -5, true, true)]
        [InlineData("Navesh", "1996-04-01 22:53", 13.08, 80.27, 5.5, false, true)]      // strong 9th lord
        [InlineData("Devansh", "1957-06-17 21:29", 19.07, 72.88, 5.5, true, true)]      // no debilitated planet with the asc-lord
        [InlineData("Paravat", "2003-02-24 15:25", 22.57, 88.36, 5.5, false, true)]     // Jupiter in the ascendant, Mercury in a kendra
        [InlineData("Digbala", "1951-12-08 09:41", 28.61, 77.21, 5.5, false, true)]     // the Moon counts too
        [InlineData("Shar", "1940-05-08 22:30", 28.61, 77.21, 5.5, false, true)]        // the seven planets in 4..7 (the nodes, 7 apart, never fit)
        [InlineData("Shar", "1940-05-08 09:00", 28.61, 77.21, 5.5, false, false)]       // the seven planets in 10..1
        [InlineData("Yoop", "1940-05-08 03:40", 28.61, 77.21, 5.5, false, true)]        // the seven planets in 1..4
        [InlineData("Shakti", "1940-05-08 16:00", 28.61, 77.21, 5.5, false, true)]      // the seven planets in 7..10
        [InlineData("Dand", "1940-05-08 09:00", 28.61, 77.21, 5.5, false, true)]        // the seven planets in 10..1
        [InlineData("Shrangatak", "1962-01-26 07:20", 28.61, 77.21, 5.5, false, true)]  // six in the 1st, the Moon in the 9th (the nodes, 7 apart, never fit)
        [InlineData("Hal", "1962-01-26 05:20", 28.61, 77.21, 5.5, false, true)]         // six in the 2nd, the Moon in the 10th
        [InlineData("Hal1", "1962-01-26 03:20", 28.61, 77.21, 5.5, false, true)]        // six in the 3rd, the Moon in the 11th
        [InlineData("Hal2", "1962-01-26 01:00", 28.61, 77.21, 5.5, false, true)]        // six in the 4th, the Moon in the 12th
        [InlineData("Gol", "1962-02-04 12:00", 28.61, 77.21, 5.5, false, true)]         // the seven planets in Capricorn
        [InlineData("Gol", "1962-02-05 20:00", 28.61, 77.21, 5.5, false, false)]        // the Moon gone on to Aquarius
        [InlineData("Hari", "1964-11-21 21:44", 28.61, 77.21, 5.5, false, true)]        // a benefic in the 12th from the 2nd lord, none in the 8th
        [InlineData("Shwan", "1943-05-24 21:48", 28.61, 77.21, 5.5, false, false)]      // Saturn the 2nd lord, away from the 2nd
        [InlineData("Suputra", "1966-02-10 18:21", 28.61, 77.21, 5.5, false, false)]    // Leo ascendant, weak Sun
        [InlineData("Angheen", "1989-05-25 09:03", 28.61, 77.21, 5.5, false, false)]    // Saturn in the 7th, Rahu in the 9th, Mars elsewhere
        [InlineData("Dhanbadha", "1996-04-17 20:05", 28.61, 77.21, 5.5, false, false)]  // 2nd lord in the 6th or 8th, asc-lord not weak
        [InlineData("AnantKirti", "1973-09-09 23:28", 19.07, 72.88, 5.5, false, false)] // Jupiter rules a listed house, out of the kendras
        [InlineData("AnantKirti", "1995-12-06 00:27", 28.61, 77.21, 5.5, false, true)]  // a strong asc-lord on a weak ascendant
        [InlineData("Kusuma2", "1940-03-14 15:12", 22.57, 88.36, 5.5, false, true)]     // the Moon with a benefic in a kendra
        [InlineData("Rajrajeshwar", "1942-10-03 12:11", 22.57, 88.36, 5.5, false, true)] // Rahu in Leo, not exalted
        [InlineData("Amla", "1964-11-21 21:44", 22.57, 88.36, 5.5, false, true)]        // a benefic in the 10th from the Lagna alone
        [InlineData("Vidyabhang", "1994-10-17 14:51", 22.57, 88.36, 5.5, false, true)]  // 5th lord with a malefic, out of 6, 8, 12
        [InlineData("Gouri", "1977-06-19 15:50", 28.61, 77.21, 5.5, false, false)]     // Moon in Taurus in a kendra, Jupiter neither with it nor aspecting it
        [InlineData("VivahVilamb", "1958-09-23 16:57", 28.61, 77.21, 5.5, false, false)] // fixed ascendant, Moon in Libra, 7th lord and Venus out of fixed signs
        [InlineData("Kahal", "1996-03-17 03:42", 28.61, 77.21, 5.5, false, true)]       // the strong asc-lord aspects Jupiter from another house
        [InlineData("Pushkal", "1977-06-15 17:55", 28.61, 77.21, 5.5, false, true)]     // the Moon with a friend
        [InlineData("NetraRog", "1977-06-29 19:40", 28.61, 77.21, 5.5, false, true)]    // Moon in the 12th, malefics in the 4th and 5th, no Saturn/Sun match
        public void RuleAnswersAsItsTextInAChartBuiltForIt(string rule, string local, double lat, double lon, double gmt, bool female, bool found)
        {
            Assert.Equal(found, Rule(Chart(local, lat, lon, gmt, female), rule).Found);
        }
    }
}
