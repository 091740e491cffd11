/*
 * Shows the koota (kundli) compatibility reading for a couple, under a navigation bar set to the
 * matching section. When parameters arrive, the component builds a Marriage from the BaseAstro of
 * AMale and AFemale. Rendering then reads that object for eight koota sections. Each section turns
 * the boy's and girl's values into a bracketed lookup key and shows the text that Val returns for
 * it under AstroTopic.Marriage. If building the Marriage fails, the user is sent to the welcome
 * page, and the render stops after the navigation bar while Marriage is null.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using static KundaliSuperApp.Langs.Preds;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;

namespace KundaliSuperApp.Views.Jyotish.Matching.Kundli;

[Route("/matching/kundli/analysis")]
public class Analysis : BaseComponent
{
    /// <summary>
    /// Null until OnParametersSet succeeds; BuildRenderTree takes null to mean there is nothing to
    /// show beyond the navigation bar.
    /// </summary>
    public Marriage Marriage { get; set; }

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
    /// Runs whenever parameters are set and before the render that follows, so the Marriage is
    /// rebuilt from the current AMale and AFemale each time.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Any exception from TestNull or from the Marriage constructor lands in the catch,
        // including a NullReferenceException when AMale or AFemale is null.
        try
        {
            TestNull();
            Marriage = new Marriage(AMale.BaseAstro, AFemale.BaseAstro);
        }
        catch
        {
            // The assignment above never happened, so Marriage keeps its earlier value, which is
            // null on a first visit, and the render guard shows only the navigation bar.
            Navigation.NavigateTo("/welcome/index");
        }
    }

    /// <summary>
    /// This maps planets to positions in the Graha Maitri key alphabet, the seven sign lords in
    /// weekday order from the Sun (0) to Saturn (6). For example, Mercury gives 3, which is the
    /// letter 'D' in the key.
    /// </summary>
    public int GetGrahaMaitriNum(HoroCalc.PlanetEnu pl)
    {
        switch (pl)
        {
            case HoroCalc.PlanetEnu.Sun: return 0;
            case HoroCalc.PlanetEnu.Moon: return 1;
            case HoroCalc.PlanetEnu.Mars: return 2;
            case HoroCalc.PlanetEnu.Mercury: return 3;
            case HoroCalc.PlanetEnu.Jupiter: return 4;
            case HoroCalc.PlanetEnu.Venus: return 5;
            case HoroCalc.PlanetEnu.Saturn: return 6;
            // Ketu gets 7, the slot just after Saturn, which is 'H' in the key.
            case HoroCalc.PlanetEnu.Ketu: return 7;
            // Any other planet falls back to its enum value, so its letter depends on how
            // HoroCalc.PlanetEnu is numbered.
            default: return (int)pl;
        }
    }

    /// <summary>
    /// Every call passes a fixed literal sequence number because Blazor's diffing matches frames by
    /// them, so each call site must keep its number between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<NavBar>(0);
        builder.AddComponentParameter(1, "Section", NavManager.Sections.Matching);
        builder.AddComponentParameter(2, "Topic", "compatibility.kootaAnalysis");
        builder.CloseComponent();

        // Covers the case where OnParametersSet failed and redirected; without it the koota
        // sections would dereference a null Marriage.
        if (Marriage == null)
            return;

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "con-detail-container con-text mt-3");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "pre-item mb-4");

        // Varna
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(10, Gen("Marriage", "VarnaKuta"));
        builder.CloseElement();
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "pre-item-detail");
        builder.OpenElement(14, "p");
        // Keys take the form [M, a section letter, the boy's letter, the girl's letter], and Varna
        // uses B. Each value is an offset from 'A', so Boy 2 and Girl 0 give [MBCA].
        string key = $"[MB{(char)('A' + (int)Marriage.VarnaKuta.Boy)}{(char)('A' + (int)Marriage.VarnaKuta.Girl)}]";
        builder.AddContent(15, Val(AstroTopic.Marriage, key));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(16, "<hr>");

        // Vashya
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(19, Gen("Marriage", "VashyaKuta"));
        builder.CloseElement();
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "pre-item-detail");
        builder.OpenElement(23, "p");
        // Vashya uses section letter C, with the same letter offsets as Varna.
        key = $"[MC{(char)('A' + (int)Marriage.VashyaKuta.Boy)}{(char)('A' + (int)Marriage.VashyaKuta.Girl)}]";
        builder.AddContent(24, Val(AstroTopic.Marriage, key));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(25, "<hr>");

        // Dina (Tara)
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(28, Gen("Marriage", "DinaKuta"));
        builder.CloseElement();
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "pre-item-detail");
        builder.OpenElement(32, "p");
        // The Dina section takes its letters from TaraKuta and uses section letter D.
        key = $"[MD{(char)('A' + (int)Marriage.TaraKuta.Boy)}{(char)('A' + (int)Marriage.TaraKuta.Girl)}]";
        builder.AddContent(33, Val(AstroTopic.Marriage, key));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(34, "<hr>");

        // Yoni
        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(37, Gen("Marriage", "YoniKuta"));
        builder.CloseElement();
        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "pre-item-detail");
        builder.OpenElement(41, "p");
        // Yoni letters come from each person's yoni group for their own nakshatra, not from a
        // field on Marriage, and then take the same 'A' offset under section letter E.
        int boyYoni = (int)Marriage.Boy.GetYoniGroup(Marriage.Boy.Nakshatra);
        int girlYoni = (int)Marriage.Girl.GetYoniGroup(Marriage.Girl.Nakshatra);
        key = $"[ME{(char)('A' + boyYoni)}{(char)('A' + girlYoni)}]";
        builder.AddContent(42, Val(AstroTopic.Marriage, key));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(43, "<hr>");

        // Graha Maitri
        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(46, Gen("Marriage", "GrahaKuta"));
        builder.CloseElement();
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "pre-item-detail");
        builder.OpenElement(50, "p");
        // Graha Maitri passes each lord through GetGrahaMaitriNum before the offset, so a Mercury
        // boy and a Sun girl give [MFDA].
        key = $"[MF{(char)('A' + GetGrahaMaitriNum(Marriage.GrahaMaitriKuta.Boy))}{(char)('A' + GetGrahaMaitriNum(Marriage.GrahaMaitriKuta.Girl))}]";
        builder.AddContent(51, Val(AstroTopic.Marriage, key));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(52, "<hr>");

        // Gana
        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(55, Gen("Marriage", "GanaKuta"));
        builder.CloseElement();
        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "pre-item-detail");
        builder.OpenElement(59, "p");
        // Gana, Rasi and Nadi follow the Varna pattern with section letters G, H and I.
        key = $"[MG{(char)('A' + (int)Marriage.GanaKuta.Boy)}{(char)('A' + (int)Marriage.GanaKuta.Girl)}]";
        builder.AddContent(60, Val(AstroTopic.Marriage, key));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(61, "<hr>");

        // Rasi
        builder.OpenElement(62, "div");
        builder.AddAttribute(63, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(64, Gen("Marriage", "RasiKuta"));
        builder.CloseElement();
        builder.OpenElement(66, "div");
        builder.AddAttribute(67, "class", "pre-item-detail");
        builder.OpenElement(68, "p");
        key = $"[MH{(char)('A' + (int)Marriage.RasiKuta.Boy)}{(char)('A' + (int)Marriage.RasiKuta.Girl)}]";
        builder.AddContent(69, Val(AstroTopic.Marriage, key));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(70, "<hr>");

        // Nadi
        builder.OpenElement(71, "div");
        builder.AddAttribute(72, "class", "pre-item-title d-flex align-items-center");
        builder.AddContent(73, Gen("Marriage", "NadiKuta"));
        builder.CloseElement();
        builder.OpenElement(75, "div");
        builder.AddAttribute(76, "class", "pre-item-detail");
        builder.OpenElement(77, "p");
        key = $"[MI{(char)('A' + (int)Marriage.NadiKuta.Boy)}{(char)('A' + (int)Marriage.NadiKuta.Girl)}]";
        builder.AddContent(78, Val(AstroTopic.Marriage, key));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(79, "<hr>");

        // Closes the pre-item div and then the outer container opened before the koota sections.
        builder.CloseElement();
        builder.CloseElement();
    }
}
