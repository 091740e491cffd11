/*
 * Shows the sun-sign compatibility text for the couple in AMale and AFemale. The render looks up
 * the reading under AstroTopic.SunCompatibility by both Sun signs and shows it with its line
 * breaks kept.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using static KundaliSuperApp.Langs.Preds;
using KundaliSuperApp.Models;

namespace KundaliSuperApp.Views.Jyotish.Matching.Sunsigns;


[Route("/matching/sunsigns/analysis")]

public class Analysis : BaseComponent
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

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // No couple chosen yet on the selection page: nothing to draw.
        if (AMale == null || AFemale == null)
            return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "con-detail-container con-text mt-3");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "pre-item mb-4");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(6, Gen("SunCompat"));
        builder.CloseElement();

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "pre-item-detail");
        builder.OpenElement(10, "p");
        // Both Sun signs are passed as strings from ToString, the male sign first and the female
        // sign second.
        var sunText = Val(AstroTopic.SunCompatibility,
            AMale.Planets.Sign(HoroCalc.PlanetEnu.Sun).ToString(),
            AFemale.Planets.Sign(HoroCalc.PlanetEnu.Sun).ToString());
        // Newlines become <br /> tags and the text is output as raw markup, so any HTML already in
        // the looked-up text renders too.
        builder.AddContent(11, new MarkupString(sunText.Replace("\n", "<br />")));
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(12, "<hr>");
        builder.CloseElement();
        builder.CloseElement();
    }
}
