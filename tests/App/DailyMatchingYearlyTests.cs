using Bunit;
using KundaliSuperApp.Views.Jyotish.Daily;
using KundaliSuperApp.Views.Jyotish.Matching;
using KundaliSuperApp.Views.Jyotish.Varshaphala.Horoscope;
using Xunit;
using PlanetEnu = HoroCalc202x2.HoroCalc.PlanetEnu;
using static KundaliSuperApp.Models.PersonsManager;

namespace KundaliSuperApp.Tests.App
{
    /// <summary>
    /// The daily, matching and yearly-horoscope pages, for people born in Delhi and a day in
    /// Delhi, with a test pack holding rows for the keys each page computes.
    /// </summary>
    public class DailyMatchingYearlyTests
    {
        private static Person Delhi(string name, Gender gender, DateTime at) => new Person
        {
            Name = name, Gender = gender, DateOfBirth = at, City = "Delhi", Country = "India",
            Latitude = 28.61m, Longitude = 77.21m, GmtDiff = 5.5m
        };

        // Sun in Cancer, Moon in Taurus (lord Venus) in Rohini.
        private static readonly Person Man = Delhi("Ravi", Gender.Man, new DateTime(1990, 8, 15, 14, 30, 0));
        // Moon in Aquarius (lord Saturn).
        private static readonly Person Woman = Delhi("Asha", Gender.Woman, new DateTime(1992, 3, 4, 9, 0, 0));
        // A Sunday.
        private static readonly DateTime Day = new DateTime(2024, 3, 10, 12, 0, 0);

        /// <summary>The app with a pack of the given rows, the people saved and the first chosen, and today's chart.</summary>
        private static AppTest Open(params (string, string, string, string)[] rows)
        {
            var ctx = new AppTest();
            ctx.WritePack("en", rows);
            ctx.Global.SetLang("en");
            ctx.Db.PersonsMgr.Insert(Delhi(Man.Name, Man.Gender, Man.DateOfBirth));
            ctx.Db.PersonsMgr.Insert(Delhi(Woman.Name, Woman.Gender, Woman.DateOfBirth));
            ctx.Global.Person = ctx.Db.PersonsMgr.GetAll().First();
            ctx.Global.AstroToday = ctx.Global.CalcPerson(Delhi(Man.Name, Man.Gender, Day));
            return ctx;
        }

        [Fact]
        public void RashifalaKeyPairsNatalAndTodaysMoonSigns()
        {
            // Natal Moon in Taurus, the day's Moon in Aquarius.
            using var ctx = Open(("daily", "Rashifala", "Taurus-Aquarius", "Taurus to Aquarius"),
                ("daily", "Rashifala", "Aquarius-Taurus", "Aquarius to Taurus"));
            var page = ctx.Render<Rashifala>();
            Assert.Contains("Taurus to Aquarius", page.Markup);
            Assert.DoesNotContain("Aquarius to Taurus", page.Markup);
        }

        [Fact]
        public void HorasOfTheDayStartAtItsSunriseAndNextGoesToTheNextDay()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // The month key does not follow the culture the app runs in.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                using var ctx = Open(("cnvt", "Planets", "1", "Sun"), ("cnvt", "Planets", "7", "Moon"), ("cnvt", "Months", "March", "Mar"));
                var page = ctx.Render<DailyHora>();
                var sun = ctx.Global.AstroToday.BaseAstro;
                Assert.Contains("10 Mar, 2024", page.Find(".con-detail-sec-top-date").TextContent);
                // Sunday: the first hora of the day is the Sun's, from sunrise; the night's from sunset.
                Assert.Contains("Sun", page.FindAll(".chaughadiya-item-title")[0].TextContent);
                Assert.StartsWith(sun.SunriseTime.ToString("hh:mm tt"), page.FindAll(".col-6")[0].TextContent);
                Assert.StartsWith(sun.SunsetTime.ToString("hh:mm tt"), page.FindAll(".col-6")[12].TextContent);

                page.FindAll("button.btn.border-0")[1].Click();
                var monday = ctx.Global.AstroToday.BaseAstro;
                Assert.Equal(new DateTime(2024, 3, 11), monday.SunriseTime.Date);
                Assert.Contains("Moon", page.FindAll(".chaughadiya-item-title")[0].TextContent);
                Assert.StartsWith(monday.SunriseTime.ToString("hh:mm tt"), page.FindAll(".col-6")[0].TextContent);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LuckmeterNamesTheHoraAndNextGoesToTheNextDay()
        {
            using var ctx = Open();
            string hora = ctx.Global.AstroToday.BaseAstro.GetHora().ToString();
            ctx.WritePack("hi", ("cnvt", "Hora", hora, "Hora of " + hora), ("cnvt", "NAV", "4", "Kshema"));
            ctx.Global.SetLang("hi");
            var page = ctx.Render<Luckmeter>();
            Assert.Contains("Hora of " + hora, page.Markup);
            // Rohini (4) to the day's Purva Bhadrapada (25) is the 22nd star: 22 = 2 x 9 + 4, the 4th tara.
            Assert.Contains("Kshema", page.Markup);
            // The 6th, 8th and 12th signs from Taurus (7, 9, 1) and from the day's Aquarius (4, 6, 10) leave
            // 3, 12, 11 of the day's houses 1, 4, 7, 10, 5, 9, 2 from Gemini rising (3, 6, 9, 12, 7, 11, 4).
            Assert.Contains("3, 12, 11", page.Markup);
            Assert.Matches(@"^\d+%$", page.Find(".skill").TextContent);

            page.FindAll("button")[1].Click();
            Assert.StartsWith("11", page.Find("h6").TextContent.Trim());
        }

        [Fact]
        public void KundliMatchingOfTheListedManAndWomanIsMarriagesGunas()
        {
            // The Graha Maitri key letters: the man's Moon sign lord Venus (F), the woman's Saturn (G).
            using var ctx = Open(("marriage", "Marriage", "[MFFG]", "Venus and Saturn"));
            ctx.NavigateTo("/matching/index/kundli");
            // The first man and woman are chosen as the lists show them, untouched.
            ctx.Render<MatchIndex>(p => p.Add(m => m.Mode, "kundli")).Find("input[type=button]").Click();
            Assert.Equal("/matching/kundli/analysis", ctx.Location);

            var page = ctx.Render<Views.Jyotish.Matching.Kundli.Analysis>();
            var marriage = new HoroCalc202x2.Marriage(ctx.Global.CalcPerson(Man).BaseAstro, ctx.Global.CalcPerson(Woman).BaseAstro);
            Assert.Equal(marriage.Total, page.Instance.Marriage.Total);
            Assert.Contains("Venus and Saturn", page.Markup);
        }

        [Fact]
        public void SunSignMatchingReadsTheMansThenTheWomansSunSign()
        {
            // The man's Sun in Cancer, the woman's in Aquarius.
            using var ctx = Open(("suncompat", "Cancer", "Aquarius", "Cancer with Aquarius"), ("suncompat", "Aquarius", "Cancer", "Aquarius with Cancer"));
            ctx.NavigateTo("/matching/index/sunsigns");
            ctx.Render<MatchIndex>(p => p.Add(m => m.Mode, "sunsigns")).Find("input[type=button]").Click();
            Assert.Equal("/matching/sunsigns/analysis", ctx.Location);

            var page = ctx.Render<Views.Jyotish.Matching.Sunsigns.Analysis>();
            Assert.Contains("Cancer with Aquarius", page.Markup);
            Assert.DoesNotContain("Aquarius with Cancer", page.Markup);
        }

        [Fact]
        public void KundliPredsReadsTheMunthaHouseOfTheYearInProgress()
        {
            using var ctx = Open();
            int house = (int)ctx.Global.AstroPerson.Varshafala.MunthaHouse;
            ctx.WritePack("hi", ("vphala", "", "Muntha" + house, "Muntha in house " + house));
            ctx.Global.SetLang("hi");
            Assert.Contains("Muntha in house " + house, ctx.Render<Views.Jyotish.Varshaphala.Predictions.KundliPreds>().Markup);
        }

        [Fact]
        public void TripatakaPlacesTheAnnualChartsPlanets()
        {
            string[] abbs = { "Su", "Me", "Ve", "Ma", "Ju", "Sa", "Mo", "Ra", "Ke", "Ur" };
            using var ctx = Open(abbs.Select((a, i) => ("cnvt", "PLNTABB", (i + 1).ToString(), a)).ToArray());
            var page = ctx.Render<Tripataka>();
            string Cell(int house) => page.Find(".tc-o-" + house).TextContent.Trim();

            // The annual Sun's sign is the first house; every planet stands in one house.
            Assert.Equal(((int)ctx.Global.AstroPerson.Varshafala.BasicsVarsha.GetPlanetSign(PlanetEnu.Sun)).ToString(), page.Find(".tc-n-1").TextContent);
            Assert.StartsWith("Su", Cell(1));
            var placed = Enumerable.Range(1, 12).SelectMany(h => Cell(h).Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal(abbs.OrderBy(a => a), placed.OrderBy(a => a));
            // The Sun in the first house is obstructed from the 4th, 7th and 10th.
            var sunRow = page.FindAll("#accordionPlanets tr")[2].QuerySelectorAll("td")[1];
            Assert.Equal(string.Join(" ", new[] { Cell(4), Cell(7), Cell(10) }.Where(c => c != "")), sunRow.TextContent);
        }

        [Theory]
        [InlineData(typeof(Rashifala))]
        [InlineData(typeof(DailyHora))]
        [InlineData(typeof(Luckmeter))]
        [InlineData(typeof(Views.Jyotish.Matching.Kundli.Analysis))]
        [InlineData(typeof(Tripataka))]
        [InlineData(typeof(Views.Jyotish.Varshaphala.Predictions.KundliPreds))]
        public void WithoutAPersonThePageGoesToWelcome(Type page)
        {
            using var ctx = new AppTest();
            ctx.Render(b => { b.OpenComponent(0, page); b.CloseComponent(); });
            Assert.Equal("/welcome/index", ctx.Location);
        }

        [Fact]
        public void MatchingWithoutAWomanLinksToAddingOne()
        {
            using var ctx = new AppTest();
            ctx.Db.PersonsMgr.Insert(Delhi(Man.Name, Man.Gender, Man.DateOfBirth));
            var page = ctx.Render<MatchIndex>(p => p.Add(m => m.Mode, "kundli"));
            Assert.Equal("/people/addperson", page.Find(".err-msg a").GetAttribute("href"));
            page.Find("input[type=button]").Click();
            Assert.Null(ctx.Global.AstroMale);
        }
    }
}
