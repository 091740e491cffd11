using HoroCalc202x2;
using KundaliSuperApp.Tests.HoroCalc;
using Xunit;
using static HoroCalc202x2.HoroCalc;

namespace KundaliSuperApp.Tests.Library
{
    public class DailyTests
    {
        // New Delhi, Saturday 2000-01-01: sunrise 7:13:29, sunset 17:35:17 IST.
        private static BasicAstroFactors Chart(int hour, int minute) => LibraryJobTests.Chart(new DateTime(2000, 1, 1, hour, minute, 0)).BaseAstro;

        [Fact]
        public void TwentyFourConsecutiveHorasFromSunriseTheFirstTheWeekdaysLord()
        {
            var b = Chart(17, 30);
            var (day, night) = new Daily(b).GetHoraForDay();
            var all = day.Concat(night).ToArray();

            Assert.Equal(12, day.Length);
            Assert.Equal(12, night.Length);
            Assert.Equal(b.SunriseTime, day[0].StartTime);
            Assert.Equal(b.SunsetTime, night[0].StartTime);
            Assert.Equal(b.CalcBase.GetSunriseTime(1), night[11].EndTime);
            for (int i = 1; i < 24; i++)
                Assert.Equal(all[i - 1].EndTime, all[i].StartTime);
            // Saturday opens with Saturn; each hora then steps down the order Saturn, Jupiter, Mars,
            // Sun, Venus, Mercury, Moon, so the 25th would be Sunday's Sun.
            Assert.Equal(new[] { PlanetEnu.Saturn, PlanetEnu.Jupiter, PlanetEnu.Mars, PlanetEnu.Sun, PlanetEnu.Venus,
                PlanetEnu.Mercury, PlanetEnu.Moon }, all.Take(7).Select(h => h.Planet));
            Assert.Equal(PlanetEnu.Mars, night[11].Planet);
        }

        // Sunday 04:30 is in Saturday's night (17:35 to 07:13): its 10th hora of 1 h 8 min (Saturn's,
        // the 22nd from Saturday's Saturn) and its 7th chogadia of 1 h 42 min (Laabh, Udveg, Shubh,
        // Amrit, Chara, Rog, Kaal).
        [Theory]
        [InlineData("2000-01-02 04:30", Hora.Saturn, Chogadia.Kaal)]
        public void HoursBeforeSunriseBelongToThePreviousNight(string time, Hora hora, Chogadia chogadia)
        {
            var b = LibraryJobTests.Chart(time).BaseAstro;
            Assert.Equal((hora, chogadia), (b.GetHora(), b.GetChogadia()));
        }

        [Theory]
        // Saturday's Rahu Kaal is the day's third eighth: about 9:49 to 11:07.
        [InlineData(10, 30, true)]
        [InlineData(9, 40, false)]
        [InlineData(11, 15, false)]
        public void RahukaalIsTheWeekdaysEighthOfTheDay(int hour, int minute, bool expected)
        {
            Assert.Equal(expected, new Daily(Chart(hour, minute)).IsRahukaal());
        }

        [Fact]
        public void ScoresPlaceTheElementBetweenItsWorstAndItsFullWeight()
        {
            var b = Chart(17, 30);
            var daily = new Daily(b);
            // Against its own chart the Moon counts 1 from the natal Moon (good, 100) and the star
            // is Janma tara (bad, 0).
            Assert.Equal(100, daily.GetScoreMoon(b));
            Assert.Equal(0, daily.GetTaraScore(b));
            // On 8 January the Moon is in Capricorn, the 4th sign from the natal Moon in Libra (bad, 0).
            Assert.Equal(0, new Daily(LibraryJobTests.Chart("2000-01-08 12:00").BaseAstro).GetScoreMoon(b));
            // Saturday is no benefic's day: the Weekday element's 7 of 15.
            Assert.Equal(46, daily.GetDayScore());
        }
    }
}
