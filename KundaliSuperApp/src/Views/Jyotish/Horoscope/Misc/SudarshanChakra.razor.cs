/*
 * Builds three twelve-cell charts, counted from the ascendant's sign, the Sun's sign and the
 * Moon's sign, and puts a glyph for each body from Ascendant up to enum value 12 into the matching
 * cell. OnParametersSet runs TestNull and then CreateKundlis, and any exception from either
 * redirects to the welcome page.
 */
using Microsoft.AspNetCore.Components;
using KundaliSuperApp.Classes;
using HoroCalc202x2;
using static HoroCalc202x2.HoroCalc;
using System.Collections.Generic;
using System;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Misc
{
    public partial class SudarshanChakra : BaseComponent
    {
        /// <summary>
        /// CreateKundlis sets these three signs on each build, and each one anchors the key
        /// arithmetic for its own ring.
        /// </summary>
        public int SunSign;
        public int MoonSign;
        public int LagnaSign;

        protected override void OnParametersSet()
        {
            try
            {
                TestNull();
                CreateKundlis();
            }
            catch
            {
                // This catches everything, including a key lookup that fails in CreateKundlis, so
                // a failed build redirects instead of showing partly filled rings.
                this.Navigation.NavigateTo("/welcome/index", false);
            }
        }

        

        /// <summary>
        /// Exposes Functions.Expunger12 with its result cast to int, the same way the chart keys
        /// are computed.
        /// </summary>
        public int Expunge(int num)
        {
            return (int)Functions.Expunger12(num);
        }


        public Dictionary<int, string> SunKundli = new();
        public Dictionary<int, string> MoonKundli = new();
        public Dictionary<int, string> LagnaKundli = new();
        void CreateKundlis()
        {
            // Started afresh, so building again does not add a key twice; all twelve keys must
            // exist before the loop below indexes them.
            SunKundli = new(); MoonKundli = new(); LagnaKundli = new();
            for (int i = 1; i <= 12; i++)
            {
                SunKundli.Add(i, string.Empty);
                MoonKundli.Add(i, string.Empty);
                LagnaKundli.Add(i, string.Empty);
            }
            SunSign = (int)APer.Planets.Sign(PlanetEnu.Sun);
            MoonSign = (int)APer.Planets.Sign(PlanetEnu.Moon);
            LagnaSign = (int)APer.Planets.Sign(PlanetEnu.Ascendant);

            for (PlanetEnu pl = PlanetEnu.Ascendant; (int)pl <= 12; pl++)
            {
                int planetSign = (int)APer.Planets.Sign(pl);
                // The markup counts all three rings backwards, so key 3 sits beside SunSign - 2.
                // For example, with SunSign 5, a planet in sign 3 gets key 5 - 3 + 1 = 3.
                int lagnaKey = (int)Functions.Expunger12(LagnaSign - planetSign + 1);
                int sunKey = (int)Functions.Expunger12(SunSign - planetSign + 1);
                int moonKey = (int)Functions.Expunger12(MoonSign - planetSign + 1);

                // The dictionaries hold only keys 1 to 12, so an Expunger12 result outside that
                // range throws here and triggers the redirect.
                string lagnaCell = LagnaKundli[lagnaKey];
                string sunCell = SunKundli[sunKey];
                string moonCell = MoonKundli[moonKey];
                string glyph = PlaImg(pl);
                // The ascendant is shown as the letter A instead of the image from PlaImg.
                if (pl == PlanetEnu.Ascendant)
                {
                    glyph = "A";
                }
                // Trim drops the leading space on a cell's first glyph, so an empty cell becomes
                // "X", and a second glyph makes it "X Y".
                lagnaCell = $"{lagnaCell} {glyph}".Trim();
                sunCell = $"{sunCell} {glyph}".Trim();
                moonCell = $"{moonCell} {glyph}".Trim();

                LagnaKundli[lagnaKey] = lagnaCell;
                SunKundli[sunKey] = sunCell;
                MoonKundli[moonKey] = moonCell;
            }
        }

    }
}
