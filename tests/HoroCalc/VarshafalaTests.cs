using HoroCalc202x2;
using Xunit;
using static HoroCalc202x2.HoroCalc;
using static KundaliSuperApp.Tests.HoroCalc.LibraryJobTests;

namespace KundaliSuperApp.Tests.HoroCalc;

/// <summary>The annual chart (Varshafala) of a year of life and what is read from it.</summary>
public class VarshafalaTests
{
    /// <summary>
    /// The annual chart is cast when the Sun returns to its natal longitude. Years 5 and 11 of a
    /// 2000-01-01 birth needed the weekday wrap by 7, year 10 of the 1994 birth the one-day step from
    /// Saturday to Sunday, and a 29 February birth a date in a year without one.
    /// </summary>
    [Theory]
    [InlineData("2000-01-01 12:00", 1)]
    [InlineData("2000-01-01 12:00", 5)]
    [InlineData("2000-01-01 12:00", 11)]
    [InlineData("1994-04-18 01:39", 10)]
    [InlineData("2000-02-29 12:00", 1)]
    public void AnnualChartHasTheSunAtItsNatalLongitude(string birth, int year)
    {
        var natal = Chart(birth).BaseAstro;
        var varsha = new Varshafala(natal, year);
        double gap = varsha.BasicsVarsha.GetPlanetPos(PlanetEnu.Sun) - natal.GetPlanetPos(PlanetEnu.Sun);
        Assert.Equal(0, Math.IEEERemainder(gap, 360), 0.05);
        var birthday = natal.CalcBase.BirthDetails.GetBirthDate().AddYears(year);
        Assert.InRange(varsha.BasicsVarsha.CalcBase.BirthDetails.GetBirthDate(), birthday.AddDays(-3), birthday.AddDays(3));
    }

    /// <summary>Year n is cast n x (365 d 6 h 9 min 9.76 s) after birth; the table keeps it within seconds.</summary>
    [Theory]
    [InlineData(43)]
    [InlineData(54)]
    [InlineData(62)]
    [InlineData(77)]
    public void AnnualChartIsCastYearsOfSiderealYearsAfterBirth(int year)
    {
        var birth = new DateTime(2000, 1, 1, 12, 0, 0);
        var varsha = new Varshafala(Chart(birth).BaseAstro, year);
        Assert.Equal(birth.AddSeconds(year * (365 * 86400 + 6 * 3600 + 9 * 60 + 9.76)), varsha.BasicsVarsha.CalcBase.BirthDetails.GetBirthDate(), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public void MunthaMovesOneSignAYearFromTheNatalAscendant()
    {
        int year = 1;
        var natal = Chart("2000-01-01 12:00").BaseAstro;
        var natalAsc = (int)natal.GetPlanetSign(PlanetEnu.Ascendant);
        Assert.Equal((Sign)((natalAsc - 1 + year) % 12 + 1), new Varshafala(natal, year).Muntha);
    }

    /// <summary>
    /// A saham is A - B + C, with 30° added when C does not lie between B and A counting from B:
    /// Punya is Moon - Sun + Ascendant by day (Sun - Moon + Ascendant by night), Roga Ascendant -
    /// Moon + Ascendant; Shatru and Bandhana swap A and B at night and keep the Ascendant.
    /// </summary>
    [Theory]
    [InlineData(1)]   // a night chart
    [InlineData(4)]   // a day chart
    public void SahamsAreOneLongitudeLessAnotherPlusAThird(int year)
    {
        var varsha = new Varshafala(Chart("2000-01-01 12:00").BaseAstro, year);
        var chart = varsha.BasicsVarsha;
        double sun = chart.GetPlanetPos(PlanetEnu.Sun), moon = chart.GetPlanetPos(PlanetEnu.Moon), asc = chart.GetPlanetPos(PlanetEnu.Ascendant);
        double mars = chart.GetPlanetPos(PlanetEnu.Mars), saturn = chart.GetPlanetPos(PlanetEnu.Saturn);
        double Saham(double a, double b, double c) => ((a - b + c + ((c - b + 360) % 360 <= (a - b + 360) % 360 ? 0 : 30)) % 360 + 360) % 360;
        var sahams = new Varshafala.Sahams(varsha);

        Assert.Equal(chart.IsDayBirth() ? Saham(moon, sun, asc) : Saham(sun, moon, asc), sahams.Punya, 1e-6);
        Assert.Equal(Saham(asc, moon, asc), sahams.Roga, 1e-6);
        Assert.Equal(chart.IsDayBirth() ? Saham(mars, saturn, asc) : Saham(saturn, mars, asc), sahams.Shatru, 1e-6);
        Assert.Equal(chart.IsDayBirth() ? Saham(sahams.Punya, saturn, asc) : Saham(saturn, sahams.Punya, asc), sahams.Bhandana, 1e-6);
    }

    /// <summary>Mudda Yogini and Patyayini periods each start where the one before ends, and together fill the year.</summary>
    [Fact]
    public void MuddaPeriodsFollowOneAnotherAndFillTheYear()
    {
        var varsha = new Varshafala(Chart("2000-01-01 12:00").BaseAstro, 1);
        foreach (var periods in new[] { varsha.GetMuddaYogini().Select(p => (p.Start, p.End)).ToList(), varsha.GetPatyayini().Select(p => (p.Start, p.End)).ToList() })
        {
            for (int i = 1; i < periods.Count; i++) Assert.Equal(periods[i - 1].End, periods[i].Start);
            Assert.Equal(365.256, (periods[^1].End - periods[0].Start).TotalDays, 0.01);
        }
    }

    /// <summary>Ikabala: the Sun to Saturn all in angles or succedent houses; Induvara: all cadent.</summary>
    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void IkabalaAndInduvaraFollowTheHousesOfTheAnnualChart(int year)
    {
        var varsha = new Varshafala(Chart("2000-01-01 12:00").BaseAstro, year);
        var houses = new[] { PlanetEnu.Sun, PlanetEnu.Mercury, PlanetEnu.Venus, PlanetEnu.Mars, PlanetEnu.Jupiter, PlanetEnu.Saturn }
            .Select(pl => (int)varsha.BasicsVarsha.GetPlanetHouse(pl) % 3).ToList();
        var yogas = new Varshafala.Yogas(varsha);
        Assert.Equal(houses.All(h => h != 0), yogas.Ikabala());
        Assert.Equal(houses.All(h => h == 0), yogas.Induvara());
    }

    /// <summary>
    /// An Itthasala pair is Poorna within 1° of exact, and Bhavishyat only when one of its own two
    /// planets stands at 29° or more of its sign: an earlier pair's does not carry over.
    /// </summary>
    [Theory]
    [InlineData("1940-01-21 18:39", 4)]    // Mars 1° or less from the varshesh
    [InlineData("1947-02-23 23:41", 18)]   // a planet before Saturn at 29°, Saturn and the varshesh below it
    public void ItthasalaTypesFollowTheDegreesOfEachPair(string birth, int year)
    {
        var varsha = new Varshafala(Chart(birth).BaseAstro, year);
        var planets = varsha.BasicsVarsha.Planets;
        foreach (var (varshesh, pl, type) in new Varshafala.Yogas(varsha).Itthasala)
        {
            double a = planets.Krishamsha(varshesh), b = planets.Krishamsha(pl);
            bool signEnd = a >= 29 || b >= 29;
            Assert.Equal(!signEnd && Math.Abs(a - b) <= 1, type == Varshafala.Yogas.ItthashalaTypes.Poorna);
            Assert.True(signEnd || type != Varshafala.Yogas.ItthashalaTypes.Bhavishyat);
        }
    }

    /// <summary>Nakta and Yamaya link the varshesh with another planet, never with itself.</summary>
    [Theory]
    [InlineData("1968-06-10 13:00", 1)]    // a faster planet aspects the varshesh
    [InlineData("1954-05-23 14:27", 40)]   // a slower planet aspects the varshesh
    public void NaktaAndYamayaLinkTheVarsheshWithAnotherPlanet(string birth, int year)
    {
        var yogas = new Varshafala.Yogas(new Varshafala(Chart(birth).BaseAstro, year));
        Assert.DoesNotContain(yogas.Nakta().Concat(yogas.Yamaya()), t => t.Item3 == t.Item1);
    }
}
