/*
 * Builds the page for the twelfth house of the current chart: a nav bar, a paragraph on the house
 * lord's placement, then a heading and one text block for each planet in the house. APer supplies
 * the chart. BaseAstro yields the lord and the house it occupies, and Planets yields the planets
 * per house; these values are fed as arguments to Gen and Val to pick text. BuildRenderTree emits
 * the markup by hand and renders only the nav bar while APer is null. The properties are computed
 * anew on every read.
 */
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using static KundaliSuperApp.Langs.Preds;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Houses;

[Route ("/horoscope/houses/house12")]
public class House12 : BaseComponent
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

    /// <summary>
    /// Casts the planet that GetHouseLord returns for the twelfth house to its underlying int
    /// value.
    /// </summary>
    public int Lord
    {
        get
        {
            HoroCalc.PlanetEnu planetEnu = APer.BaseAstro.GetHouseLord (HoroCalc.House.Twelfth);
            return (int)planetEnu;
        }
    }

    /// <summary>
    /// Finds the twelfth-house lord, then the house that planet sits in, and returns that number as
    /// a string. A lord in house 3 yields "3", which Val receives below as its last argument.
    /// </summary>
    public string LordHouse
    {
        get
        {
            HoroCalc.PlanetEnu planetEnu = APer.BaseAstro.GetHouseLord (HoroCalc.House.Twelfth);
            return ((int)APer.BaseAstro.GetPlanetHouse (planetEnu)).ToString ();
        }
    }


    /// <summary>
    /// Only planets whose enum value lies between Sun and Ketu inclusive are listed; any other value
    /// the house holds is dropped. Rebuilt on every read, so the null check and the loop below each
    /// query again.
    /// </summary>
    public List<HoroCalc.PlanetEnu> PlanetsInHouse =>
        APer.Planets.GetHousePlanets () [HoroCalc.House.Twelfth]
            .Where (pl => pl >= HoroCalc.PlanetEnu.Sun && pl <= HoroCalc.PlanetEnu.Ketu)
            .ToList ();

    protected override void BuildRenderTree (RenderTreeBuilder builder)
    {
        // Each call site keeps its own literal sequence number so Blazor can diff frames across
        // renders; added calls need fresh numbers.
        builder.OpenComponent<NavBar> (0);
        builder.AddComponentParameter (1, "Section", NavManager.Sections.HousePreds);
        builder.AddComponentParameter (2, "Topic", "houses.twelfthHouse");
        builder.CloseComponent ();
        // With no person yet there is no chart to read: only the nav bar is drawn.
        if (APer == null)
            return;
        builder.AddMarkupContent (3, "\r\n\r\n");

        builder.OpenElement (4, "div");
        builder.AddAttribute (5, "class", "con-detail-container mx-0");
        builder.OpenElement (6, "div");
        builder.AddAttribute (7, "class", "con-detail-container con-text mt-3");

        // House lord section
        builder.OpenElement (8, "div");
        builder.AddAttribute (9, "class", "pre-item mb-4");
        builder.OpenElement (10, "div");
        builder.AddAttribute (11, "class", "pre-item-title d-flex align-items-center");
        builder.AddMarkupContent (12, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
        builder.AddContent (13, Gen ("BhavaLordHead", 12));
        builder.CloseElement ();
        builder.AddMarkupContent (14, "\r\n        ");
        builder.OpenElement (15, "div");
        builder.AddAttribute (16, "class", "pre-item-detail");
        builder.OpenElement (17, "p");
        // Casting to MarkupString inserts the text as HTML without encoding, which is why the "\n"
        // to "<br />" replacement shows as line breaks: "x\ny" renders on two lines.
        builder.AddContent (18, (MarkupString)Val (AstroTopic.Bhavafala, "12thLordInHouse", LordHouse).Replace ("\n", "<br />"));
        builder.CloseElement ();
        builder.CloseElement ();
        builder.AddMarkupContent (19, "\r\n        <hr>");
        builder.CloseElement ();

        // Planets placed in the house
        if (PlanetsInHouse != null && PlanetsInHouse.Count > 0)
        {
            // The heading is closed into its own pre-item div before the loop starts, so the
            // planet blocks become siblings of it.
            builder.OpenElement (20, "div");
            builder.AddAttribute (21, "class", "pre-item mb-4");
            builder.OpenElement (22, "div");
            builder.AddAttribute (23, "class", "pre-item-title d-flex align-items-center");
            builder.AddMarkupContent (24, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
            builder.AddContent (25, Gen ("houses", "plaIn12"));
            builder.CloseElement ();
            builder.CloseElement ();

            // Numbers 26 to 37 repeat on each pass, as sequence numbers identify code positions
            // rather than list items. Planet order matches GetHousePlanets, since Where preserves
            // order.
            foreach (HoroCalc.PlanetEnu planet in PlanetsInHouse)
            {
                builder.OpenElement (26, "div");
                builder.AddAttribute (27, "class", "pre-item mb-4");
                builder.OpenElement (28, "div");
                builder.AddAttribute (29, "class", "pre-item-title d-flex align-items-center");
                builder.AddMarkupContent (30, "<img src=\"img/hindu.png\" width=\"16\" class=\"me-1\" alt> ");
                builder.AddContent (31, Gen ("PLANETS", (int)planet));
                builder.CloseElement ();
                builder.AddMarkupContent (32, "\r\n                ");
                builder.OpenElement (33, "div");
                builder.AddAttribute (34, "class", "pre-item-detail");
                builder.OpenElement (35, "p");
                // Casts the same numeric value to PlanetAbb; ToString returns the member name, or
                // the number itself when PlanetAbb has no member for it.
                string planetAbb = ((HoroCalc.PlanetAbb)planet).ToString ();
                builder.AddContent (36, (MarkupString)Val (AstroTopic.Bhavafala, "PlanetIn12th", planetAbb).Replace ("\n", "<br />"));
                builder.CloseElement ();
                builder.CloseElement ();
                builder.AddMarkupContent (37, "\r\n                <hr>");
                builder.CloseElement ();
            }
        }

        // Closes the two outer divs opened at the start; opens and closes must pair in reverse
        // order, or the render tree is unbalanced.
        builder.CloseElement ();
        builder.CloseElement ();
    }
}
