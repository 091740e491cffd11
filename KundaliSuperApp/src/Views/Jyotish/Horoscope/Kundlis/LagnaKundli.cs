/*
 * Builds the Lagna chart page. When parameters arrive, OnParametersSet runs TestNull and then
 * Calculate, and any exception from either sends the user to the welcome page instead. Calculate
 * rebuilds two lookups, planets grouped by house and by sign, from the Lagna-varga positions that
 * APer.Planets reports. BuildRenderTree then passes both lookups and the Ascendant's sign to the
 * Kundli component, placed below the navigation bar and above a Note.
 */
using System;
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

[Route("/horoscope/lagnakundli")]
public class LagnaKundli : BaseComponent
{
    [Inject] private Encrypto Encrypter { get; set; }
    [Inject] private Globals Global { get; set; }
    [Inject] private NavManager Nav { get; set; }
    [Inject] private Database Db { get; set; }
    [Inject] private IJSRuntime JSRunTime { get; set; }
    [Inject] private HttpClient HttpClient { get; set; }

    /// <summary>
    /// Both lookups start empty, so a render before Calculate has filled them sees a count of zero,
    /// which the render guard checks.
    /// </summary>
    public Dictionary<House, List<PlanetEnu>> HousePlanets = new();
    public Dictionary<Sign, List<PlanetEnu>> SignPlanets = new();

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
            // The catch takes every exception, and passing false leaves forceLoad off, so the
            // redirect stays a client-side navigation.
            Navigation.NavigateTo("/welcome/index", false);
        }
    }

    private void Calculate()
    {
        // Fresh dictionaries on each call keep planets from piling up across repeated parameter
        // sets. Every house and sign gets an empty list first, so the indexers below find a key
        // for any value in those enum ranges.
        HousePlanets = new();
        for (var house = House.First; house <= House.Twelfth; house++)
        {
            HousePlanets.Add(house, new List<PlanetEnu>());
        }

        SignPlanets = new();
        for (var sign = Sign.Aries; sign <= Sign.Pisces; sign++)
        {
            SignPlanets.Add(sign, new List<PlanetEnu>());
        }

        // The loop runs from Ascendant through Ketu, so the Ascendant is placed in the chart along
        // with the planets, and each entry lands in one house list and one sign list.
        for (PlanetEnu planet = PlanetEnu.Ascendant; planet <= PlanetEnu.Ketu; planet++)
        {
            var house = APer.Planets.ShodashVargaHouse(KundliVargas.Lagna, planet);
            var sign = APer.Planets.ShodashVargaSign(KundliVargas.Lagna, planet);

            HousePlanets[house].Add(planet);
            SignPlanets[sign].Add(planet);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers are fixed literals, which Blazor's diffing needs to match frames
        // between renders.
        builder.OpenComponent<NavBar>(0);
        builder.AddComponentParameter(1, "Section", NavManager.Sections.Horoscope);
        builder.AddComponentParameter(2, "Topic", "horoscope.lagnaKundli");
        builder.CloseComponent();
        // Navigation away may be pending, so only the nav bar is drawn until the chart is placed.
        if (HousePlanets.Count == 0)
            return;
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "con-detail-container mx-0");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "con-detail-img-con text-center my-3");

        builder.OpenComponent<Kundli>(8);
        // LagnaNum is the Ascendant's Lagna-varga sign, looked up again here and converted to its
        // integer value.
        builder.AddComponentParameter(9, "LagnaNum", Convert.ToInt32(APer.Planets.ShodashVargaSign(KundliVargas.Lagna, PlanetEnu.Ascendant)));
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
