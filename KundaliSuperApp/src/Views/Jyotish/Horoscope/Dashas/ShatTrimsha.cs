/*
 * Renders a table of dasha periods, each with its lord and end time, and lets the user open
 * sub-periods up to four levels below the top list and climb back out. OnParametersSet builds the
 * calculator from the chart and a year-length setting, then fills the top-level list; if that
 * fails, the user is sent to the welcome page. Clicking a body row calls ShowInner, which pushes
 * that row onto ParentElements and asks the calculator for the next level. Clicking a header row
 * calls ShowLevel, which trims that trail and recomputes. Depth, ParentElements and the current
 * list change together, and both click handlers need Calculate to have created the calculator
 * first.
 */
namespace KundaliSuperApp.Views.Jyotish.Horoscope.Dashas
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using KundaliSuperApp.Models;
    using static HoroCalc202x2.HoroCalc;
    using KundaliSuperApp.Views.Components;
    using ShatTrimshaCalc = HoroCalc202x2.Dashas.ShatTrimsha;

    [Microsoft.AspNetCore.Components.RouteAttribute("/horoscope/dashas/shattrimsha")]
    public class ShatTrimsha : BaseComponent
    {
        /// <summary>
        /// The header holds the level title, which leads back to the top list, then one row per
        /// element in the trail. The body lists the periods at the current level.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<KundaliSuperApp.Views.Components.NavBar>(0);
            __builder.AddComponentParameter(1, "Section", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<KundaliSuperApp.Models.NavManager.Sections>(NavManager.Sections.Dashas));
            __builder.AddComponentParameter(2, "Topic", "dashas.shatTrimsha");
            __builder.CloseComponent();
            // Navigation away may be pending, so only the nav bar is drawn until the periods exist.
            if (ShatTrimshaDasha == null)
                return;
            __builder.AddMarkupContent(3, "\r\n\r\n");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "con-detail-container mx-0");
            __builder.AddAttribute(6, "b-nuk6ew10uh");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "accordion-flush");
            __builder.AddAttribute(9, "id", "accordionFlushExample");
            __builder.AddAttribute(10, "b-nuk6ew10uh");
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "class", "accordion-item");
            __builder.AddAttribute(13, "b-nuk6ew10uh");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "accordion-body");
            __builder.AddAttribute(16, "b-nuk6ew10uh");
            __builder.OpenElement(17, "table");
            __builder.AddAttribute(18, "class", "table detail-table vimshottari-table mb-0");
            __builder.AddAttribute(19, "b-nuk6ew10uh");
            __builder.OpenElement(20, "thead");
            __builder.AddAttribute(21, "b-nuk6ew10uh");
            __builder.OpenElement(22, "tr");
            __builder.AddAttribute(23, "b-nuk6ew10uh");
            __builder.OpenElement(24, "td");
            // Clicking the title always returns to the top-level periods, whatever the current
            // depth.
            __builder.AddAttribute(25, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                () => ShowLevel(0)
            ));
            __builder.AddAttribute(26, "colspan", "2");
            __builder.AddAttribute(27, "b-nuk6ew10uh");
            __builder.OpenElement(28, "h5");
            __builder.AddAttribute(29, "b-nuk6ew10uh");
            __builder.AddContent(30, DashaTitle);
            __builder.AddMarkupContent(31, " 👈");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            // Row i of the trail stands for the element opened to reach level i + 1. Clicking it
            // shows that element's sub-periods again and drops everything opened after it.
            for (int i = 0; i <= ParentElements.Count - 1; i++)
            {
                var parent = ParentElements[i];
                // The counter is copied because the lambda would otherwise capture the single
                // shared i. After the loop i equals ParentElements.Count, so every row would
                // request the same level.
                var d = i;
                __builder.OpenElement(32, "tr");
                __builder.AddAttribute(33, "b-nuk6ew10uh");
                __builder.OpenElement(34, "td");
                __builder.AddAttribute(35, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                    () => ShowLevel(d + 1)
                ));
                __builder.AddAttribute(36, "colspan", "2");
                __builder.AddAttribute(37, "b-nuk6ew10uh");
                __builder.OpenElement(38, "h6");
                __builder.AddAttribute(39, "b-nuk6ew10uh");
                __builder.AddContent(40, PlaImg(parent.Lord));
                __builder.AddContent(41, " ");
                __builder.AddContent(42, Gen("PLANETS", (int)parent.Lord));
                __builder.AddContent(43, " ");
                __builder.AddContent(44, parent.End.ToString("dd MMM yyyy HH:mm"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.AddMarkupContent(45, "\r\n                    ");
            __builder.OpenElement(46, "tbody");
            __builder.AddAttribute(47, "b-nuk6ew10uh");
            // Rows follow the calculator's order, and each row opens that period's sub-periods.
            // The foreach variable is fresh on each pass, so each lambda keeps its own period.
            foreach (var period in ShatTrimshaDasha)
            {
                __builder.OpenElement(48, "tr");
                __builder.AddAttribute(49, "b-nuk6ew10uh");
                __builder.OpenElement(50, "td");
                __builder.AddAttribute(51, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                    () => ShowInner(period)
                ));
                __builder.AddAttribute(52, "class", "vim-row-title fs-17");
                __builder.AddAttribute(53, "b-nuk6ew10uh");
                __builder.AddContent(54, PlaImg(period.Lord));
                __builder.AddContent(55, " ");
                __builder.AddContent(56, Gen("PLANETS", (int)period.Lord));
                __builder.CloseElement();
                __builder.AddMarkupContent(57, "\r\n                                ");
                __builder.OpenElement(58, "td");
                // The date cell repeats the handler, so a click anywhere in the row opens the
                // sub-periods.
                __builder.AddAttribute(59, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                    () => ShowInner(period)
                ));
                __builder.AddAttribute(60, "class", "fs-16");
                __builder.AddAttribute(61, "b-nuk6ew10uh");
                __builder.AddContent(62, period.End.ToString("dd MMM yyyy HH:mm"));
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Trail of the elements opened to reach the current level, with index 0 being a top-level
        /// period. After ShowInner or ShowLevel it holds exactly Depth entries.
        /// </summary>
        public List<ShatTrimshaCalc.Element> ParentElements { get; set; } = new List<ShatTrimshaCalc.Element>();
        /// <summary>
        /// Created in Calculate. ShowLevel and ShowInner dereference it, so they need Calculate to
        /// have succeeded.
        /// </summary>
        private ShatTrimshaCalc shatTriCalc = null;
        /// <summary>
        /// Periods currently listed. It stays null until Calculate succeeds, which keeps the page
        /// to the nav bar alone.
        /// </summary>
        private List<ShatTrimshaCalc.Element> ShatTrimshaDasha { get; set; }
        public string DashaTitle { get; set; }
        /// <summary>
        /// Runs from 0 for the top list to 4 for the deepest list, and also selects the title in
        /// SetTitle.
        /// </summary>
        public int Depth { get; set; }
        /// <summary>
        /// Any exception from TestNull or Calculate, including a stored setting that cannot be
        /// parsed, sends the user to the welcome page instead of rendering.
        /// </summary>
        protected override void OnParametersSet()
        {
            try {
                TestNull();
                Calculate();
            }  catch(Exception) {
                Navigation.NavigateTo("/welcome/index");
            }
        }
        private void Calculate()
        {
            // The "vimsotDay" setting is read with "Year365" passed to Get as the fallback. The
            // value must be a member name of YearOpt, or Enum.Parse throws and OnParametersSet
            // redirects.
            var yOpt = (ShatTrimshaCalc.YearOpt)Enum.Parse(typeof(ShatTrimshaCalc.YearOpt), Db.SettingsMgr.Get("vimsotDay", "Year365").Value);
            shatTriCalc = new ShatTrimshaCalc(APer.BaseAstro, yOpt);
            ShatTrimshaDasha = shatTriCalc.Compute();
            // Depth returns to 0 with a fresh top list, but ParentElements is left as it is.
            // ShowInner starts a new trail when it opens from depth 0.
            Depth = 0;
            SetTitle();
        }
        /// <summary>
        /// Maps Depth 0 to 4 to the localized name of that level. Any other depth leaves the
        /// previous title in place.
        /// </summary>
        private void SetTitle() {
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
            else if (Depth==4)
            {
                DashaTitle = Gen("Prana");
            }
        }
        /// <summary>
        /// Level 0 recomputes the top list and empties the trail. Otherwise the element at level -
        /// 1 becomes the parent, the trail is cut to its first level entries, and that parent's
        /// sub-periods are computed. Example: with trail [A, B, C] at depth 3, clicking B's row
        /// gives level 2; RemoveRange(2, 1) leaves [A, B], CalcDasha(B, 2) fills the list and Depth
        /// becomes 2. The level must lie from 0 to ParentElements.Count, which the header rows
        /// provide.
        /// </summary>
        public void ShowLevel(int level)
        {
            if (level == 0) 
            {
                ShatTrimshaDasha = shatTriCalc.Compute();
                ParentElements = new List<ShatTrimshaCalc.Element>();
                Depth = 0;
            }
            else
            {
                var parent = ParentElements[level - 1];
                ParentElements.RemoveRange(level, ParentElements.Count - level);
                if(level>0)
                {
                    ShatTrimshaDasha = shatTriCalc.CalcDasha(parent, level);
                }
                else
                {
                    ShatTrimshaDasha = shatTriCalc.Compute();
                }
                Depth = level;
            }
            // StateHasChanged requests a re-render so the new title, trail and rows appear.
            SetTitle(); StateHasChanged();
        }
        /// <summary>
        /// Opens the sub-periods of a listed period one level down. At depth 4 clicks are ignored,
        /// so level 4 is the deepest list reached. Example: at depth 1 with trail [A], clicking B
        /// gives trail [A, B], CalcDasha(B, 2) and depth 2.
        /// </summary>
        public void ShowInner(ShatTrimshaCalc.Element elem)
        {
            if (Depth == 4) 
                return;

            // Leaving the top list starts a new trail, so nothing left from earlier sits in front
            // of the first element.
            if (Depth == 0) 
                ParentElements = new List<ShatTrimshaCalc.Element>();
            ParentElements.Add(elem);
            ShatTrimshaDasha = shatTriCalc.CalcDasha(elem, Depth + 1 );
            Depth++;
            SetTitle(); StateHasChanged();
        }

        [Inject]
        private KundaliSuperApp.Classes.Encrypto Encrypter { get; set; }
        [Inject]
        private KundaliSuperApp.Classes.Globals Global { get; set; }
        [Inject]
        private KundaliSuperApp.Models.NavManager Nav { get; set; }
        [Inject]
        private KundaliSuperApp.Models.Database Db { get; set; }
        [Inject]
        private IJSRuntime JSRunTime { get; set; }
        [Inject]
        private System.Net.Http.HttpClient HttpClient { get; set; }
        /// <summary>
        /// Used in this class only for the redirect when setup fails.
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; }
    }
}
