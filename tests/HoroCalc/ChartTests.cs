/*
 * Casts charts through Astro and checks the results against fixed numbers. These cover positions,
 * signs, houses and panchanga for New Delhi at J2000, southern and western coordinates, tropical
 * against sidereal, mean against true nodes, Pranapada before sunrise, an ayanamsha that throws,
 * and the varshafala year. Every test goes through the Chart helper, which builds birth details,
 * sets the birth date, and calls Calculate before any result is read from BaseAstro or Varshafala.
 */
using HoroCalc202x2;
using HoroCalc202x2.Calculator;
using Xunit;
using static HoroCalc202x2.HoroCalc;

namespace KundaliSuperApp.Tests.Library
{
    public class ChartTests
    {
        // 2000-01-01 12:00 UT (17:30 IST) at New Delhi.
        private static Astro Chart(AyanamshName ayan = AyanamshName.NCLahiri, RahuMeanTrue rahu = RahuMeanTrue.MeanRahuKetu,
            double lat = 28.61, double lon = 77.21, double gmt = 5.5, DateTime? local = null)
        {
            // Latitude and longitude are decimal degrees, with south and west negative as the Rio
            // test shows. GMTDiff is hours ahead of UT, so the default 17:30 local at +5.5 is
            // 12:00 UT.
            var bd = new Calculation.BirthDetailsStru { Latitude = lat, Longitude = lon, GMTDiff = gmt, Gender = Gender.Male };
            bd.SetBirthDate(local ?? new DateTime(2000, 1, 1, 17, 30, 0));
            var astro = new Astro { Person = new Person(new Person.PersonDetails(), bd), Ayanamsh = ayan, RahuKetuMode = rahu };
            // Calculate runs only after Person, Ayanamsh and RahuKetuMode are all set, so every
            // chart reflects the requested options.
            astro.Calculate();
            return astro;
        }

        [Fact]
        public void DelhiJ2000ChartHasKnownPositionsAndPanchanga()
        {
            var b = Chart().BaseAstro;
            Assert.Equal(256.5157, b.GetPlanetPos(PlanetEnu.Sun), 3);
            Assert.Equal(199.4706, b.GetPlanetPos(PlanetEnu.Moon), 3);
            Assert.Equal(23.8532, b.GetPlanetPos(PlanetEnu.Ayanamsh), 3);
            Assert.Equal(76.337, b.GetPlanetPos(PlanetEnu.Ascendant), 2);
            Assert.Equal(Sign.Sagittarius, b.GetPlanetSign(PlanetEnu.Sun));
            Assert.Equal(Sign.Libra, b.Sign);
            Assert.Equal(Sign.Gemini, b.LagnaNum);
            Assert.Equal(House.Seventh, b.GetPlanetHouse(PlanetEnu.Sun));
            Assert.Equal(House.Fifth, b.GetPlanetHouse(PlanetEnu.Moon));
            Assert.Equal(Nakshatras.Swati, b.Nakshatra);
            Assert.Equal((int)Tithi.Ekadasi_Krishna, b.TithiNum);
            Assert.InRange(b.SunriseTime, new DateTime(2000, 1, 1, 7, 13, 24), new DateTime(2000, 1, 1, 7, 13, 34));
            Assert.InRange(b.SunsetTime, new DateTime(2000, 1, 1, 17, 35, 12), new DateTime(2000, 1, 1, 17, 35, 22));
        }

        [Fact]
        public void SouthWestPlaceIsNegativeAndUsedSo()
        {
            // Rio de Janeiro given as degrees, arc minutes and hemispheres, as Muhurtha.Builder does.
            var bd = new Calculation.BirthDetailsStru { LatDeg = 22, LatMT = 54.6, LatNS = LatitudeNorthSouth.South,
                LongDeg = 43, LongMT = 10.2, LongEW = LongitudeEastWest.West };
            // 22° 54.6' is 22 + 54.6/60 = 22.91, made negative by South; 43° 10.2' is 43 + 10.2/60
            // = 43.17, made negative by West.
            Assert.Equal(-22.91, bd.Latitude, 6);
            Assert.Equal(-43.17, bd.Longitude, 6);
            // Within a degree west of Greenwich, hemisphere set before the minutes (Builder's order).
            Assert.Equal(-0.12, new Calculation.BirthDetailsStru { LongDeg = 0, LongEW = LongitudeEastWest.West, LongMT = 7.2 }.Longitude, 6);

            // At gmt -3, 9:00 local is 12:00 UT, the same instant as the Delhi J2000 chart.
            var b = Chart(lat: bd.Latitude, lon: bd.Longitude, gmt: -3, local: new DateTime(2000, 1, 1, 9, 0, 0)).BaseAstro;
            // Southern summer: a day longer than 13 hours, sunrise near 5:10 local time.
            Assert.True(b.CalcBase.DayDuration() > TimeSpan.FromHours(13));
            Assert.InRange(b.SunriseTime, new DateTime(2000, 1, 1, 4, 50, 0), new DateTime(2000, 1, 1, 5, 30, 0));
            // 9:00 falls after the sunrise near 5:10, so the birth counts as a day birth.
            Assert.True(b.CalcBase.DayBirth());
        }

        [Fact]
        public void TropicalIsSiderealPlusAyanamsha()
        {
            var sid = Chart().BaseAstro;
            var trop = Chart(AyanamshName.Sayan).BaseAstro;
            Assert.Equal(0, trop.GetPlanetPos(PlanetEnu.Ayanamsh));
            Assert.Equal(280.37, trop.GetPlanetPos(PlanetEnu.Sun), 2);
            // Sidereal Sun 256.5157 plus ayanamsha 23.8532 gives 280.3689, which matches the
            // tropical 280.37 to four places.
            Assert.Equal(sid.GetPlanetPos(PlanetEnu.Sun) + sid.GetPlanetPos(PlanetEnu.Ayanamsh), trop.GetPlanetPos(PlanetEnu.Sun), 4);
            Assert.Equal(sid.GetPlanetPos(PlanetEnu.Ascendant) + sid.GetPlanetPos(PlanetEnu.Ayanamsh), trop.GetPlanetPos(PlanetEnu.Ascendant), 4);
        }

        [Fact]
        public void MeanAndTrueRahuDifferAndKetuIsOpposite()
        {
            var mean = Chart().BaseAstro;
            var tru = Chart(rahu: RahuMeanTrue.TrueRahuKetu).BaseAstro;
            // Mean node at J2000: 125.0445 tropical, less the ayanamsha.
            Assert.Equal(125.0445 - 23.8532, mean.GetPlanetPos(PlanetEnu.Rahu), 2);
            // The true node must differ from the mean one, but by no more than 2 degrees here.
            Assert.InRange(Math.Abs(tru.GetPlanetPos(PlanetEnu.Rahu) - mean.GetPlanetPos(PlanetEnu.Rahu)), 0.1, 2.0);
            foreach (var b in new[] { mean, tru })
                Assert.Equal((b.GetPlanetPos(PlanetEnu.Rahu) + 180) % 360, b.GetPlanetPos(PlanetEnu.Ketu), 6);
            // The mean node is expected to move backward through the zodiac, so Rahu reads as
            // Retrograde.
            Assert.Equal(DirRetro.Retrograde, mean.GetPlanetDirection(PlanetEnu.Rahu));
        }

        /// <summary>
        /// Mumbai, 7 Apr 1985 04:30, before the 06:27:39 sunrise: 22:01:32 of the 23:59:11 since the
        /// previous sunrise is 3.673 signs (110.19°); with the Sun at 353.43° in a dual sign (+120°),
        /// Pranapada is at 223.62°.
        /// </summary>
        [Fact]
        public void PranapadaBeforeSunriseCountsFromThePreviousSunrise()
        {
            var b = Chart(lat: 19.076, lon: 72.8777, local: new DateTime(1985, 4, 7, 4, 30, 0)).BaseAstro;
            Assert.Equal(223.62, new Upagraha(b, Upagraha.Mode.Parashara_Anta).Pranapada, 0.05);
        }

        [Fact]
        public void AyanamshaSwissEphemerisLacksThrows()
        {
            // The exception comes from inside Chart, so Vakya is rejected while the chart is cast,
            // before any position is read.
            var ex = Assert.Throws<NotSupportedException>(() => Chart(AyanamshName.Vakya));
            Assert.Contains("Vakya", ex.Message);
        }

        [Fact]
        public void VarshafalaIsForTheYearOfLifeInProgress()
        {
            var birth = new DateTime(2000, 1, 1, 17, 30, 0);
            // This counts the completed years of life. It is the year difference, less one while
            // this year's 1 January 17:30 birthday has not yet passed, which can only happen in
            // the first hours of a year.
            int years = DateTime.Now.Year - 2000 - (DateTime.Now < birth.AddYears(DateTime.Now.Year - 2000) ? 1 : 0);
            var varsha = Chart().Varshafala;
            Assert.Equal(years, varsha.VarshaYear);
            // The annual chart is cast near the birthday that opened the year in progress.
            Assert.InRange(varsha.BasicsVarsha.CalcBase.BirthDetails.GetBirthDate(), birth.AddYears(years).AddDays(-7), birth.AddYears(years).AddDays(7));
            // A birth ten days before today has completed no year of life, so no annual chart is
            // cast and Varshafala is null.
            Assert.Null(Chart(local: DateTime.Now.Date.AddDays(-10)).Varshafala);
        }
    }
}
