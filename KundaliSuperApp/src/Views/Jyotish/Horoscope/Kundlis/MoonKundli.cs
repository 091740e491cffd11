/*
 * Builds the Moon chart page, where houses are counted from the Moon's sign instead of the
 * Ascendant. OnParametersSet runs TestNull and then Calculate, and redirects to the welcome page
 * on any exception. Calculate groups planets by their own sign, and by a house taken from the
 * distance between that sign and the Moon's sign. It also stores the Moon's sign as LagnaNum.
 * BuildRenderTree passes both lookups and LagnaNum to the Kundli component, between the navigation
 * bar and a Note.
 */
using System.Collections.Generic;
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using static HoroCalc202x2.HoroCalc;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Controls;
using Database = KundaliSuperApp.Models.Database;
using KundaliSuperApp.Views.Components;
using HoroCalc202x2;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Kundlis;

[Route("/horoscope/moonkundli")]
public class MoonKundli : BaseComponent
{
    [Inject] private Encrypto Encrypter { get; set; }
    [Inject] private Globals Global { get; set; }
    [Inject] private NavManager Nav { get; set; }
    [Inject] private Database Db { get; set; }
    [Inject] private IJSRuntime JSRunTime { get; set; }
    [Inject] private HttpClient HttpClient { get; set; }

    public Dictionary<House, List<PlanetEnu>> HousePlanets = new();
    public Dictionary<Sign, List<PlanetEnu>> SignPlanets = new();
    /// <summary>
    /// Holds the integer value of the Moon's sign, set at the end of Calculate. It stays 0 until
    /// Calculate has completed.
    /// </summary>
    public int LagnaNum { get; set; }
    [Inject]
    private NavigationManager Navigation { get; set; }

    protected override void OnParametersSet()
    {
        try
        {
            TestNull();
            Calculate();
        }
        catch
        {
            Navigation.NavigateTo("/welcome/index", false);
        }
    }

    private void Calculate()
    {
        // Each call replaces both dictionaries and pre-fills one empty list per house and per
        // sign. This keeps planets from an earlier parameter set out, and the indexers below find
        // a key for any value in those enum ranges.
        HousePlanets = new();
        for (House house = House.First; house <= House.Twelfth; house++)
        {
            HousePlanets.Add(house, new List<PlanetEnu>());
        }

        SignPlanets = new();
        for (Sign sign = Sign.Aries; sign <= Sign.Pisces; sign++)
        {
            SignPlanets.Add(sign, new List<PlanetEnu>());
        }

        for (PlanetEnu planet = PlanetEnu.Ascendant; planet <= PlanetEnu.Ketu; planet++)
        {
            var moonSign = APer.Planets.Sign(PlanetEnu.Moon);
            var planetSign = APer.Planets.Sign(planet);
            // Counts the planet's sign from the Moon's sign, inclusive. The Moon itself gives 0 +
            // 1 = 1, and a planet two signs after it gives 3. For signs before the Moon's, the raw
            // number is zero or negative. Either way, the value goes through Expunger12 before the
            // cast to House.
            var house = (House)Functions.Expunger12((int)planetSign - (int)moonSign + 1);

            HousePlanets[house].Add(planet);
            // The sign list uses the planet's own sign unchanged, and only the house is shifted
            // relative to the Moon.
            SignPlanets[planetSign].Add(planet);
        }

        LagnaNum = (int)APer.Planets.Sign(PlanetEnu.Moon);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The fixed sequence literals let Blazor's diffing match these frames across renders.
        builder.OpenComponent<NavBar>(0);
        builder.AddComponentParameter(1, "Section", NavManager.Sections.Horoscope);
        builder.AddComponentParameter(2, "Topic", "horoscope.chandraKundli");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "con-detail-container mx-0");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "con-detail-img-con text-center my-3");

        builder.OpenComponent<Kundli>(8);
        // The Moon's sign goes in the same parameter that LagnaKundli fills with the Ascendant's
        // sign.
        builder.AddComponentParameter(9, "LagnaNum", LagnaNum);
        builder.AddComponentParameter(10, "KundaliStyle", Global.KundaliStyle);
        builder.AddComponentParameter(11, "HousePlanets", HousePlanets);
        builder.AddComponentParameter(12, "SignPlanets", SignPlanets);
        builder.AddComponentParameter(13, "FontsizeNum", 18);
        builder.AddComponentParameter(14, "FontsizePlanets", 16);
        builder.AddComponentParameter(15, "Width", 380);
        builder.AddComponentParameter(16, "Height", 500);
        builder.CloseComponent();

        builder.CloseElement();
        builder.AddMarkupContent(17, "\r\n    ");

        builder.OpenComponent<Note>(18);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
