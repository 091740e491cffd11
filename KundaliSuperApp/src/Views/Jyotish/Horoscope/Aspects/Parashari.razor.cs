/*
 * Renders the Parashari aspect page. It always draws a navigation bar for the horoscope section.
 * Once a person is loaded, it adds a table with one row per planet from Sun to Ketu, listing the
 * planets that planet aspects. The aspect list comes from the person's base chart, and each planet
 * index is turned into a display name through Gen under the "Planets" group.
 */
using System.Net.Http;
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Aspects;

[Route("/horoscope/parashari")]
public class Parashari : BaseComponent
{
    #region Injections

    /// <summary>
    ///     Injection for Global Methods class
    /// </summary>
    [Inject]
    Encrypto Encrypter { get; set; }

    /// <summary>
    ///     Injection for Global Properties class
    /// </summary>
    [Inject]
    Classes.Globals Global { get; set;}

    /// <summary>
    ///     Injection for Nav Model
    /// </summary>
    [Inject]
    NavManager Nav { get; set;}

    /// <summary>
    ///     Injection for Database Model
    /// </summary>
    [Inject]
    Database Db { get; set;}

    /// <summary>
    ///     Interface for the Javascript run time
    /// </summary>
    [Inject]
    IJSRuntime JSRunTime { get; set; }

    [Inject]
    HttpClient HttpClient { get; set;}

    [Inject]
    NavigationManager Navigation { get; set; }
    #endregion

    /// <summary>
    /// Sequence numbers are fixed per source position, so the row elements inside the loop reuse
    /// 15–19 on every pass. The render diff matches them by position, which is why they must stay
    /// constants rather than counters.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Components.NavBar>(0);
        builder.AddComponentParameter(1, "Section", NavManager.Sections.Horoscope);
        builder.AddComponentParameter(2, "Topic", "horoscope.paraAsp");
        builder.CloseComponent();
        // With no person yet there is no chart to read: only the nav bar is drawn.
        if (APer == null)
            return;

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "con-detail-container mx-0");
        builder.OpenElement(5, "table");
        builder.AddAttribute(6, "class", "table detail-table mb-0 table-striped");

        builder.OpenElement(7, "thead");
        builder.OpenElement(8, "tr");
        builder.AddAttribute(9, "class", "tab-head-row");
        builder.OpenElement(10, "td");
        builder.AddContent(11, Gen("Planet"));
        builder.CloseElement();
        builder.OpenElement(12, "td");
        builder.AddContent(13, Gen("PARASPECTS", "ASPBY"));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "tbody");
        // Walks the planet enum in its declared order, so the row order follows the enum from Sun
        // through Ketu inclusive.
        for (var p = HoroCalc.PlanetEnu.Sun; p <= HoroCalc.PlanetEnu.Ketu; p++)
        {
            var aspected = APer.BaseAstro.GetPlanetsAspectedParashari(p);
            var names = "";
            // Each name is followed by a space, and the trailing space is trimmed afterwards:
            // aspected planets A and B give "A B " and then "A B". An empty list leaves an empty
            // cell.
            foreach (var planet in aspected)
            {
                names = names + Gen("Planets", (int)planet) + " ";
            }
            names = names.Trim();

            builder.OpenElement(15, "tr");
            builder.OpenElement(16, "td");
            builder.AddContent(17, Gen("Planets", (int)p));
            builder.CloseElement();
            builder.OpenElement(18, "td");
            builder.AddContent(19, names);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}
