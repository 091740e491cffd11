/*
 * Shows nakshatra predictions for the loaded person. There are five general readings for the birth
 * nakshatra, chosen by gender, and one reading per planet from Sun to Ketu based on that planet's
 * nakshatra and quarter. OnParametersSet checks the input and runs Calculate, which fills the
 * string properties and NakshatraData; BuildRenderTree only reads them. Any failure while checking
 * or calculating sends the user to the welcome page. The general blocks share one layout through
 * AddPrediction.
 */
using System.Collections.Generic;
using System.Net.Http;
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Predictions;

[Route("/horoscope/predictions/nakshatra")]
public class Nakshatra : BaseComponent
{
    #region Vars

    #region OutPut

    /// <summary>
    ///     Astrological properties for the predictions
    /// </summary>
    public string PredGen { get; set; } = "";

    /// <summary>
    ///     Astrological properties for the predictions
    /// </summary>
    public string PredPhys { get; set; } = "";

    /// <summary>
    ///     Astrological properties for the predictions
    /// </summary>
    public string PredEdu { get; set; } = "";

    /// <summary>
    ///     Astrological properties for the predictions
    /// </summary>
    public string PredFami { get; set; } = "";

    /// <summary>
    ///     Astrological properties for the predictions
    /// </summary>
    public string PredHealth { get; set; } = "";

    /// <summary>
    ///     Data about the planetary nakshatras
    /// </summary>
    public Dictionary<HoroCalc.PlanetEnu, Nakdata> NakshatraData = new();
    #endregion

    /// <summary>
    ///     The nakshatra identifier
    /// </summary>
    public HoroCalc.Nakshatras NakshatraP { get; set;}

    /// <summary>
    ///     Nakshatra Padam
    /// </summary>
    public int NakshatraPada { get; set;}

    /// <summary>
    ///     Gender male or Female for Predictions
    /// </summary>
    public string? Gender { get; set; }
    #endregion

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

    /// <summary>
    /// Target for the fallback redirect used in both OnParametersSet and Calculate.
    /// </summary>
    [Inject]
    NavigationManager Navigation { get; set; }
    #endregion


    /// <summary>
    /// Calculate has its own catch, so a failure inside it redirects there; this outer catch mainly
    /// covers TestNull throwing. The redirect neither forces a reload nor replaces the history
    /// entry.
    /// </summary>
    protected override void OnParametersSet()
    {
        try
        {
            TestNull();
            Calculate();
        }
        catch
        {
            Navigation.NavigateTo("/welcome/index", false, false);
        }
    }

    private void Calculate()
    {
        try
        {
            NakshatraP = APer.BaseAstro.Nakshatra;
            NakshatraPada = APer.BaseAstro.NakshatraPada;
            // Any gender other than Male maps to "FEM". The prefix is joined with a topic suffix,
            // so "MALE" + "GEN" gives "MALEGEN", which together with the nakshatra string selects
            // one reading.
            Gender = APer.BaseAstro.CalcBase.BirthDetails.Gender == HoroCalc.Gender.Male ? "MALE" : "FEM";
            var NakshatraStr = APer.BaseAstro.GetStringForNak(NakshatraP);

            PredGen = Val(Langs.Preds.AstroTopic.NakshatraFala, NakshatraStr, Gender + "GEN");
            PredPhys = Val(Langs.Preds.AstroTopic.NakshatraFala, NakshatraStr, Gender + "PHYS");
            PredEdu = Val(Langs.Preds.AstroTopic.NakshatraFala, NakshatraStr, Gender + "EDU");
            PredFami = Val(Langs.Preds.AstroTopic.NakshatraFala, NakshatraStr, Gender + "FAMI");
            PredHealth = Val(Langs.Preds.AstroTopic.NakshatraFala, NakshatraStr, Gender + "HEALTH");

            // Started afresh, so setting parameters again does not add a planet twice.
            NakshatraData = new();

            // Stores the nakshatra as its string form and the planet's short name, because the
            // renderer builds the per-planet lookup from these strings rather than from the enum
            // values.
            for (var p = HoroCalc.PlanetEnu.Sun; p <= HoroCalc.PlanetEnu.Ketu; p++)
            {
                var nData = new Nakdata();
                var nakshatra = APer.BaseAstro.GetPlanetNakshatra(p, true);

                nData.NakName = APer.BaseAstro.GetStringForNak(nakshatra);
                nData.Qtr = APer.BaseAstro.GetNakshatraPad(p, true);
                nData.PlanetName = APer.BaseAstro.GetStringPlanetNameShort(p);
                nData.Planet = p;
                NakshatraData.Add(p, nData);
            }
        }
        catch
        {
            Navigation.NavigateTo("/welcome/index", false, false);
        }
    }

    /// <summary>
    /// Nothing here guards against missing data. Before Calculate runs, the prediction strings
    /// default to empty and NakshatraData to an empty dictionary, so the page renders empty blocks
    /// instead of failing. The outer sequence numbers 5–9 each belong to one AddPrediction call.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "con-detail-container con-text mt-3");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(4, Gen("Nakshatra", (int)NakshatraP));
        builder.CloseElement();

        AddPrediction(builder, 5, "img/special.png", Gen("NakFal", "Gen"), PredGen?.Replace("\n", "<br />"));
        AddPrediction(builder, 6, "img/physical.png", Gen("NakFal", "Phys"), PredPhys.Replace("\n", "<br />"));
        AddPrediction(builder, 7, "img/education.png", Gen("NakFal", "Edu"), PredEdu.Replace("\n", "<br />"));
        AddPrediction(builder, 8, "img/family.png", Gen("NakFal", "Fami"), PredFami.Replace("\n", "<br />"));
        AddPrediction(builder, 9, "img/health.png", Gen("NakFal", "Health"), PredHealth.Replace("\n", "<br />"));

        // The per-planet text is looked up under the nakshatra string, with the short planet name
        // plus the quarter as the second part; a quarter of 3 gives that short name followed by
        // "3". The title joins the planet name, localized nakshatra, quarter label and number with
        // the separator.
        foreach (var item in NakshatraData)
        {
            var separator = Symbol("-");
            var quarterLabel = Gen("NakFal", "Quarter");
            var data = item.Value;
            var title = Gen("Planets", (int)data.Planet) + separator + Gen("NakFal", data.NakName) + separator + quarterLabel + " " + data.Qtr.ToString();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "pre-item mb-4");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "pre-item-title d-flex align-items-center");
            builder.AddContent(14, title);
            builder.CloseElement();

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "pre-item-detail");
            builder.OpenElement(17, "p");
            // Cast to MarkupString so the <br /> tags from the newline replacement render as line
            // breaks instead of text.
            builder.AddContent(18, (MarkupString)Val(Langs.Preds.AstroTopic.NakshatraFala, data.NakName, data.PlanetName + data.Qtr.ToString()).Replace("\n", "<br />"));
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(19, "<hr>");
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    ///     Renders one prediction block with its icon, title and text
    /// </summary>
    private static void AddPrediction(RenderTreeBuilder builder, int sequence, string image, string title, string text)
    {
        // The region gives the block its own sequence space, so the inner numbers 0–10 can repeat
        // across the five calls without clashing with the caller's numbers. The caller's sequence
        // identifies the region itself.
        builder.OpenRegion(sequence);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pre-item mb-4");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "pre-item-title d-flex align-items-center");
        // The image path is concatenated into raw markup, so it has to be valid inside a
        // double-quoted attribute.
        builder.AddMarkupContent(4, "<img src=\"" + image + "\" width=\"16\" class=\"me-1\" alt> ");
        builder.AddContent(5, title);
        builder.CloseElement();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "pre-item-detail");
        builder.OpenElement(8, "p");
        builder.AddContent(9, (MarkupString)text);
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(10, "<hr>");
        builder.CloseElement();

        builder.CloseRegion();
    }

    /// <summary>
    /// Per-planet record built in Calculate and read in BuildRenderTree. It holds the nakshatra and
    /// short planet name as lookup strings, plus the quarter number and the planet itself for the
    /// localized title.
    /// </summary>
    public class Nakdata
    {
        /// <summary>
        ///     Planet id
        /// </summary>
        public HoroCalc.PlanetEnu Planet { get; set;}

        /// <summary>
        ///     Nakshatra name of the planet
        /// </summary>
        public string NakName { get; set; }

        /// <summary>
        ///     Nakshatra padam for the planet
        /// </summary>
        public int Qtr { get; set;}

        /// <summary>
        ///     Planet name
        /// </summary>
        public string PlanetName { get; set; }
    }
}
