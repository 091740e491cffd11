/*
 * Drives the people pages through bUnit on an AppTest context that WithPeople seeds with two
 * stored persons and a language pack. Each test renders a page, types and clicks as a user would,
 * then checks what landed in PersonsMgr, the "curPerson" setting, the navigation location and the
 * chart held in Global.AstroPerson. Stored finds persons by name, so the names used in a test must
 * stay distinct.
 */
using Bunit;
using Blazored.Modal;
using KundaliSuperApp.Views.People;
using Xunit;
using static KundaliSuperApp.Models.PersonsManager;

namespace KundaliSuperApp.Tests.App
{
    public class PeopleTests
    {
        /// <summary>
        /// Default pack rows; the fourth string is the text the pages show, and the tests find the
        /// Proceed button by it and compare error messages with it, so editing one breaks those
        /// lookups.
        /// </summary>
        private static readonly (string, string, string, string)[] Rows =
        {
            ("cnvt", "General", "proceed", "Proceed"),
            ("cnvt", "user", "cantDeleteLast", "The last profile cannot be deleted"),
            ("cnvt", "user", "noCountry", "No such country"),
        };

        /// <summary>
        /// A run with Asha (born in Delhi, the current person) and Ravi (born in Mumbai) stored.
        /// </summary>
        internal static AppTest WithPeople(params (string, string, string, string)[] rows)
        {
            var ctx = new AppTest();
            ctx.Db.PersonsMgr.Insert(new Person { Name = "Asha", Gender = Gender.Woman, DateOfBirth = new DateTime(1990, 8, 15, 14, 30, 0),
                City = "Delhi", Country = "India", Latitude = 28.61m, Longitude = 77.21m, GmtDiff = 5.5m, DateUpdated = DateTime.Now });
            ctx.Db.PersonsMgr.Insert(new Person { Name = "Ravi", Gender = Gender.Man, DateOfBirth = new DateTime(1985, 1, 26, 6, 0, 0),
                City = "Mumbai", Country = "India", Latitude = 19.08m, Longitude = 72.88m, GmtDiff = 5.5m, DateUpdated = DateTime.Now });
            // Rows given by a caller replace Rows entirely rather than adding to it, so they must
            // carry every text the test looks for; with none given, Rows is used.
            ctx.WritePack("en", rows.Length > 0 ? rows : Rows);
            ctx.Global.SetLang("en");
            return ctx;
        }

        /// <summary>
        /// Single throws when no stored person, or more than one, has the name, which also catches
        /// a save that inserted a duplicate.
        /// </summary>
        private static Person Stored(AppTest ctx, string name) => ctx.Db.PersonsMgr.GetAll().Single(p => p.Name == name);

        [Fact]
        public void SelectingAPersonSwitchesTheChart()
        {
            using var ctx = WithPeople();
            Assert.Equal("Asha", ctx.Global.AstroPerson.Person.PersonalData.Name);
            // Asha's 14:30 on the 12-hour clock that goes with AM/PM.
            Assert.StartsWith("02:30", ctx.Render<Persons>().Find(".user-dob-time").TextContent);

            // A fresh render; the second card is Ravi's, since the test then expects Ravi to be
            // the one chosen.
            ctx.Render<Persons>().FindAll(".user-info-con")[1].Click();

            Assert.Equal("/", ctx.Location);
            // The choice is persisted as the person's id in text form under the "curPerson"
            // setting.
            Assert.Equal(Stored(ctx, "Ravi").Id.ToString(), ctx.Db.SettingsMgr.Get("curPerson").Value);
            var chart = ctx.Global.AstroPerson.Person;
            Assert.Equal(("Ravi", 1985), (chart.PersonalData.Name, chart.BirthData.Year));
        }

        [Fact]
        public void AddPersonSavesThePersonAtThePickedPlace()
        {
            using var ctx = WithPeople();
            var page = ctx.Render<AddPerson>();
            page.Find("input[placeholder=Name]").Change("Meera");
            page.Find("#optFemale").Change("on");
            // The date box is read day first: 01-02-2000 is stored as 1 February 2000, and
            // 06:15:00 PM as 18:15, as the assertion below shows.
            page.Find("#dtBirthDate").Change("01-02-2000");
            page.Find("#dtBirthTime").Change("06:15:00 PM");
            page.Find("#txtPlace").Click();
            // No country matches Zzz, so the error shown is the pack's noCountry text.
            page.Find("#country-select").Input("Zzz");
            Assert.Equal("No such country", page.Find(".err-msg").TextContent);
            page.Find("#country-select").Input("Ind");
            page.Find("li").Click();
            page.Find("#city-select").Input("Del");
            page.Find("li").Click();
            // Another country drops the city picked for the first: it must be picked again.
            page.Find("#country-select").Input("Nep");
            page.Find("li").Click();
            page.Find("input[value=Proceed]").Click();
            page.Find("#city-select").Input("Kath");
            page.Find("li").Click();
            // The form takes two Proceed clicks to complete here, after which the page returns to
            // the people list.
            page.Find("input[value=Proceed]").Click();
            page.Find("input[value=Proceed]").Click();

            Assert.Equal("/people/persons", ctx.Location);
            var meera = Stored(ctx, "Meera");
            // The offset of 5.75, five and three quarter hours, comes from the Nepal place picked
            // last; the earlier Delhi pick left nothing behind.
            Assert.Equal((Gender.Woman, new DateTime(2000, 2, 1, 18, 15, 0), "Nepal", 5.75m),
                (meera.Gender, meera.DateOfBirth, meera.Country, meera.GmtDiff));

            // A place of one's own, south and west, with minutes.
            page = ctx.Render<AddPerson>();
            page.Find("input[placeholder=Name]").Change("Tama");
            page.Find("#dtBirthDate").Change("01-02-2000");
            page.Find("#dtBirthTime").Change("06:15:00 PM");
            // Opens the boxes for a place of one's own, which AppTest.EnterTaiohae fills.
            page.Find(".advance-birth").Click();
            AppTest.EnterTaiohae(page);
            page.Find("input[value=Proceed]").Click();
            page.Find("input[value=Proceed]").Click();
            var tama = Stored(ctx, "Tama");
            // South and west come out negative, and the offset of -9.5 is nine and a half hours
            // behind GMT.
            Assert.Equal((-8.9m, -140.1m, -9.5m), (tama.Latitude, tama.Longitude, tama.GmtDiff));
        }

        [Fact]
        public void EditingTheCurrentPersonUpdatesItAndItsChart()
        {
            using var ctx = WithPeople();
            int asha = Stored(ctx, "Asha").Id;
            var page = ctx.Render<EditPerson>(p => p.Add(e => e.PersonId, asha));
            page.Find("input[placeholder=Name]").Change("Asha Rao");
            // The city box opens at once for the stored country, and finds its cities.
            page.Find("#txtPlace").Click();
            page.Find("#city-select").Input("Mum");
            page.Find("li").Click();
            // Another country drops the city picked for the first: it must be picked again.
            page.Find("#country-select").Input("Nep");
            page.Find("li").Click();
            // Proceed with no city chosen for Nepal; the test then goes back to India and picks
            // Mumbai afresh.
            page.Find("input[value=Proceed]").Click();
            page.Find("#country-select").Input("Ind");
            page.Find("li").Click();
            page.Find("#city-select").Input("Mum");
            page.Find("li").Click();
            page.Find("input[value=Proceed]").Click();
            page.Find("input[value=Proceed]").Click();

            Assert.Equal("/people/persons", ctx.Location);
            var edited = ctx.Db.PersonsMgr.Get(asha);
            // 19.08 is Mumbai's latitude as stored for Ravi, so the pick replaced Delhi's 28.61.
            Assert.Equal(("Asha Rao", 19.08m), (edited.Name, edited.Latitude));
            // The renamed person is still the current one, and the chart follows the edit.
            Assert.Equal("Asha Rao", ctx.Global.AstroPerson.Person.PersonalData.Name);
            Assert.Equal(19, ctx.Global.AstroPerson.Person.BirthData.LatDeg);
        }

        [Fact]
        public void TypingTheWholePartOrMinutesOverAWesternOrSouthernValueKeepsItsSide()
        {
            using var ctx = WithPeople();
            // A southern, western person behind GMT: latitude -34.6, longitude -58.38, offset
            // -3.5.
            ctx.Db.PersonsMgr.Insert(new Person { Name = "Lucia", Gender = Gender.Woman, DateOfBirth = new DateTime(1992, 3, 4, 9, 0, 0),
                City = "Buenos Aires", Country = "Argentina", Latitude = -34.6m, Longitude = -58.38m, GmtDiff = -3.5m, DateUpdated = DateTime.Now });
            var edit = ctx.Render<EditPerson>(p => p.Add(e => e.PersonId, Stored(ctx, "Lucia").Id));
            edit.Find(".advance-birth").Click();
            // Latitude, longitude and time-zone whole parts: 33 over 34°36'S, 57 over 58.38 W, 4 over -3.5.
            foreach (var (box, typed) in new[] { (0, "33"), (2, "57"), (4, "4") })
            {
                // The six boxes come in pairs, whole part then minutes, for latitude, longitude
                // and time zone, as the indices in both loops show.
                edit.FindAll("input.form-control.mx-2")[box].Change(typed);
            }
            edit.Find("input[value=Proceed]").Click();
            edit.Find("input[value=Proceed]").Click();
            var lucia = Stored(ctx, "Lucia");
            // Only the whole part changes and the sign stays: -34.6 becomes -33.6, not 33.6, and
            // -3.5 becomes -4.5, keeping its half hour.
            Assert.Equal((-33.6m, -57.38m, -4.5m), (lucia.Latitude, lucia.Longitude, lucia.GmtDiff));

            // Minutes typed over them: 30 over 33°36'S (shown as 36), 15 over 57.38 W, 45 over -4:30.
            edit = ctx.Render<EditPerson>(p => p.Add(e => e.PersonId, lucia.Id));
            edit.Find(".advance-birth").Click();
            // The fraction 0.6 of a degree is shown as 36 minutes.
            Assert.Equal("36", edit.FindAll("input.form-control.mx-2")[1].GetAttribute("value"));
            foreach (var (box, typed) in new[] { (1, "30"), (3, "15"), (5, "45") })
            {
                edit.FindAll("input.form-control.mx-2")[box].Change(typed);
            }
            edit.Find("input[value=Proceed]").Click();
            edit.Find("input[value=Proceed]").Click();
            lucia = Stored(ctx, "Lucia");
            // 30 minutes is 0.5, so -33.6 turns to -33.5; 15 over the longitude's .38 gives
            // -57.25; 45 over the offset's 30 gives -4.75.
            Assert.Equal((-33.5m, -57.25m, -4.75m), (lucia.Latitude, lucia.Longitude, lucia.GmtDiff));

            // Daily place, New York picked (74.006 W): 73 typed over the longitude reads back as 73 degrees.
            var place = ctx.Render<DailyPlace>();
            place.Find("#country-select").Input("United St");
            place.Find("li").Click();
            place.Find("#city-select").Input("New Y");
            place.Find("li").Click();
            place.Find(".advance-birth").Click();
            // Box 2 is the longitude's whole part; typing over the picked city's value keeps the
            // number as typed.
            place.FindAll("input.form-control.mx-2")[2].Change("73");
            Assert.Equal("73", place.FindAll("input.form-control.mx-2")[2].GetAttribute("value"));
            // Then 30 minutes over the longitude and over the offset of -5 keep them west and behind GMT.
            place.FindAll("input.form-control.mx-2")[3].Change("30");
            place.FindAll("input.form-control.mx-2")[5].Change("30");
            // Both values stay negative: 73 and a half degrees west, and five and a half hours
            // behind GMT.
            Assert.Equal((-73.5m, -5.5m), (place.Instance.Lng, place.Instance.Timezone));
        }

        [Fact]
        public void DeletingTheCurrentPersonSelectsAnotherAndTheLastStays()
        {
            using var ctx = WithPeople();
            // Persons is hosted in CascadingBlazoredModal so that its delete confirmation has a
            // modal host to open in.
            var page = ctx.Render<CascadingBlazoredModal>(p => p.AddChildContent<Persons>());

            // The first delete icon belongs to Asha, the current person.
            page.FindAll(".user-delete img")[0].Click();
            page.Find(".delete-modal button").Click();

            // Confirming removes Asha and closes the modal; Ravi, the one left, becomes current in
            // Global, in the chart and in the stored setting.
            var ravi = Assert.Single(ctx.Db.PersonsMgr.GetAll());
            Assert.Empty(page.FindAll(".delete-modal"));
            Assert.Single(page.FindAll(".user-info-con"));
            Assert.Equal((ravi.Id, "Ravi"), (ctx.Global.Person.Id, ctx.Global.AstroPerson.Person.PersonalData.Name));
            Assert.Equal(ravi.Id.ToString(), ctx.Db.SettingsMgr.Get("curPerson").Value);

            // With one person left the icon opens no modal, shows the pack's cantDeleteLast text
            // and deletes nothing.
            page.Find(".user-delete img").Click();
            Assert.Empty(page.FindAll(".delete-modal"));
            Assert.Equal("The last profile cannot be deleted", page.Find(".err-msg").TextContent);
            Assert.Single(ctx.Db.PersonsMgr.GetAll());
        }
    }
}
