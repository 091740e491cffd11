/*
 * Renders a fixed welcome header for the /testinit route. The header holds a greeting heading and
 * a Test Data button, emitted as one static markup block with no click handler wired to the
 * button. The injected services are declared but never read by this class.
 */
using HoroCalc202x2;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;


namespace KundaliSuperApp.Views;

[Route("/testinit")]
public class TestInit : BaseComponent
{
    [Inject] private Encrypto Encrypter { get; set; }
    [Inject] private Globals Global { get; set; }
    [Inject] private NavManager Nav { get; set; }
    [Inject] private Database Db { get; set; }
    [Inject] private IJSRuntime JSRunTime { get; set; }
    [Inject] private HttpClient HttpClient { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        const string markup =
            "<div class=\"welcome-area mt-3 mb-2 pb-2 border-bottom \">" +
            "<div class=\"title-area d-flex\">" +
            "<div class=\"small ms-2 me-auto main-title\"><h2 class=\"h3\"><span class=\"wlc-title-style\"></span> Hi Alex!</h2></div>\r\n        " +
            "<div class=\"small me-2 see-all\"><input type=\"button\" value=\"Test Data\" class=\"btn btn-primary change-per mt-1\"></div>" +
            "</div></div>";
        // The whole header is a single markup frame at sequence 0, so it is emitted unchanged on
        // every render and diffed as one node.
        builder.AddMarkupContent(0, markup);
    }
}
