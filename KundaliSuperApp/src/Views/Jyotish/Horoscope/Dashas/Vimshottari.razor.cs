/*
 * Shows Vimshottari dasha periods one level at a time, in a single table with a breadcrumb header.
 * Calculate builds the top-level list from the chart, using a year option read from settings.
 * ShowInner drills into a clicked period by computing its sub-periods one level deeper, and
 * ShowLevel jumps back to an earlier level from the header. VimshotDasha holds the rows on screen,
 * ParentElements the chain of periods opened to reach them, and Depth the current level from 0 to
 * 4, which also picks the title shown above the rows.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using HoroCalc202x2.Dashas;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Components;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Dashas
{
    [Route("/horoscope/dashas/vimshottari")]
    public class Vimshottari : BaseComponent
    {
        /// <summary>
        /// This is added as a bare attribute to each rendered element, so that scoped style
        /// selectors carrying the same attribute apply to this markup.
        /// </summary>
        const string CssScope = "b-zxfvinnvf5";

        [Inject] private Encrypto Encrypter { get; set; }
        [Inject] private Globals Global { get; set; }
        [Inject] private NavManager Nav { get; set; }
        [Inject] private Database Db { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }
        [Inject] private HttpClient HttpClient { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        List<HoroCalc202x2.Dashas.Vimshottari.Element> VimshotDasha { get; set; }
        public string DashaTitle { get; set; }
        /// <summary>
        /// These are the opened periods, outermost first. ShowInner and ShowLevel keep its count
        /// equal to Depth, so entry i is the parent whose children form level i + 1.
        /// </summary>
        public List<HoroCalc202x2.Dashas.Vimshottari.Element> ParentElements { get; set; } = new List<HoroCalc202x2.Dashas.Vimshottari.Element>();
        public int Depth { get; set; }
        /// <summary>
        /// An exception from TestNull redirects to the welcome page. Calculate catches its own
        /// errors and navigates to the root instead.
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
        HoroCalc202x2.Dashas.Vimshottari vimCalc;
        void Calculate()
        {
            try
            {
                // The stored setting is parsed into YearOpt, defaulting to Year365. An unparsable
                // value makes Enum.Parse throw, and the catch below turns that into a redirect.
                var yearOption = Enum.Parse(typeof(HoroCalc202x2.Dashas.Vimshottari.YearOpt), Db.SettingsMgr.Get("vimsotDay", "Year365").Value);
                vimCalc = new(APer.BaseAstro, (HoroCalc202x2.Dashas.Vimshottari.YearOpt)yearOption);
                VimshotDasha = vimCalc.Compute();
                // Starting at depth 0 makes SetTitle pick the Mahadasha title.
                Depth = 0;
                SetTitle();
            }
            catch 
            {
                Navigation.NavigateTo("/");
            }
        }
        void SetTitle()
        {
            // Any depth outside 0 to 4 leaves the previous title in place.
            if (Depth == 0)
            {
                DashaTitle = Gen("Mahadasha");
            }
            else if (Depth == 1)
            {
                DashaTitle = Gen("Antardasha");
            }
            else if (Depth == 2)
            {
                DashaTitle = Gen("Pratyantara");
            }
            else if (Depth == 3)
            {
                DashaTitle = Gen("Sookshmadasha");
            }
            else if (Depth == 4)
            {
                DashaTitle = Gen("Prana");
            }
        }
        public void ShowLevel(int level)
        {
            if (level == 0)
            {
                // Level 0 recomputes the top-level list from scratch and empties the chain.
                VimshotDasha = vimCalc.Compute();
                ParentElements = new();
                Depth = 0;
            }
            else
            {
                // The clicked header row stands for chain entry level - 1. The chain is cut to its
                // first level entries, keeping that entry, and its sub-periods are recomputed at
                // that level. Example: with chain [A, B, C] at Depth 3, ShowLevel(2) takes B,
                // removes C, shows B's children, and sets Depth to 2, titled Pratyantara.
                var vparent = ParentElements[level - 1];
                // Clear all selection below
                ParentElements.RemoveRange(level, ParentElements.Count - level);
                VimshotDasha = vimCalc.CalcDasha(vparent.Lord, vparent.Nakshatra, vparent.Start, vparent.Duration, level);
                Depth = level;
            }
            SetTitle();
            StateHasChanged();
        }
        public void ShowInner(HoroCalc202x2.Dashas.Vimshottari.Element elem)
        {
            // Depth 4 is the deepest level, so clicks there do nothing, and the chain never holds
            // more than four entries.
            if (Depth == 4)
            {
                return;
            }
            // A click at the top level always starts a new chain with this element as its only
            // entry.
            if (Depth == 0)
            {
                ParentElements = new();
            }
            ParentElements.Add(elem);
            // Sub-periods come from the clicked element's lord, nakshatra, start and duration at
            // the next level. For example, clicking at Depth 0 shows that period's sub-periods at
            // level 1 under the title Antardasha.
            VimshotDasha = vimCalc.CalcDasha(elem.Lord, elem.Nakshatra, elem.Start, elem.Duration, Depth + 1);
            Depth++;
            SetTitle();
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NavBar>(0);
            builder.AddComponentParameter(1, "Section", NavManager.Sections.Dashas);
            builder.AddComponentParameter(2, "Topic", "dashas.vimshottari");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "con-detail-container mx-0");
            builder.AddAttribute(6, CssScope);
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "accordion-flush");
            builder.AddAttribute(9, "id", "accordionFlushExample");
            builder.AddAttribute(10, CssScope);
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "accordion-item");
            builder.AddAttribute(13, CssScope);
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "accordion-body");
            builder.AddAttribute(16, CssScope);
            builder.OpenElement(17, "table");
            builder.AddAttribute(18, "class", "table detail-table vimshottari-table mb-0");
            builder.AddAttribute(19, CssScope);

            RenderHeader(builder);
            // Sequence number 45 continues after the numbers used inside RenderHeader, so header
            // and body frames never share a sequence number.
            builder.AddMarkupContent(45, " ");
            RenderBody(builder);

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        void RenderHeader(RenderTreeBuilder builder)
        {
            builder.OpenElement(20, "thead");
            builder.AddAttribute(21, CssScope);

            builder.OpenElement(22, "tr");
            builder.AddAttribute(23, CssScope);
            builder.OpenElement(24, "td");
            // Clicking the title row goes back to the top-level list.
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowLevel(0)));
            builder.AddAttribute(26, "colspan", "2");
            builder.AddAttribute(27, CssScope);
            builder.OpenElement(28, "h5");
            builder.AddAttribute(29, CssScope);
            builder.AddContent(30, DashaTitle);
            builder.AddMarkupContent(31, " 👈");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            for (int i = 0; i < ParentElements.Count; i++)
            {
                var parent = ParentElements[i];
                // This is copied into a local in each iteration because a lambda capturing the
                // for-loop variable i would see its final value. Row i links to level i + 1, which
                // redisplays the children of ParentElements[i].
                int level = i + 1;
                builder.OpenElement(32, "tr");
                builder.AddAttribute(33, CssScope);
                builder.OpenElement(34, "td");
                builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowLevel(level)));
                builder.AddAttribute(36, "colspan", "2");
                builder.AddAttribute(37, CssScope);
                builder.OpenElement(38, "h6");
                builder.AddAttribute(39, CssScope);
                builder.AddContent(40, PlaImg(parent.Lord));
                builder.AddContent(41, " ");
                builder.AddContent(42, Gen("PLANETS", (int)parent.Lord));
                builder.AddContent(43, " ");
                // Each breadcrumb row shows its period's lord and its end date with 24-hour time.
                builder.AddContent(44, parent.End.ToString("dd MMM yyyy HH:mm"));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        void RenderBody(RenderTreeBuilder builder)
        {
            builder.OpenElement(46, "tbody");
            builder.AddAttribute(47, CssScope);
            // A null list renders an empty tbody.
            if (VimshotDasha != null)
            {
                foreach (var vimshot in VimshotDasha)
                {
                    // Both cells of a row share this callback, which drills into that period
                    // through ShowInner.
                    var onClick = EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowInner(vimshot));
                    builder.OpenElement(48, "tr");
                    builder.AddAttribute(49, CssScope);
                    builder.OpenElement(50, "td");
                    builder.AddAttribute(51, "onclick", onClick);
                    builder.AddAttribute(52, "class", "vim-row-title fs-17");
                    builder.AddAttribute(53, CssScope);
                    builder.AddContent(54, PlaImg(vimshot.Lord));
                    builder.AddContent(55, " ");
                    builder.AddContent(56, Gen("PLANETS", (int)vimshot.Lord));
                    builder.CloseElement();
                    builder.AddMarkupContent(57, " ");
                    builder.OpenElement(58, "td");
                    builder.AddAttribute(59, "onclick", onClick);
                    builder.AddAttribute(60, "class", "fs-16");
                    builder.AddAttribute(61, CssScope);
                    builder.AddContent(62, vimshot.End.ToString("dd MMM yyyy HH:mm"));
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }
    }
}
