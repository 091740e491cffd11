/*
 * Builds a text prediction page for each aspect between two planets in the person's chart.
 * OnParametersSet checks the input and fills AspectsDic with every unordered planet pair whose
 * aspect is one of seven listed kinds. BuildRenderTree then draws one titled block per entry,
 * pulling its text by the entry's key. If checking or calculating throws, the user is sent to the
 * welcome page instead.
 */
using System.Collections.Generic;
using System.Net.Http;
using HoroCalc202x2;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Predictions;

[Route("/horoscope/predictions/aspects")]
public class Aspects : BaseComponent
{
    #region Injections

    /// <summary>
    ///     Injection for Global Methods class
    /// </summary>
    [Inject]
    Classes.Encrypto? Encrypter { get; set; }

    /// <summary>
    ///     Injection for Global Properties class
    /// </summary>
    [Inject]
    Classes.Globals? Global { get; set;}

    /// <summary>
    ///     Injection for Nav Model
    /// </summary>
    [Inject]
    NavManager? Nav { get; set;}

    /// <summary>
    ///     Injection for Database Model
    /// </summary>
    [Inject]
    Database? Db { get; set;}

    /// <summary>
    ///     Interface for the Javascript run time
    /// </summary>
    [Inject]
    IJSRuntime? JSRunTime { get; set; }

    [Inject]
    HttpClient? HttpClient { get; set;}

    /// <summary>
    /// Used only as the fallback route when the parameters cannot be turned into aspect data.
    /// </summary>
    [Inject]
    NavigationManager? Navigation { get; set; }
    #endregion

    /// <summary>
    /// Each key is the two planet abbreviations plus the aspect text, shaped as
    /// first-second:aspect. The value holds the source planet, the aspect and the target planet for
    /// the title.
    /// </summary>
    public Dictionary<string, (HoroCalc.PlanetEnu, HoroCalc.AspectDegree, HoroCalc.PlanetEnu)> AspectsDic { get; set;}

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

    /// <summary>
    /// The dictionary is rebuilt from scratch on each call. The inner loop starts one past the
    /// outer planet, so each pair is visited once in one direction: with p at Sun, q covers every
    /// later planet, and the last planet gets no inner pass. The Rahu–Ketu pair is skipped.
    /// </summary>
    private void Calculate()
    {
        AspectsDic = new Dictionary<string, (HoroCalc.PlanetEnu, HoroCalc.AspectDegree, HoroCalc.PlanetEnu)>();
        for (var p = HoroCalc.PlanetEnu.Sun; p <= HoroCalc.PlanetEnu.Ketu; p++)
        {
            for (var q = p + 1; q <= HoroCalc.PlanetEnu.Ketu; q++)
            {
                if (p == q)
                {
                    continue;
                }

                if (p == HoroCalc.PlanetEnu.Rahu && q == HoroCalc.PlanetEnu.Ketu)
                {
                    continue;
                }

                var Degree = APer.BaseAstro.GetPlanetAspectDegree(p, q);
                // Only the seven listed aspects fall through to the shared block, and any other
                // value adds nothing. Because each pair is visited once, Add receives at most one
                // entry per pair.
                switch (Degree)
                {
                    case HoroCalc.AspectDegree.Conjunction:

                    case HoroCalc.AspectDegree.Square:

                    case HoroCalc.AspectDegree.Trine:

                    case HoroCalc.AspectDegree.Quincunx:

                    case HoroCalc.AspectDegree.Opposition:

                    case HoroCalc.AspectDegree.SemiSextile:

                    case HoroCalc.AspectDegree.Sextile:
                        {

                            var key = ((HoroCalc.PlanetAbb)p).ToString() + "-" + ((HoroCalc.PlanetAbb)q).ToString() + ":" + APer.BaseAstro.GetStringForAspectDegree(Degree);
                            AspectsDic.Add(key, (p, Degree, q));
                            break;
                        }
                }
            }
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Navigation away may be pending, so nothing is drawn until the pairs exist.
        if (AspectsDic == null)
            return;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "con-detail-container con-text mt-3");
        foreach (var key in AspectsDic.Keys)
        {
            var (source, degree, target) = AspectsDic[key];

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "pre-item mb-4");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "pre-item-title d-flex align-items-center");
            builder.AddContent(6, Gen("PLANETS", (int)source));
            builder.AddContent(7, " ");
            builder.AddContent(8, Gen("Aspects", APer.BaseAstro.GetStringForAspectDegree(degree)));
            builder.AddContent(9, " ");
            builder.AddContent(10, Gen("PLANETS", (int)target));
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "pre-item-detail");
            builder.OpenElement(13, "p");
            // The text lookup uses the entry key, so it depends on the format Calculate builds.
            // Newlines become <br /> and the string is emitted as raw markup.
            builder.AddContent(14, (MarkupString)Val(Langs.Preds.AstroTopic.Conjunction, key).Replace("\n", "<br />"));
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(15, "<hr>");
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
