using HoroCalc202x2;
using HoroCalc202x2.Dashas;
using Xunit;
using static HoroCalc202x2.HoroCalc;

namespace KundaliSuperApp.Tests.HoroCalc;

/// <summary>
/// One test a library job, through the library's own classes, on charts cast for Delhi.
/// </summary>
public class LibraryJobTests
{
    /// <summary>A chart cast through Astro for local time t at Delhi (28.61N 77.21E, GMT+5:30), Lahiri.</summary>
    public static Astro Chart(DateTime t)
    {
        var person = new Person();
        person.BirthData.SetBirthDate(t);
        person.BirthData.Latitude = 28.61;
        person.BirthData.Longitude = 77.21;
        person.BirthData.GMTDiff = 5.5;
        var astro = new Astro { Person = person, Ayanamsh = AyanamshName.NCLahiri, RahuKetuMode = RahuMeanTrue.MeanRahuKetu };
        astro.Calculate();
        return astro;
    }

    public static Astro Chart(string t) => Chart(DateTime.Parse(t, System.Globalization.CultureInfo.InvariantCulture));

    [Fact]
    public void DivisionalChartsPlaceEachPlanetInItsNinthPart()
    {
        var chart = Chart("2000-01-01 12:00");
        foreach (var pl in new[] { PlanetEnu.Ascendant, PlanetEnu.Sun, PlanetEnu.Moon, PlanetEnu.Mars, PlanetEnu.Mercury, PlanetEnu.Jupiter, PlanetEnu.Venus, PlanetEnu.Saturn, PlanetEnu.Rahu })
        {
            double lon = chart.BaseAstro.GetPlanetPos(pl);
            Assert.Equal(chart.Planets.Sign(pl), chart.Planets.ShodashVargaSign(KundliVargas.Lagna, pl));
            Assert.Equal((Sign)((int)(lon / (30.0 / 9)) % 12 + 1), chart.Planets.ShodashVargaSign(KundliVargas.Navamsha, pl));
        }
    }

    /// <summary>
    /// Gulika (Parashara, end of Saturn's eighth) and Mandi are the Ascendant at their moment: on
    /// Saturday 1 Jan 2000 Saturn's part is the 1st of the day and the 4th of the night, Mandi rises
    /// 2 of the day's 30 ghatis and 2 of the night's. The night runs from Saturday's sunset to
    /// Sunday's sunrise, so a birth at 04:00 on Sunday belongs to it.
    /// </summary>
    [Theory]
    [InlineData("2000-01-01 12:00", false, 1 / 8.0, 1 / 15.0)]
    [InlineData("2000-01-01 21:00", true, 4 / 8.0, 1 / 15.0)]
    [InlineData("2000-01-02 04:00", true, 4 / 8.0, 1 / 15.0)]
    public void GulikaAndMandiAreTheAscendantAtTheirPartOfTheDayOrNight(string birth, bool night, double gulikaPart, double mandiPart)
    {
        var chart = Chart(birth);
        var calc = chart.BaseAstro.CalcBase;
        var saturday = new DateTime(2000, 1, 1);
        DateTime sunrise = calc.GetPlanetRiseTime(saturday, 0, 0, PlanetEnu.Sun);
        DateTime sunset = calc.GetPlanetSetTime(saturday, 0, 0, PlanetEnu.Sun);
        DateTime start = night ? sunset : sunrise;
        TimeSpan span = night ? calc.GetPlanetRiseTime(saturday.AddDays(1), 0, 0, PlanetEnu.Sun) - sunset : sunset - sunrise;
        var upagraha = new Upagraha(chart.BaseAstro, Upagraha.Mode.Parashara_Anta);

        Assert.Equal(Chart(start + span * gulikaPart).BaseAstro.GetPlanetPos(PlanetEnu.Ascendant), upagraha.Gulika, 0.05);
        Assert.Equal(Chart(start + span * mandiPart).BaseAstro.GetPlanetPos(PlanetEnu.Ascendant), upagraha.Mandi, 0.05);
    }

    [Fact]
    public void GunaMatchingOfTwoBirthsInOneNakshatraLosesOnlyNadi()
    {
        var match = new Marriage(Chart("2000-01-01 10:00").BaseAstro, Chart("2000-01-01 14:00").BaseAstro);
        Assert.Equal(28, match.Total);
        Assert.Equal(0, match.NadiKuta.Score);
    }

    /// <summary>
    /// Moons: 2000-01-01 12:00 Libra (lord Venus), 01-11 00:00 Aquarius (Saturn), 01-13 12:00 Pisces,
    /// 01-06 12:00 Purvashada (monkey), 01-17 12:00 Krittika (sheep). Bhakoot: Aquarius is the 5th
    /// from Libra (5/9, 0), a same-sign pair 7; Venus and Saturn are friends (5); monkey and sheep
    /// are enemy yonis (0). Jyeshtha (2001-10-21 04:35) and Ashwini (1948-07-01 05:38) pierce each
    /// other (Vedha 0) whichever partner holds which.
    /// </summary>
    [Theory]
    [InlineData("2000-01-01 12:00", "2000-01-11 00:00", MarriageKutas.Rashi, 0)]
    [InlineData("2000-01-13 12:00", "2000-01-13 12:00", MarriageKutas.Rashi, 7)]
    [InlineData("2000-01-01 12:00", "2000-01-11 00:00", MarriageKutas.GrahaMaitri, 5)]
    [InlineData("2000-01-06 12:00", "2000-01-17 12:00", MarriageKutas.Yoni, 0)]
    [InlineData("2001-10-21 04:35", "1948-07-01 05:38", MarriageKutas.Vedha, 0)]
    public void GunaTablesFollowTheirRules(string boy, string girl, MarriageKutas kuta, double score)
    {
        var m = new Marriage(Chart(boy).BaseAstro, Chart(girl).BaseAstro);
        Assert.Equal(score, new Marriage.IGuna[] { m.RasiKuta, m.GrahaMaitriKuta, m.YoniKuta, m.VedhaKuta }.Single(g => g.Type == kuta).Score);
    }

    /// <summary>At 10:00 Mars rises in the first house, at 14:00 it is in the eleventh.</summary>
    [Theory]
    [InlineData("2000-01-01 10:00", true)]
    [InlineData("2000-01-01 14:00", false)]
    public void ManglikFromTheAscendant(string birth, bool manglik)
    {
        var chart = Chart(birth);
        Assert.Equal(manglik, new HoroCalc202x2.Manglik(chart.BaseAstro, chart.Person, CalculationMode.North).IsManglikFromAscendant());
    }

    /// <summary>At 20:00 Cancer rises with Rahu in it.</summary>
    [Theory]
    [InlineData("2000-01-01 20:00", Gemstone.Mode.Body, false, Gemstone.Gem.Pearl)]
    [InlineData("2000-01-01 20:00", Gemstone.Mode.Mind, true, Gemstone.Gem.Hessonite)]
    public void GemstoneFollowsTheAscendantUnlessRahuHoldsTheHouse(string birth, Gemstone.Mode mode, bool checkRahuKetu, Gemstone.Gem gem)
    {
        var chart = Chart(birth);
        Assert.Equal(gem, new Gemstone(chart.BaseAstro, chart.Person, CalculationMode.North).GetGemstone(mode, checkRahuKetu));
    }

    [Fact]
    public void KalsarpaIsNamedByRahusHouse()
    {
        var chart = Chart("2000-01-01 12:00");
        Assert.Equal(House.Fifth, chart.Planets.House(PlanetEnu.Rahu));
        Assert.Equal(Kalsarpa.KalsarpaTypes.Padma, new Kalsarpa().GetKalsarpaType(chart.Planets.House(PlanetEnu.Rahu)));
    }

    [Fact]
    public void TransitFindsTheSunEnteringCapricorn()
    {
        var chart = Chart("2000-01-01 12:00");
        var result = new Transit(PlanetEnu.Sun, 270, 1, chart.BaseAstro).GetResult();
        Assert.Equal(270, result.GetPlanetPos(PlanetEnu.Sun), 1 / 60.0);
        Assert.InRange(result.CalcBase.BirthDetails.GetBirthDate(), new DateTime(2000, 1, 10), new DateTime(2000, 1, 20));
        Assert.Equal(new DateTime(2000, 1, 1, 12, 0, 0), chart.BirthData.GetBirthDate());
    }

    /// <summary>Ashwini (Ketu) opens with Ketu's sub of 7/120 of 13°20', then Venus; Bharani opens with Venus.</summary>
    [Theory]
    [InlineData(1.0, PlanetEnu.Venus)]
    [InlineData(13.5, PlanetEnu.Venus)]
    public void KrishnamurthySubLord(double longitude, PlanetEnu lord)
    {
        Assert.Equal(lord, new Krishnamurthy(Chart("2000-01-01 12:00").BaseAstro).GetSubLord(longitude));
    }

    /// <summary>Sub-sub 82 is Bharani's first (Venus of Venus): 13°20' + 13°20' x (20/120)².</summary>
    [Fact]
    public void KrishnamurthySubSubEnd()
    {
        Assert.Equal(40 / 3.0 * (1 + 1 / 36.0), Krishnamurthy.GetLongiFromSubSub(82), 1 / 3600.0);
    }

    /// <summary>
    /// The marriage muhurtha search rates every 1.5 hours from 6:00 to 18:00 of each day against
    /// the couple's charts; the tithi factor gives its 15 only on a listed tithi.
    /// </summary>
    [Fact]
    public void MuhurthaSearchRatesEachMomentOfTheWindow()
    {
        var delhi = new Place { GMTDiff = 5.5, LatDeg = 28, LatMT = 36.6, LatNS = LatitudeNorthSouth.North, LongDeg = 77, LongMT = 12.6, LongEW = LongitudeEastWest.East };
        var couple = new List<BasicAstroFactors> { Chart("1995-05-10 08:00").BaseAstro, Chart("1997-11-20 15:30").BaseAstro };
        var found = HoroCalc202x2.Muhurtha.Builder.BuildRange(typeof(HoroCalc202x2.Muhurtha.ElementsMarriage), delhi, couple,
            new DateTime(2000, 1, 10, 6, 0, 0), new DateTime(2000, 1, 11, 18, 0, 0), 1.5, RahuMeanTrue.MeanRahuKetu, AyanamshName.NCLahiri, 6, 18);

        Assert.Equal(18, found.Count);
        Assert.Equal(new DateTime(2000, 1, 11, 18, 0, 0), found[17].Basics.CalcBase.BirthDetails.GetBirthDate());
        Assert.Equal(28.61, found[0].Basics.CalcBase.BirthDetails.Latitude, 1e-9);
        foreach (var moment in found)
        {
            var tithi = moment.Elements.OfType<HoroCalc202x2.Muhurtha.Elements.Tithi>().Single();
            Assert.Equal(new[] { 2, 3, 5, 7, 10, 11, 13, 17, 18, 20, 22, 25 }.Contains(moment.Basics.TithiNum) ? 15 : 0, tithi.Score);
            Assert.InRange(moment.Score, -200, moment.MaxScore);
        }
        Assert.True(found.Select(m => m.Score).Distinct().Count() > 1);
    }

    [Fact]
    public void PanchPakshiDayReportHasFiveDayAndFiveNightWatches()
    {
        var report = new PanchPakshi.DayReport(6, 18, 6, PanchPakshi.MoonStatus.BrightHalf, DayOfWeek.Sunday, PanchPakshi.Bird.Vulture);
        Assert.Equal(10, report.Activities.Count);
        for (int i = 0; i < 10; i++)
        {
            var watch = report.Activities[i];
            Assert.Equal((i < 5 ? 6 : 18) + (i % 5) * 2.4, watch.ActivityMain.Start, 1e-9);
            Assert.Equal(watch.ActivityMain.Start, watch.ActivitiesSub[0].Start, 1e-9);
            Assert.Equal(watch.ActivityMain.End, watch.ActivitiesSub[4].End, 1e-3);
        }
    }

    /// <summary>
    /// The first period is the Moon's nakshatra's, counted from Shravana in eights (Moon ... Rahu),
    /// running out the balance from birth; the eight sub-periods fill it.
    /// </summary>
    [Theory]
    [InlineData("2000-01-01 12:00", ShatTrimsha.ShatTrimshaChakra.Mercury)]
    [InlineData("2000-01-04 12:00", ShatTrimsha.ShatTrimshaChakra.Rahu)]
    public void ShatTrimshaDashaStartsFromTheMoonsNakshatra(string birth, ShatTrimsha.ShatTrimshaChakra first)
    {
        var chart = Chart(birth);
        var dasha = new ShatTrimsha(chart.BaseAstro, ShatTrimsha.YearOpt.Year365);
        var periods = dasha.Compute();
        Assert.Equal(first, periods[0].Name);
        Assert.Equal((int)first, periods[0].Duration);
        Assert.InRange(chart.BirthData.GetBirthDate(), periods[0].Start, periods[0].End);
        var subs = dasha.CalcDasha(periods[1], 1);
        Assert.Equal(periods[1].Start, subs[0].Start);
        Assert.Equal(periods[1].End, subs[7].End, TimeSpan.FromMinutes(1));
    }
}
