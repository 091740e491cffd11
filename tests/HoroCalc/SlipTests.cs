using System.Globalization;
using HoroCalc202x2;
using Xunit;
using static HoroCalc202x2.HoroCalc;
using static KundaliSuperApp.Tests.HoroCalc.LibraryJobTests;

namespace KundaliSuperApp.Tests.HoroCalc;

/// <summary>Rules of the library that once gave a wrong result.</summary>
public class SlipTests
{
    /// <summary>
    /// Saturday 1 Jan 2000 at Delhi: sunrise 07:13, sunset 17:35, so 9:55 lies in the 4th hora (the
    /// Sun's), the 3rd chogadia (Rog) and Rahu Kaal (the 3rd eighth of the day).
    /// </summary>
    [Fact]
    public void BirthTimeIsReadInDecimalHoursForHoraChogadiaAndRahuKaal()
    {
        var chart = Chart("2000-01-01 09:55").BaseAstro;
        Assert.Equal(Hora.Sun, chart.GetHora());
        Assert.Equal(Chogadia.Rog, chart.GetChogadia());
        Assert.True(chart.IsBirthInRahukaal());
    }

    [Fact]
    public void NightBeforeAMorningBirthIsTwentyFourHoursLessTheDay()
    {
        var chart = Chart("2000-01-01 09:00").BaseAstro;
        Assert.Equal(chart.CalcBase.NightDuration().TotalHours, chart.GetNightDuration(), 0.05);
    }

    [Theory]
    [InlineData(Upagraha.Upagrahas.Paridhi)]
    [InlineData(Upagraha.Upagrahas.Gulika)]
    [InlineData(Upagraha.Upagrahas.Mandi)]
    [InlineData(Upagraha.Upagrahas.Pranapada)]
    public void GetLongiReadsEveryUpagraha(Upagraha.Upagrahas which)
    {
        var upagraha = new Upagraha(Chart("2000-01-01 12:00").BaseAstro, Upagraha.Mode.Parashara_Anta);
        var property = typeof(Upagraha).GetProperty(which.ToString());
        Assert.Equal((double)property.GetValue(upagraha), upagraha.GetLongi(which));
    }

    [Theory]
    [InlineData(Nakshatras.Ashwini, Daily.Rudrakshas.Mukhi9)]
    [InlineData(Nakshatras.Rohini, Daily.Rudrakshas.Mukhi2)]
    public void RudrakshaFollowsTheNakshatraLord(Nakshatras nakshatra, Daily.Rudrakshas rudraksha)
    {
        Assert.Equal(rudraksha, Chart("2000-01-01 12:00").BaseAstro.GetRudrakshaForNakshatra(nakshatra));
    }

    [Fact]
    public void MoonOwnsCancerAloneAndWearsPearl()
    {
        var chart = Chart("2000-01-01 12:00").BaseAstro;
        Assert.Equal(new[] { Sign.Cancer }, chart.GetPlanetOwnSigns(PlanetEnu.Moon));
        Assert.Equal(Gemstone.Gem.Pearl, Gemstone.GetGemstoneForPlanet(PlanetEnu.Moon));
    }

    /// <summary>The count from the first star to the second wraps past Revati.</summary>
    [Theory]
    [InlineData(Nakshatras.Krittika, Nakshatras.Ashwini, Tara.Mitra, true)]
    [InlineData(Nakshatras.Ashwini, Nakshatras.Krittika, Tara.Vipat, false)]
    public void TaraCountsForwardAroundTheZodiac(Nakshatras from, Nakshatras to, Tara tara, bool compatible)
    {
        Assert.Equal(tara, Functions.GetTara(from, to));
        Assert.Equal(compatible, Functions.IsTaraCompatible(from, to));
    }

    [Fact]
    public void DegreesTextIsTheSameUnderACommaCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        CultureInfo.CurrentCulture = comma;
        try
        {
            Assert.Equal("10:30:0", Functions.GetDegreesText(10.5));
            Assert.Equal("10:30:0", Functions.DecToDeg(10.5));
            Assert.Equal("10:30:00", Chart("2000-01-01 12:00").BaseAstro.GetDegreesText(10.5));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    /// <summary>
    /// Mars from 57° on 23 Jun 1998 first reaches 222.62° on 13 Sep 1999. On the way the search steps
    /// 274 days back and Mars moves 104° without passing 0/360; a step that long allows more than 90°.
    /// </summary>
    [Fact]
    public void TransitWeighsTheWholeStepBeforeCallingAJumpAPassThroughZero()
    {
        var result = new Transit(PlanetEnu.Mars, 222.62, 1, Chart("1998-06-23 12:00").BaseAstro).GetResult();
        Assert.Equal(222.62, result.GetPlanetPos(PlanetEnu.Mars), 1 / 60.0);
        Assert.Equal(new DateTime(1999, 9, 13), result.CalcBase.BirthDetails.GetBirthDate().Date);
    }

    /// <summary>
    /// D24 parts are 1.25° wide, the 1st in Leo for odd signs and in Cancer for even ones. At noon on
    /// 1 Jan 2000 Jupiter at 1.39° Aries is in the 2nd part (Virgo), Venus at 7.44° Scorpio in the 6th (Sagittarius).
    /// </summary>
    [Fact]
    public void ChaturvimshamshaCountsOddSignsFromLeoAndEvenSignsFromCancer()
    {
        var chart = Chart("2000-01-01 12:00");
        Assert.Equal(new[] { Sign.Virgo, Sign.Sagittarius },
            new[] { PlanetEnu.Jupiter, PlanetEnu.Venus }.Select(p => chart.Planets.ShodashVargaSign(KundliVargas.Chaturvimshamsha, p)));
    }

    /// <summary>At noon on 1 Jan 2000 only the Moon (Libra, the 7th) aspects Jupiter's Aries.</summary>
    [Fact]
    public void ParashariAspectsListTheMoon()
    {
        Assert.Equal(new[] { PlanetEnu.Moon }, Chart("2000-01-01 12:00").BaseAstro.GetPlanetsAspectedParashari(PlanetEnu.Jupiter));
    }

    /// <summary>With Abhijit, Uttarashadha runs from 266°40' to 276°40' in quarters of 2°30', so 271.53° is in the 2nd.</summary>
    [Fact]
    public void UttarashadhaQuarterWithAbhijitCountsFromItsStart()
    {
        Assert.Equal(2, Chart("2000-01-01 12:00").BaseAstro.GetNakshatraPad(271.53, true));
    }

    /// <summary>
    /// Kalidasa's Gulika is the Ascendant at the start of Saturn's part, which opens Saturday's day
    /// and Tuesday's night (the night's parts begin with the lord of the fifth weekday, Saturday);
    /// Yama Kantaka's is Jupiter's part, which opens Sunday's night (Thursday's lord).
    /// </summary>
    [Theory]
    [InlineData("2000-01-01 10:00", false, nameof(Upagraha.Gulika))]
    [InlineData("2000-01-04 21:00", true, nameof(Upagraha.Gulika))]
    [InlineData("2000-01-02 21:00", true, nameof(Upagraha.YamaKantaka))]
    public void KalidasaUpagrahaStartsWhereItsLordsPartOpensTheDayOrNight(string birth, bool night, string point)
    {
        var chart = Chart(birth).BaseAstro;
        var start = night ? chart.SunsetTime : chart.SunriseTime;
        var upagraha = new Upagraha(chart, Upagraha.Mode.Kalidasa_Arambha);
        Assert.Equal(Chart(start).BaseAstro.GetPlanetPos(PlanetEnu.Ascendant), (double)typeof(Upagraha).GetProperty(point).GetValue(upagraha), 0.05);
    }

    /// <summary>
    /// The yoga is the 13°20' part of Sun + Moon. Delhi noon, 19 Jan 2000: 274.62° + 67.70° = 342.32°,
    /// the 26th (Indra); 20 Jan: 275.64° + 82.74° = 358.38°, the 27th (Vaidhriti), a bad yoga.
    /// </summary>
    [Fact]
    public void YogasTwentySixAndTwentySevenAreIndraAndVaidhriti()
    {
        var vaidhriti = Chart("2000-01-20 12:00").BaseAstro;
        Assert.Equal(new[] { YogaSS.Indra, YogaSS.Vaidhriti }, new[] { Chart("2000-01-19 12:00").BaseAstro.Yoga, vaidhriti.Yoga });
        Assert.False(new Daily(vaidhriti).IsYogaAuspicious());
    }

    /// <summary>Mars in Aquarius (noon, 1 Jan 2000) casts its 4th aspect on Taurus; Scorpio is its 10th.</summary>
    [Fact]
    public void PlanetAspectsASignCountedForwardFromItsOwn()
    {
        var chart = Chart("2000-01-01 12:00").BaseAstro;
        Assert.Equal(new[] { true, false }, new[] { chart.IsPlanetAspecting(PlanetEnu.Mars, Sign.Taurus), chart.IsPlanetAspecting(PlanetEnu.Mars, Sign.Scorpio) });
    }

    /// <summary>
    /// At 20:00 on 1 Jan 2000 the Ascendant (108.59°) is in the Sagittarius navamsha and Mars (304.19°)
    /// in the Scorpio one, the 12th from it: Manglik.
    /// </summary>
    [Fact]
    public void NavamshaManglikCountsForwardFromTheNavamshaAscendant()
    {
        var chart = Chart("2000-01-01 20:00");
        Assert.True(new HoroCalc202x2.Manglik(chart.BaseAstro, chart.Person, CalculationMode.North).IsManglikNavamsha());
    }

    /// <summary>The Sun's northern course runs Capricorn through Gemini; Cancer opens the southern one.</summary>
    [Fact]
    public void SunsNorthernCourseEndsWithGemini()
    {
        Assert.Equal(new[] { SunAyan.Uttarayan, SunAyan.DakshinaAyan },
            new[] { Chart("2000-06-30 12:00").BaseAstro.GetSunAyan(), Chart("2000-08-01 12:00").BaseAstro.GetSunAyan() });
    }

    /// <summary>
    /// The Sun's enemies Venus and Saturn own Taurus and Aquarius, which are no friendly signs. At noon
    /// on 1 Jan 2000 Mars is alone in Aquarius and Jupiter shares Aries with Saturn: a planet is not its
    /// own company.
    /// </summary>
    [Fact]
    public void PlanetsAreNeitherFriendsOfTheirEnemiesSignsNorWithThemselves()
    {
        var chart = Chart("2000-01-01 12:00").BaseAstro;
        Assert.False(chart.IsPlanetInFriendHouse(PlanetEnu.Sun, Sign.Taurus) || chart.IsPlanetInFriendHouse(PlanetEnu.Sun, Sign.Aquarius));
        Assert.Equal(new[] { false, true, false }, new[] { chart.IsPlanetWithMalefic(PlanetEnu.Mars), chart.IsPlanetWithMalefic(PlanetEnu.Jupiter), chart.IsPlanetWithBenefic(PlanetEnu.Jupiter) });
    }

    /// <summary>Enemies both by nature and by place are great enemies; friends in both, great friends.</summary>
    [Fact]
    public void PanchadhaSumsToGreatEnemyOrGreatFriend()
    {
        var chart = Chart("2000-01-01 12:00").BaseAstro;
        var great = new List<(Relationships, Relationships)>();
        for (var p = PlanetEnu.Sun; p <= PlanetEnu.Saturn; p++)
            for (var q = PlanetEnu.Sun; q <= PlanetEnu.Saturn; q++)
            {
                var permanent = chart.GetPlanetRelationshipPermanent(p, q);
                if (permanent is Relationships.Friend or Relationships.Enemy && permanent == chart.GetPlanetRelationshipTemporal(p, q))
                    great.Add((permanent, chart.GetPlanetRelationshipPanchadha(p, q)));
            }
        Assert.Equal(new[] { (Relationships.Friend, Relationships.Atimitra), (Relationships.Enemy, Relationships.AtiShatru) }, great.Distinct().OrderBy(r => r.Item1));
    }

    /// <summary>Monday's vish ghati starts 2 ghatis (48 minutes) after sunrise; times read as h.mm.</summary>
    [Fact]
    public void VishGhatiOfTheDayStartsItsGhatisAfterSunrise()
    {
        Assert.Equal(new[] { false, true }, new[] { 6.30, 7.00 }.Select(time => new HoroCalc202x2.Muhurtha.Elements.VishGhatiDay(6.00, DayOfWeek.Monday, time).ConditionMet));
    }

    /// <summary>Counted inclusively, a planet's own house is the 1st from it: at noon on 1 Jan 2000 Saturn shares Jupiter's Aries.</summary>
    [Fact]
    public void APlanetsOwnHouseCountsAsTheFirstFromIt()
    {
        var chart = Chart("2000-01-01 12:00").BaseAstro;
        Assert.True(chart.IsPlanetInHouseCountingFromHouse(chart.GetPlanetHouse(PlanetEnu.Jupiter), PlanetEnu.Jupiter, 1));
        Assert.True(chart.IsPlanetInHouseCountingFromPlanet(PlanetEnu.Saturn, PlanetEnu.Jupiter, 1));
    }

    [Fact]
    public void CapricornRisesHindFirstAndNotHeadFirst()
    {
        var chart = Chart("2000-01-01 12:00").BaseAstro;
        Assert.Equal((false, true), (chart.IsSignHeadRising(Sign.Capricorn), chart.IsSignHindRising(Sign.Capricorn)));
    }

    /// <summary>At 01:10 the ascendant stands at 357.6° and passes 0° Aries within the hour.</summary>
    [Fact]
    public void AscendantSpeedCountsForwardOverZeroAries()
    {
        Assert.InRange(Chart("1993-06-25 01:10").BaseAstro.GetPlanetSpeed(PlanetEnu.Ascendant), 5, 40);
    }

    /// <summary>The planets in trikonas are those in the 5th and 9th houses, not those in the 6th, 8th and 12th.</summary>
    [Fact]
    public void PlanetsInTrikonaStandInTheFifthAndNinthHouses()
    {
        var chart = Chart("2000-01-01 12:00").BaseAstro;
        var inTrikona = chart.GetPlanetsInTrikona(false);
        Assert.NotEmpty(inTrikona);
        Assert.All(inTrikona, p => Assert.Contains(chart.GetPlanetHouse(p), new[] { House.Fifth, House.Ninth }));
    }
}
