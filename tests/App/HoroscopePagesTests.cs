/*
 * Renders the Horoscope pages (charts, vargas, houses, dashas, aspects, predictions and the
 * Sudarshan rings) for one saved person and checks what each shows. WithPerson saves the person
 * and lets the chart be computed before it writes the language pack. A test can therefore build
 * pack keys from the same BasicAstroFactors the page reads, and finding a row's text proves the
 * page looked up the key the chart earns. Where the chart decides a value, the expected value
 * comes from the program's own calculations rather than a fixed constant. The last tests render
 * each page twice, and with no person chosen.
 */
using Bunit;
using HoroCalc202x2;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Controls;
using KundaliSuperApp.Views.Jyotish.Horoscope.Aspects;
using KundaliSuperApp.Views.Jyotish.Horoscope.Dashas;
using KundaliSuperApp.Views.Jyotish.Horoscope.Houses;
using KundaliSuperApp.Views.Jyotish.Horoscope.Kundlis;
using KundaliSuperApp.Views.Jyotish.Horoscope.Misc;
using KundaliSuperApp.Views.Jyotish.Horoscope.Predictions;
using Microsoft.AspNetCore.Components;
using Xunit;
using static HoroCalc202x2.HoroCalc;

namespace KundaliSuperApp.Tests.App
{
    /// <summary>
    /// The Horoscope pages for one known birth: New Delhi, 2000-01-01 17:30 IST, a man. Ascendant
    /// Gemini, Sun in Sagittarius (7th house), Moon in Libra (5th house) in Swati.
    /// </summary>
    public class HoroscopePagesTests
    {
        // Planet abbreviations and names as the chart and the lists write them: "P7" is the Moon.
        private static IEnumerable<(string, string, string, string)> PlanetRows()
        {
            // Each PlanetEnu value from 0 to 12 gets an abbreviation row P<value> and a name row
            // with the enum's name; P0 is the ascendant and P1 the Sun, as the kundli cases below
            // use them.
            for (int i = 0; i <= 12; i++)
            {
                yield return ("cnvt", "PLNTABB", i.ToString(), "P" + i);
                yield return ("cnvt", "PLANETS", i.ToString(), ((PlanetEnu)i).ToString());
            }
        }

        /// <summary>
        /// The app with the known person chosen, the language pack "en" holding the given rows and
        /// the planets' names; rows may be worked out from the chart the program computes.
        /// </summary>
        private static AppTest WithPerson(Func<BasicAstroFactors, IEnumerable<(string, string, string, string)>> rows = null, DateTime? birth = null)
        {
            var ctx = new AppTest();
            var person = ctx.Db.PersonsMgr.Insert(new PersonsManager.Person
            {
                Name = "Ravi", Gender = PersonsManager.Gender.Man, DateOfBirth = birth ?? new DateTime(2000, 1, 1, 17, 30, 0),
                City = "New Delhi", Country = "India", Latitude = 28.61m, Longitude = 77.21m, GmtDiff = 5.5m
            });
            ctx.Global.Person = person;
            // AstroPerson is read after Person is set, so the chart exists before the pack is
            // written and the rows callback can use it.
            var b = ctx.Global.AstroPerson.BaseAstro;
            // A null callback adds no rows; the planet rows are always written.
            ctx.WritePack("en", PlanetRows().Concat(rows?.Invoke(b) ?? []).ToArray());
            // SetLang comes after the pack file exists, so the language loads these rows.
            ctx.Global.SetLang("en");
            return ctx;
        }

        [Theory]
        [InlineData(typeof(LagnaKundli), Kundli.KundaliStyles.North, 3, 0, "P0")]   // Gemini rising: the ascendant in house 1
        [InlineData(typeof(LagnaKundli), Kundli.KundaliStyles.South, 1, 2, "P0")]   // the ascendant in Gemini's box
        [InlineData(typeof(LagnaKundli), Kundli.KundaliStyles.East, 1, 2, "P0")]
        [InlineData(typeof(MoonKundli), Kundli.KundaliStyles.North, 7, 0, "P7")]    // Libra, the Moon's sign, as house 1
        [InlineData(typeof(SunKundli), Kundli.KundaliStyles.North, 9, 0, "P1")]     // Sagittarius, the Sun's sign, as house 1
        public void KundliPageDrawsThePersonsChart(Type page, Kundli.KundaliStyles style, int firstNumber, int box, string planet)
        {
            using var ctx = WithPerson();
            ctx.Global.KundaliStyle = style;
            // The page's Type is only known at run time, so it is opened through a render fragment
            // inside LayoutView rather than with Render<T>.
            var cut = ctx.Render<LayoutView>(p => p.Add(l => l.ChildContent, b => { b.OpenComponent(0, page); b.CloseComponent(); }));

            // The chart's first direct child div holds the sign number shown for house 1.
            Assert.Equal(firstNumber.ToString(), cut.Find(".kundliDiv > div").TextContent);
            // Splitting on spaces matches whole abbreviations, so P1 is not found inside P10, P11
            // or P12.
            Assert.Contains(planet, cut.FindAll(".kundliDiv .house")[box].TextContent.Split(' '));
            // The legend under the chart.
            Assert.Contains("P7 - Moon", cut.Find(".planet-table").TextContent);
        }

        [Fact]
        public void ShodashvargaDrawsTheChosenVargaAndKeepsIt()
        {
            using var ctx = WithPerson();
            var cut = ctx.Render<Shodashvarga>();
            var planets = ctx.Global.AstroPerson.Planets;
            // Before any choice the page draws the Hora varga, so the number is the ascendant's
            // sign in that varga.
            Assert.Equal(((int)planets.ShodashVargaSign(KundliVargas.Hora, PlanetEnu.Ascendant)).ToString(), cut.Find(".kundliDiv > div").TextContent);

            cut.Find("select").Change("navamamsha");
            string navamsha = ((int)planets.ShodashVargaSign(KundliVargas.Navamsha, PlanetEnu.Ascendant)).ToString();
            Assert.Equal(navamsha, cut.Find(".kundliDiv > div").TextContent);
            // Parameters set again (the page re-rendered by its parent) keep the chosen varga.
            cut.Render();
            Assert.Equal(navamsha, cut.Find(".kundliDiv > div").TextContent);
        }

        [Fact]
        public void FirstHousePageShowsItsLordAndTheAscendantsReading()
        {
            // Key 3 under AscResu is Gemini, the rising sign; key 1 under BhavaLordHead heads the
            // first house.
            using var ctx = WithPerson(b => [("cnvt", "BhavaLordHead", "1", "Lord of the 1st"), ("bhava", "AscResu", "3", "Gemini rising")]);
            var text = ctx.Render<HouseIndex>().Markup;
            Assert.Contains("Lord of the 1st", text);
            Assert.Contains("Gemini rising", text);
        }

        [Theory]
        [InlineData(typeof(House2), 2, "2ndLordinHouse", "PlanetIn2nd")]
        [InlineData(typeof(House3), 3, "3rdLordInHouse", "PlanetIn3rd")]
        [InlineData(typeof(House4), 4, "4thLordInHouse", "PlanetIn4th")]
        [InlineData(typeof(House5), 5, "5thLordInHouse", "PlanetIn5th")]
        [InlineData(typeof(House6), 6, "6thLordInHouse", "PlanetIn6th")]
        [InlineData(typeof(House7), 7, "7thLordInHouse", "PlanetIn7th")]
        [InlineData(typeof(House8), 8, "8thLordInHouse", "PlanetIn8th")]
        [InlineData(typeof(House9), 9, "9thLordInHouse", "PlanetIn9th")]
        [InlineData(typeof(House10), 10, "10thLordInHouse", "PlanetIn10th")]
        [InlineData(typeof(House11), 11, "11thLordInHouse", "PlanetIn11th")]
        [InlineData(typeof(House12), 12, "12thLordInHouse", "PlanetIn12th")]
        public void HousePageShowsWhereItsLordSitsAndThePlanetsInIt(Type page, int house, string lordKey, string planetKey)
        {
            List<PlanetEnu> inHouse = null;
            using var ctx = WithPerson(b =>
            {
                // The callback runs once the chart is computed and keeps the house's planets for
                // the asserts; only PlanetEnu values from Sun to Ketu are kept.
                inHouse = b.Planets.GetHousePlanets()[(House)house].Where(p => p >= PlanetEnu.Sun && p <= PlanetEnu.Ketu).ToList();
                // Planet rows are keyed by the planet's PlanetAbb name; the lord row is keyed by
                // the number of the house where this house's lord sits.
                return inHouse.Select(p => ("bhava", planetKey, ((PlanetAbb)p).ToString(), p + " in " + house))
                    .Append(("bhava", lordKey, ((int)b.GetPlanetHouse(b.GetHouseLord((House)house))).ToString(), "Lord " + house + " placed"));
            });
            var text = ctx.Render<LayoutView>(p => p.Add(l => l.ChildContent, b => { b.OpenComponent(0, page); b.CloseComponent(); })).Markup;

            Assert.Contains("Lord " + house + " placed", text);
            // An empty house adds no planet rows, and then only the lord's reading is checked.
            foreach (var p in inHouse)
                Assert.Contains(p + " in " + house, text);
        }

        [Fact]
        public void PlanetsInSignsAndSubPlanetsShowTheirReadings()
        {
            // PLResu heads join the planet's name and its sign number: Sun9 is the Sun in
            // Sagittarius (9), Moon7 the Moon in Libra (7). The Gulika key is the house of Gulika
            // as Upagraha computes it in Kalidasa_Arambha mode.
            using var ctx = WithPerson(b => [("bhava", "PLResu", "Sun9", "Sun in Sagittarius"), ("bhava", "PLResu", "Moon7", "Moon in Libra"),
                ("bhava", "Gulika", ((int)b.GetHouse(new Upagraha(b, Upagraha.Mode.Kalidasa_Arambha).Gulika)).ToString(), "Gulika reading")]);
            var signs = ctx.Render<PlanetsInSigns>().Markup;
            Assert.Contains("Sun in Sagittarius", signs);
            Assert.Contains("Moon in Libra", signs);
            Assert.Contains("Gulika reading", ctx.Render<Subplanets>().Markup);
        }

        [Theory]
        [InlineData(typeof(KundaliSuperApp.Views.Jyotish.Horoscope.Dashas.Vimshottari), "Rahu")]  // Swati's lord
        [InlineData(typeof(KundaliSuperApp.Views.Jyotish.Horoscope.Dashas.Yogini), "Sun")]        // Pingala
        [InlineData(typeof(ShatTrimsha), null)]
        public void DashaPageListsThePeriodsAndOpensTheSubPeriods(Type page, string firstLord)
        {
            using var ctx = WithPerson(b => [("cnvt", "General", "Mahadasha", "Major periods"), ("cnvt", "General", "Antardasha", "Sub-periods")]);
            // ShatTrimsha has no fixed expected lord; it is taken from the first period HoroCalc
            // computes with YearOpt.Year365.
            firstLord ??= new HoroCalc202x2.Dashas.ShatTrimsha(ctx.Global.AstroPerson.BaseAstro, HoroCalc202x2.Dashas.ShatTrimsha.YearOpt.Year365).Compute()[0].Lord.ToString();
            var cut = ctx.Render<LayoutView>(p => p.Add(l => l.ChildContent, b => { b.OpenComponent(0, page); b.CloseComponent(); }));

            Assert.Contains("Major periods", cut.Find("table h5").TextContent);
            Assert.Contains(firstLord, cut.Find("table tbody tr").TextContent);
            // Clicking the first period's cell opens its sub-periods, and the header then names
            // that period's lord.
            cut.Find("table tbody td").Click();
            Assert.Contains("Sub-periods", cut.Find("table h5").TextContent);
            Assert.Contains(firstLord, cut.Find("table thead h6").TextContent);
            // Each sub-period list starts with its parent's lord.
            Assert.Contains(firstLord, cut.Find("table tbody tr").TextContent);
        }

        [Fact]
        public void ParashariListsThePlanetsEachPlanetAspects()
        {
            using var ctx = WithPerson();
            var b = ctx.Global.AstroPerson.BaseAstro;
            var rows = ctx.Render<Parashari>().FindAll("tbody tr");
            // The table has one row per planet from Sun to Ketu in enum order, so planet p is at
            // rows[p - 1], with the Sun at rows[0]. The second cell lists the aspected planets
            // joined by spaces.
            for (var p = PlanetEnu.Sun; p <= PlanetEnu.Ketu; p++)
            {
                var cells = rows[(int)p - 1].QuerySelectorAll("td");
                Assert.Equal(p.ToString(), cells[0].TextContent);
                Assert.Equal(string.Join(" ", b.GetPlanetsAspectedParashari(p)), cells[1].TextContent);
            }
        }

        [Fact]
        public void PredictionPagesShowTheChartsReadings()
        {
            // Both are set inside the callback and read by the asserts after WithPerson returns.
            string aspectKey = null;
            string yoga = null;
            using var ctx = WithPerson(b =>
            {
                // The first pair of planets in one of the aspects the page reads, keyed as it keys them.
                var shown = new[] { AspectDegree.Conjunction, AspectDegree.Opposition, AspectDegree.Square, AspectDegree.Trine,
                    AspectDegree.Sextile, AspectDegree.SemiSextile, AspectDegree.Quincunx };
                // j runs from i + 1 to 9, so each pair of planets 1 to 9 is tried once, in order;
                // First throws if no pair has one of the shown aspects.
                var (p, q) = (from i in Enumerable.Range(1, 8) from j in Enumerable.Range(i + 1, 9 - i)
                              where shown.Contains(b.GetPlanetAspectDegree((PlanetEnu)i, (PlanetEnu)j)) select ((PlanetEnu)i, (PlanetEnu)j)).First();
                // The key is the two PlanetAbb names joined by '-', then ':' and the string
                // HoroCalc gives for their aspect degree.
                aspectKey = (PlanetAbb)p + "-" + (PlanetAbb)q + ":" + b.GetStringForAspectDegree(b.GetPlanetAspectDegree(p, q));
                // The first yoga found gives the key for both the Yoganame heading row and the
                // text row.
                yoga = new Yogas202x2.Yogas202x2(b.CalcBase, b).GetYogas()[0].Identifier;
                return [("fortune", "SIGNLibra", "SPEC", "Libra moon character"), ("nakshatra", "SWATI", "MALEGEN", "Born in Swati"),
                    ("asp", "", aspectKey, "Aspect reading"), ("gemstones", "Gen", "Introduction", "About gemstones"),
                    ("yogasastro", "Yoganame", yoga, "Yoga " + yoga), ("yogasastro", "", yoga, "Yoga text")];
            });

            Assert.Contains("Libra moon character", ctx.Render<PredIndex>().Markup);
            Assert.Contains("Born in Swati", ctx.Render<KundaliSuperApp.Views.Jyotish.Horoscope.Predictions.Nakshatra>().Markup);
            Assert.Contains("Aspect reading", ctx.Render<Aspects>().Markup);
            Assert.Contains("About gemstones", ctx.Render<KundaliSuperApp.Views.Jyotish.Horoscope.Predictions.Gem.Intro>().Markup);
            var yogas = ctx.Render<KundaliSuperApp.Views.Jyotish.Horoscope.Predictions.Yogas>().Markup;
            Assert.Contains("Yoga " + yoga, yogas);
            // Once a yoga is listed, the page's no-yoga line must not appear.
            Assert.DoesNotContain("No Yogas found", yogas);
        }

        // Births in New Delhi whose report reads the paragraph the rules pick.
        [Theory]
        [InlineData("1956-09-03 10:37", "Travel", "SUCC+FIXED", null)]      // five succedent planets in fixed signs
        [InlineData("2005-11-25 17:11", "Prof", "B", "SB")]                 // a planet in the 24th nakshatra counts
        [InlineData("1960-04-23 13:47", "Prof", "SB", "S")]                 // three planets in houses 7 to 12, counted over Pisces
        [InlineData("1960-04-05 06:12", "Prof", "SB", "S")]                 // two planets in houses 10 to 3
        [InlineData("1988-09-27 14:04", "MarP", "-6", null)]                // a marriage score below -6 has its band
        [InlineData("1956-09-19 16:01", "EDUCATION", "SCORE40", "SCORE30")] // the lord found from saama scores
        [InlineData("1971-06-22 00:00", "EDUCATION", "SCORE50", "SCORE60")] // a planet's part past the 12th wraps round and can match
        public void PredictionReportReadsTheParagraphTheChartEarns(string birth, string category, string head, string wrongHead)
        {
            // Each birth is parsed with the invariant culture, so the string means the same under
            // any current culture; a case without a wrong head writes its wrong row under the head
            // none.
            using var ctx = WithPerson(b => [("fortune", category, head, "Earned paragraph"), ("fortune", category, wrongHead ?? "none", "Wrong paragraph")],
                DateTime.Parse(birth, System.Globalization.CultureInfo.InvariantCulture));
            var text = ctx.Render<PredIndex>().Markup;
            // The earned head must be read and the nearby wrong one must not, so a rule that picks
            // the neighbouring paragraph fails the test.
            Assert.Contains("Earned paragraph", text);
            Assert.DoesNotContain("Wrong paragraph", text);
        }

        [Fact]
        public void SudarshanRingsPlaceEachPlanetBesideItsSign()
        {
            using var ctx = WithPerson();
            var cut = ctx.Render<SudarshanChakra>();
            // The Moon is in Libra (7), in the 5th house: in each ring it sits beside the label 7.
            foreach (var ring in new[] { "i", "m", "o" })
            {
                // Each ring's cells have classes starting with sc-i-, sc-m- or sc-o-; the first
                // span is the sign label and the second the planets. Single requires exactly one
                // label 7 per ring.
                var cell = cut.FindAll($"[class^=sc-{ring}-]").Single(c => c.QuerySelector("span").TextContent == "7");
                Assert.Contains("☽", cell.QuerySelectorAll("span")[1].TextContent);
            }
            // The 8th house's ages step by 12 from 8: 8, 20, ... 68, 80, 92, 104.
            Assert.Equal("08/20/32/44/56/68/80/92/104", cut.Find(".sudarshan-chakra-ul-right").TextContent.Trim());
        }

        [Theory]
        [InlineData(typeof(SudarshanChakra))]
        [InlineData(typeof(KundaliSuperApp.Views.Jyotish.Horoscope.Predictions.Nakshatra))]
        [InlineData(typeof(PredIndex))]
        public void PageSetTwiceShowsTheSameOnce(Type page)
        {
            using var ctx = WithPerson(b => [("fortune", "SIGNLibra", "SPEC", "Libra moon character")]);
            // RendersTwiceTheSame is generic, so reflection builds it for the runtime Type; a
            // failed assertion then surfaces wrapped in a TargetInvocationException.
            typeof(HoroscopePagesTests).GetMethod(nameof(RendersTwiceTheSame), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .MakeGenericMethod(page).Invoke(null, [ctx]);
        }

        private static void RendersTwiceTheSame<T>(AppTest ctx) where T : IComponent
        {
            var cut = ctx.Render<T>();
            string first = cut.Markup;
            // Rendering again must neither redirect (the location stays /) nor add content.
            cut.Render();
            Assert.Equal("/", ctx.Location);
            Assert.Equal(first, cut.Markup);
        }

        [Theory]
        [InlineData(typeof(LagnaKundli), true)]
        [InlineData(typeof(MoonKundli), true)]
        [InlineData(typeof(SunKundli), true)]
        [InlineData(typeof(Shodashvarga), true)]
        [InlineData(typeof(HouseIndex), true)]
        [InlineData(typeof(House2), false)]
        [InlineData(typeof(House12), false)]
        [InlineData(typeof(PlanetsInSigns), false)]
        [InlineData(typeof(Subplanets), true)]
        [InlineData(typeof(KundaliSuperApp.Views.Jyotish.Horoscope.Dashas.Vimshottari), true)]
        [InlineData(typeof(KundaliSuperApp.Views.Jyotish.Horoscope.Dashas.Yogini), true)]
        [InlineData(typeof(ShatTrimsha), true)]
        [InlineData(typeof(Parashari), false)]
        [InlineData(typeof(PredIndex), true)]
        [InlineData(typeof(Aspects), true)]
        [InlineData(typeof(KundaliSuperApp.Views.Jyotish.Horoscope.Predictions.Nakshatra), true)]
        [InlineData(typeof(KundaliSuperApp.Views.Jyotish.Horoscope.Predictions.Gem.Intro), true)]
        [InlineData(typeof(KundaliSuperApp.Views.Jyotish.Horoscope.Predictions.Yogas), true)]
        [InlineData(typeof(SudarshanChakra), true)]
        public void WithNoPersonThePageRendersAndGoesToWelcome(Type page, bool goesToWelcome)
        {
            using var ctx = new AppTest();
            ctx.Render<LayoutView>(p => p.Add(l => l.ChildContent, b => { b.OpenComponent(0, page); b.CloseComponent(); }));
            // Pages marked false stay at / when no person is chosen, and the others go to the
            // welcome index; in both cases the page must render without throwing.
            Assert.Equal(goesToWelcome ? "/welcome/index" : "/", ctx.Location);
        }
    }
}
