/*
 * Tests of the home page, the daily-place form, the languages page and the nav bar, each driven
 * through an AppTest whose pack rows come from Rows. The home page is always rendered inside
 * CascadingBlazoredModal, so the rate-us modal it shows appears in the markup and can be clicked.
 * NextRun models restarting the app: it copies the database and the preferences from the previous
 * context's app data folder into a new context. That makes run-based state, such as RunCount and
 * the rate-us answers, carry over from one run to the next.
 */
using Bunit;
using Blazored.Modal;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using KundaliSuperApp.Views.People;
using Xunit;

namespace KundaliSuperApp.Tests.App
{
    public class HomeTests
    {
        /// <summary>
        /// Rows holds the labels that the tests find by their text: the button captions matched
        /// with :contains, the Horas and Horoscope tiles, and the unknown-country error.
        /// </summary>
        private static readonly (string, string, string, string)[] Rows =
        {
            ("cnvt", "General", "proceed", "Proceed"),
            ("cnvt", "General", "no", "No"),
            ("cnvt", "General", "never", "Never"),
            ("cnvt", "topics", "daily.horas", "Horas"),
            ("cnvt", "user", "invalidCountry", "Unknown country"),
            ("cnvt", "General", "advanced", "Advanced"),
            ("cnvt", "General", "horoscope", "Horoscope"),
        };

        /// <summary>
        /// The next start of the app on the data the last run left: the database and the preferences.
        /// </summary>
        private static AppTest NextRun(AppTest last)
        {
            var ctx = new AppTest();
            // File.Copy throws when its source is missing, so a file the previous run never wrote
            // is skipped rather than copied.
            foreach (string file in new[] { "kundli.db", "preferences.json" })
            {
                if (File.Exists(Path.Combine(last.AppData, file)))
                {
                    File.Copy(Path.Combine(last.AppData, file), Path.Combine(ctx.AppData, file));
                }
            }
            ctx.WritePack("en", Rows);
            ctx.Global.SetLang("en");
            return ctx;
        }

        /// <summary>
        /// Each call renders the home page again and reports whether a .modal-review element is in
        /// that render.
        /// </summary>
        private static bool RateUsShown(AppTest ctx)
        {
            return ctx.Render<CascadingBlazoredModal>(p => p.AddChildContent<Views.Index>()).FindAll(".modal-review").Count > 0;
        }

        [Fact]
        public void RateUsFromTheSecondRunOnceARunUntilNever()
        {
            using var first = PeopleTests.WithPeople(Rows);
            // The first run never asks for a rating.
            Assert.False(RateUsShown(first));

            // Every context stays undisposed until the test ends, because Dispose deletes the app
            // data folder that the next NextRun copies from.
            using var second = NextRun(first);
            var home = second.Render<CascadingBlazoredModal>(p => p.AddChildContent<Views.Index>());
            home.Find(".modal-review button:contains('No')").Click();
            Assert.Empty(home.FindAll(".modal-review"));
            // Answering No hides the modal for the rest of this run, so a fresh render of the same
            // run shows none.
            Assert.False(RateUsShown(second));

            using var third = NextRun(second);
            home = third.Render<CascadingBlazoredModal>(p => p.AddChildContent<Views.Index>());
            // Never must stop the prompt in every later run, which the fourth run checks.
            home.Find(".modal-review button:contains('Never')").Click();
            Assert.Empty(home.FindAll(".modal-review"));

            using var fourth = NextRun(third);
            // Each NextRun counts as one start, so four runs give a RunCount of 4.
            Assert.Equal(4, fourth.Global.RunCount);
            Assert.False(RateUsShown(fourth));
        }

        [Fact]
        public void DailyTopicAsksForThePlaceThenGoesOn()
        {
            using var ctx = PeopleTests.WithPeople(Rows);
            var home = ctx.Render<CascadingBlazoredModal>(p => p.AddChildContent<Views.Index>());
            home.Find(".item-con:contains('Horas')").Click();
            // With no saved place, a daily topic first asks for one and carries the topic in the
            // query.
            Assert.Equal("/people/dailyplace?topic=hora", ctx.Location);

            var place = ctx.Render<DailyPlace>();
            // Atlantis is not a listed country, so Proceed shows the pack's invalidCountry text.
            place.Find("#country-select").Change("Atlantis");
            place.Find("input[value=Proceed]").Click();
            Assert.Equal("Unknown country", place.Find(".err-msg").TextContent);
            // Clicking the first suggestion picks it; the final assertion shows the picked country
            // is India.
            place.Find("#country-select").Input("Ind");
            place.Find("li").Click();
            place.Find("#city-select").Input("Mum");
            place.Find("li").Click();
            // The advanced form opens on the picked city's latitude, Mumbai's 19 degrees north.
            place.Find("input[value=Advanced]").Click();
            Assert.Equal("19", place.Find(".form-control.mx-2").GetAttribute("value"));
            // The test needs two Proceed clicks after opening the advanced form before the topic
            // page opens.
            place.Find("input[value=Proceed]").Click();
            place.Find("input[value=Proceed]").Click();
            Assert.Equal("/daily/dailyhora", ctx.Location);

            // The saved place is used from now on: the topic opens at once, with today's chart there.
            ctx.NavigateTo("/");
            // The home render from before is reused; it now goes straight to the topic because the
            // place was saved.
            home.Find(".item-con:contains('Horas')").Click();
            Assert.Equal("/daily/dailyhora", ctx.Location);
            var today = ctx.Global.AstroToday.Person;
            Assert.Equal(("India", 19), (today.PersonalData.Country, today.BirthData.LatDeg));
        }

        [Fact]
        public void LanguageWithAValidPackIsSetAtOnceAnotherIsDownloaded()
        {
            using var ctx = PeopleTests.WithPeople(Rows);
            // Hindi has a valid pack in the app data folder, so choosing it sets the language and
            // returns home. Tamil has no pack, so the language stays Hindi and the app goes to the
            // download page for ta.
            ctx.WritePack("hi", Rows);
            var page = ctx.Render<Views.Misc.Languages>();
            page.Find("#inte_hi").ParentElement.Click();
            page.Find("input[type=button]").Click();
            Assert.Equal(("hi", "/"), (ctx.Global.GetLang(), ctx.Location));

            page.Find("#inte_ta").ParentElement.Click();
            page.Find("input[type=button]").Click();
            Assert.Equal(("hi", "/misc/downloading?lang=ta"), (ctx.Global.GetLang(), ctx.Location));
        }

        [Fact]
        public void NavBarStepsWithinItsSection()
        {
            using var ctx = PeopleTests.WithPeople(Rows);
            // The home page's horoscope tile opens the section's first kundli page of this build.
            ctx.Render<CascadingBlazoredModal>(p => p.AddChildContent<Views.Index>()).Find(".item-con:contains('Horoscope')").Click();
            Assert.Equal("/horoscope/lagnakundli", ctx.Location);
            // Bar renders the Daily section's bar on a given topic. Its arrows step to the
            // neighbouring topics: from chogadia, back to rashifala and forward to dailyhora.
            // Panchang is first, so it has no back arrow, and rahukaal is last, so it has no
            // forward arrow.
            IRenderedComponent<NavBar> Bar(string topic) =>
                ctx.Render<NavBar>(p => p.Add(n => n.Section, NavManager.Sections.Daily).Add(n => n.Topic, topic));

            var bar = Bar("daily.chogadia");
            bar.Find("img[src='img/previous.png']").Click();
            Assert.Equal("/daily/rashifala", ctx.Location);
            bar.Find("img[src='img/forwardd.png']").Click();
            Assert.Equal("/daily/dailyhora", ctx.Location);
            // No arrow past either end of the section.
            Assert.Empty(Bar("daily.panchang").FindAll("img[src='img/previous.png']"));
            Assert.Empty(Bar("daily.rahukaal").FindAll("img[src='img/forwardd.png']"));
        }
    }
}
