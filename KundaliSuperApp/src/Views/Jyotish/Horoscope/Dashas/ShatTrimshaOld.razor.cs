/*
 * Shows a Shat Trimsha dasha timeline as an accordion page. Each time parameters are set, it calls
 * TestNull and Calculate, which compute the full period list with the 360-day year option; any
 * exception redirects to the welcome page. ShatTriShow holds the list currently on screen. Each
 * entry becomes an accordion item whose child periods are table rows, and clicking a row replaces
 * ShatTriShow with that row's own children, so each click goes one level down.
 */
using HoroCalc202x2.Dashas;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;

#nullable disable
namespace KundaliSuperApp.Views.Jyotish.Horoscope.Dashas
{
    [Route("/horoscope/dashas/shattrimshaold")]
    public class ShatTrimshaOld : BaseComponent
    {
        [Inject] private Encrypto Encrypter { get; set; }
        [Inject] private Globals Global { get; set; }
        [Inject] private NavManager Nav { get; set; }
        [Inject] private Database Db { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }
        [Inject] private HttpClient HttpClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        /// <summary>
        /// This runs on every parameter change, so the list is recomputed and the view returns to
        /// the top level each time. A failure in either call navigates away instead of rendering
        /// without data.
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
                Navigation.NavigateTo("/welcome/index");
            }
        }
        List<ShatTrimsha.Element> ShatTrimshaDasha { get; set; }
        List<ShatTrimsha.Element> ShatTriShow { get; set; }
        /// <summary>
        /// The year option is fixed at Year360. ShatTriShow starts as the same list object as
        /// ShatTrimshaDasha, so the first render shows the top-level periods.
        /// </summary>
        void Calculate()
        {
            ShatTrimsha calc = new (APer.BaseAstro, ShatTrimsha.YearOpt.Year360);
            ShatTrimshaDasha = calc.Compute();
            ShatTriShow = ShatTrimshaDasha;
        }
        public void ShowInner(ShatTrimsha.Element elem)
        {
            // If the clicked element's Children is null, the current list stays on screen. An
            // empty non-null list is shown instead and renders no accordion items.
            ShatTriShow = elem.Children ?? ShatTriShow;
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NavBar>(0);
            builder.AddComponentParameter(1, "Section", NavManager.Sections.Dashas);
            builder.AddComponentParameter(2, "Topic", "dashas.shatTrimsha");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "con-detail-container mx-0");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "accordion-flush");
            builder.AddAttribute(8, "id", "accordionFlushExample");
            // Each displayed element gets one accordion item. The same sequence numbers are reused
            // on every pass, which Blazor accepts for repeated content.
            foreach (var dasha in ShatTriShow)
            {
                RenderDasha(builder, dasha);
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        void RenderDasha(RenderTreeBuilder builder, ShatTrimsha.Element dasha)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "accordion-item");

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "accordion-header d-flex");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "accordion-button");
            builder.AddContent(15, PlaImg(dasha.Lord));
            builder.AddContent(16, " ");
            builder.AddContent(17, Gen("PLANETS", (int)dasha.Lord));
            builder.CloseElement();
            builder.AddMarkupContent(18, " ");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "accordion-button  vim-row-date");
            builder.AddContent(21, dasha.Start.ToString("dd MMM yyyy"));
            builder.AddContent(22, " - ");
            builder.AddContent(23, dasha.End.ToString("dd MMM yyyy"));
            // At depth 5 only, the end time in 12-hour form is appended right after the end date.
            if (dasha.Depth == 5)
            {
                builder.AddContent(24, dasha.End.ToString("hh:mm tt"));
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(25, " ");

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "accordion-body");
            builder.OpenElement(28, "table");
            builder.AddAttribute(29, "class", "table detail-table vimshottari-table mb-0");
            // The children become the table rows. A null or empty child list leaves the table
            // empty.
            RenderAntardashas(builder, dasha.Children);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        void RenderAntardashas(RenderTreeBuilder builder, List<ShatTrimsha.Element> antardashas)
        {
            if (antardashas == null || antardashas.Count == 0)
            {
                return;
            }
            foreach (var antar in antardashas)
            {
                // Periods that end before the birth date are skipped. For example, a period that
                // started before birth but ends after it is still shown, while one ending a year
                // before birth is omitted.
                DateTime birthDate = APer.BaseAstro.BirthDetails.GetBirthDate();
                if (antar.End < birthDate)
                {
                    continue;
                }
                // Both cells share this one callback, so clicking either the lord or the dates
                // drills into this child. The foreach variable is new in each iteration, so each
                // callback targets its own row.
                var onClick = EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowInner(antar));

                builder.OpenElement(30, "tr");
                builder.OpenElement(31, "td");
                builder.AddAttribute(32, "onclick", onClick);
                builder.AddAttribute(33, "class", "vim-row-title");
                builder.AddContent(34, PlaImg(antar.Lord));
                builder.AddContent(35, "  ");
                builder.AddContent(36, Gen("PLANETS", (int)antar.Lord));
                builder.CloseElement();
                builder.AddMarkupContent(37, " ");
                builder.OpenElement(38, "td");
                builder.AddAttribute(39, "onclick", onClick);
                builder.AddMarkupContent(40, " &nbsp;");
                builder.AddContent(41, antar.Start.ToString("dd MMM yyyy"));
                builder.AddContent(42, " - ");
                builder.AddContent(43, antar.End.ToString("dd MMM yyyy"));
                builder.CloseElement();
                builder.CloseElement();
            }
        }
    }
}
