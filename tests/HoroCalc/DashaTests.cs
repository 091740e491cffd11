/*
 * Checks three dasha schemes on one natal chart, Delhi at 17:30 on 1 January 2000: the mahadasha
 * lords and their order, the first period's balance from birth, and that sub-periods tile their
 * parent. BalanceDays gives the expected balance from the Moon's longitude, and AssertFillsParent
 * checks that a list of periods sums to the parent's years and runs from its start to its end
 * without gaps.
 */
using HoroCalc202x2;
using HoroCalc202x2.Dashas;
using KundaliSuperApp.Tests.HoroCalc;
using Xunit;
using static HoroCalc202x2.HoroCalc;

namespace KundaliSuperApp.Tests.Library
{
    public class DashaTests
    {
        /// <summary>
        /// Days in a year for the Year365 option, used to turn period years into calendar days.
        /// </summary>
        private const double Year = 365.2564;

        // 2000-01-01 17:30 IST at New Delhi: Moon at 199.47° in Swati (lord Rahu), 0.53° before its end.
        private static BasicAstroFactors Natal() => LibraryJobTests.Chart("2000-01-01 17:30").BaseAstro;

        // Days of the part of Swati the Moon has still to cross, as a share of a period of the given years.
        private static double BalanceDays(BasicAstroFactors b, double years)
        {
            // Swati ends at 200° and a nakshatra spans 13°20': with the Moon at 199.47 the
            // remaining 0.53° is 0.0398 of the star, which for Rahu's 18 years comes to about 261
            // days.
            return (200 - b.GetPlanetPos(PlanetEnu.Moon)) / (360 / 27.0) * years * Year;
        }

        private static void AssertFillsParent(double duration, DateTime start, DateTime end, IEnumerable<(DateTime Start, DateTime End, double Duration)> subs)
        {
            var list = subs.ToList();
            // Durations are compared to nine decimals and the last end only to the nearest second,
            // while each start must equal the previous end exactly.
            Assert.Equal(duration, list.Sum(s => s.Duration), 9);
            Assert.Equal(start, list[0].Start);
            Assert.Equal(0, (list[^1].End - end).TotalSeconds, 0);
            for (int i = 1; i < list.Count; i++)
                Assert.Equal(list[i - 1].End, list[i].Start);
        }

        [Fact]
        public void VimshottariStartsWithTheMoonsNakshatraLordForItsBalance()
        {
            var b = Natal();
            var maha = new Vimshottari(b, Vimshottari.YearOpt.Year365).Compute();

            Assert.Equal(new[] { PlanetEnu.Rahu, PlanetEnu.Jupiter, PlanetEnu.Saturn, PlanetEnu.Mercury, PlanetEnu.Ketu,
                PlanetEnu.Venus, PlanetEnu.Sun, PlanetEnu.Moon, PlanetEnu.Mars }, maha.Select(e => e.Lord));
            Assert.Equal(Nakshatras.Swati, maha[0].Nakshatra);
            // The first period ends when the balance of Swati's 18-year share has run out, checked
            // to three decimal days.
            Assert.Equal(BalanceDays(b, 18), (maha[0].End - b.CalcBase.BirthDetails.GetBirthDate()).TotalDays, 3);
            AssertFillsParent(120, maha[0].Start, maha[0].Start.AddDays(120 * Year), maha.Select(e => (e.Start, e.End, e.Duration)));
        }

        [Fact]
        public void VimshottariSubPeriodsStartWithTheirLordAndFillTheParent()
        {
            var vim = new Vimshottari(Natal(), Vimshottari.YearOpt.Year360);
            var jupiter = vim.Compute()[1];
            var antar = vim.CalcDasha(jupiter.Lord, jupiter.Nakshatra, jupiter.Start, jupiter.Duration, 1);

            Assert.Equal(PlanetEnu.Jupiter, antar[0].Lord);
            // A sub-period's years are its parent's years times its own lord's share of 120:
            // Jupiter in Jupiter is 16 × 16 / 120, about 2.13 years.
            Assert.Equal(16 * 16 / 120.0, antar[0].Duration, 9);
            // The ninth and last sub-lord is Rahu, the lord before Jupiter in the mahadasha order.
            Assert.Equal(PlanetEnu.Rahu, antar[8].Lord);
            AssertFillsParent(jupiter.Duration, jupiter.Start, jupiter.End, antar.Select(e => (e.Start, e.End, e.Duration)));
            // With Year360, Jupiter's 16 years span 5760 days.
            Assert.Equal(16 * 360.0, (jupiter.End - jupiter.Start).TotalDays, 3);

            var pratyantar = vim.CalcDasha(antar[3].Lord, antar[3].Nakshatra, antar[3].Start, antar[3].Duration, 2);
            Assert.Equal(antar[3].Lord, pratyantar[0].Lord);
            AssertFillsParent(antar[3].Duration, antar[3].Start, antar[3].End, pratyantar.Select(e => (e.Start, e.End, e.Duration)));
        }

        [Fact]
        public void YoginiStartsFromTheNakshatraPlusThreeAndSplitsInOrder()
        {
            var b = Natal();
            var yog = new Yogini(b, Yogini.YearOpt.Year365);
            var maha = yog.Compute();

            // Swati is 15: 15 + 3 = 18, expunged by 8 gives 2, Pingala (the Sun, 2 years).
            Assert.Equal(Yogini.YoginiChakra.Pingala, maha[0].Name);
            Assert.Equal(PlanetEnu.Sun, maha[0].Lord);
            Assert.Equal(BalanceDays(b, 2), (maha[0].End - b.CalcBase.BirthDetails.GetBirthDate()).TotalDays, 3);
            Assert.Equal(PlanetEnu.Moon, maha[7].Lord);
            // The listed periods add up to 108 years from the first start.
            AssertFillsParent(108, maha[0].Start, maha[0].Start.AddDays(108 * Year), maha.Select(e => (e.Start, e.End, e.Duration)));

            var antar = yog.CalcDasha(maha[2], 1);
            Assert.Equal(new[] { PlanetEnu.Mars, PlanetEnu.Mercury, PlanetEnu.Saturn, PlanetEnu.Venus, PlanetEnu.Rahu,
                PlanetEnu.Moon, PlanetEnu.Sun, PlanetEnu.Jupiter }, antar.Select(e => e.Lord));
            // The third period's sub-periods open with Mars; the first lasts 4 × 4 / 36 years,
            // about 0.44.
            Assert.Equal(4 * 4 / 36.0, antar[0].Duration, 9);
            AssertFillsParent(maha[2].Duration, maha[2].Start, maha[2].End, antar.Select(e => (e.Start, e.End, e.Duration)));
        }

        [Fact]
        public void ShatTrimshaPeriodsKeepYearsAndTheirSubPeriodsFillThem()
        {
            var shat = new ShatTrimsha(Natal(), ShatTrimsha.YearOpt.Year365);
            var maha = shat.ComputeDasha();

            // ComputeDasha's top level matches Compute in name, dates and duration, and each entry
            // also carries its sub-periods as Children, which, like Compute(parent), must fill the
            // parent.
            Assert.Equal(shat.Compute().Select(e => (e.Name, e.Start, e.End, e.Duration)), maha.Select(e => (e.Name, e.Start, e.End, e.Duration)));
            var second = maha[1];
            AssertFillsParent(second.Duration, second.Start, second.End, second.Children.Select(e => (e.Start, e.End, e.Duration)));
            AssertFillsParent(second.Duration, second.Start, second.End, shat.Compute(second).Select(e => (e.Start, e.End, e.Duration)));
        }
    }
}
