/*
 * Draws the Surya kundli: the natal chart redrawn with the Sun's sign counted as the first house.
 * OnParametersSet checks the person and calls Calculate, which rebuilds HousePlanets, SignPlanets
 * and LagnaNum. BuildRenderTree passes these to the Kundli component, and if either step throws,
 * the page goes to the welcome route instead.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using KundaliSuperApp.Views.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Kundlis
{
    [Route("/horoscope/sunkundli")]
    public class SunKundli : BaseComponent
    {
        [Inject]
        private Encrypto Encrypter { get; set; }

        [Inject]
        private Globals Global { get; set; }

        [Inject]
        private NavManager Nav { get; set; }

        [Inject]
        private Database Db { get; set; }

        [Inject]
        private IJSRuntime JSRunTime { get; set; }

        [Inject]
        private HttpClient HttpClient { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        public Dictionary<HoroCalc.House, List<HoroCalc.PlanetEnu>> HousePlanets = new Dictionary<HoroCalc.House, List<HoroCalc.PlanetEnu>>();
        public Dictionary<HoroCalc.Sign, List<HoroCalc.PlanetEnu>> SignPlanets = new Dictionary<HoroCalc.Sign, List<HoroCalc.PlanetEnu>>();

        public int LagnaNum { get; set; }

        protected override void OnParametersSet()
        {
            try
            {
                TestNull();
                Calculate();
            }
            catch
            {
                Navigation.NavigateTo("/welcome/index");
            }
        }
        /// <summary>
        /// Starts from empty lists for all twelve houses and signs, then places each point from
        /// Ascendant to Ketu. Signs are the natal ones and only the house numbering moves, so
        /// SignPlanets matches the ordinary chart while HousePlanets is rotated.
        /// </summary>
        private void Calculate()
        {
            HousePlanets = new Dictionary<HoroCalc.House, List<HoroCalc.PlanetEnu>>();
            for (HoroCalc.House ho = HoroCalc.House.First; ho <= HoroCalc.House.Twelfth; ho++)
            {
                HousePlanets.Add(ho, new List<HoroCalc.PlanetEnu>());
            }

            SignPlanets = new Dictionary<HoroCalc.Sign, List<HoroCalc.PlanetEnu>>();
            for (HoroCalc.Sign sign = HoroCalc.Sign.Aries; sign <= HoroCalc.Sign.Pisces; sign++)
            {
                SignPlanets.Add(sign, new List<HoroCalc.PlanetEnu>());
            }

            for (HoroCalc.PlanetEnu pl = HoroCalc.PlanetEnu.Ascendant; pl <= HoroCalc.PlanetEnu.Ketu; pl++)
            {
                var sunSign = APer.Planets.Sign(HoroCalc.PlanetEnu.Sun);
                HoroCalc.Sign sign = APer.Planets.Sign(pl);
                // The house counts from the Sun's sign: the sign difference plus one goes through
                // Functions.Expunger12 before becoming a House. For the Sun itself, or any point
                // in its sign, the raw value is exactly 1.
                HoroCalc.House house = (HoroCalc.House)(int)Functions.Expunger12((int)sign - (int)sunSign + 1);

                HousePlanets[house].Add(pl);
                SignPlanets[sign].Add(pl);
            }
            // The lagna number is the Sun's sign as an integer, read through BaseAstro, while the
            // house loop reads signs through Planets.
            LagnaNum = Convert.ToInt32(APer.BaseAstro.GetPlanetSign(HoroCalc.PlanetEnu.Sun));
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NavBar>(0);
            builder.AddComponentParameter(1, "Section", NavManager.Sections.Horoscope);
            builder.AddComponentParameter(2, "Topic", "horoscope.suryaKundli");
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "con-detail-container mx-0");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "con-detail-img-con text-center my-3");
            builder.OpenComponent<Kundli>(7);
            // Uses the same size, fonts and chart style as the divisional chart page, so both
            // views render alike.
            builder.AddComponentParameter(8, "LagnaNum", LagnaNum);
            builder.AddComponentParameter(9, "KundaliStyle", Global.KundaliStyle);
            builder.AddComponentParameter(10, "HousePlanets", HousePlanets);
            builder.AddComponentParameter(11, "SignPlanets", SignPlanets);
            builder.AddComponentParameter(12, "FontsizeNum", 18);
            builder.AddComponentParameter(13, "FontsizePlanets", 16);
            builder.AddComponentParameter(14, "Width", 380);
            builder.AddComponentParameter(15, "Height", 500);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenComponent<Note>(16);
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
