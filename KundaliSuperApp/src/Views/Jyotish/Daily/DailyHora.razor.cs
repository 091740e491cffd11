/*
 * Blazor page at /daily/dailyhora that shows the day and night hora lists for the date currently
 * held in AToday. OnParametersSet clears the hora arrays, calls TestNull and then Calculate, and
 * redirects to the welcome page if anything throws. Calculate reads sunrise, sunset and the date
 * from AToday and gets both hora arrays from HoroCalc202x2.Daily. GoPrev and GoNext move the date
 * by one day through Global.ChangeTodayDate and then recalculate. BuildRenderTree draws the title,
 * the date navigation and two sections, one for day horas and one for night horas, each built by
 * AddHoraSection.
 */
using System;
using static HoroCalc202x2.Daily;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using System.Net.Http;


namespace KundaliSuperApp.Views.Jyotish.Daily
{
    [Route("/daily/dailyhora")]
    public class DailyHora : BaseComponent
    {
        /// <summary>
        /// Sunrise time
        /// </summary>
        public DateTime SunriseTime { get; set; }

        /// <summary>
        /// Sunset time
        /// </summary>
        public DateTime SunsetTime { get; set; }

        /// <summary>
        /// Hora information
        /// </summary>
        private (HoraInfo[] DayHoras, HoraInfo[] NightHoras) Horas { get; set; }

        /// <summary>
        /// Current date
        /// </summary>
        public DateTime Today { get; set; }

        /// <summary>
        /// Main
        /// </summary>
        protected override void OnParametersSet()
        {

            // Any exception from TestNull or Calculate ends up in the catch below, so the page
            // never renders a half-computed result.
            try
            {
                // Both arrays are reset to empty before anything else, so the foreach in
                // AddHoraSection gets non-null arrays even if Calculate throws before it assigns
                // Horas.
                Horas = (new HoraInfo[] { }, new HoraInfo[] { });

                // This runs before Calculate, so an exception here skips the calculation entirely
                // and goes straight to the redirect.
                TestNull();
                this.Calculate();

            }
            catch
            {
                // The redirect uses the framework NavigationManager injected as Navigation, not
                // the Nav property.
                Navigation.NavigateTo("/welcome/index");
            }
        }

        /// <summary>
        /// Calculate
        /// </summary>
        private void Calculate()
        {
            // Sunrise, sunset and the displayed date are read again from AToday on every call
            // rather than kept from an earlier run.
            SunriseTime = AToday.BaseAstro.SunriseTime;
            SunsetTime = AToday.BaseAstro.SunsetTime;
            // Today comes from the same BirthData date that GoNext and GoPrev step from, so the
            // header shows the date being navigated.
            Today = AToday.BirthData.GetBirthDate();

            var inAdvance = AToday.BaseAstro.BirthDetails;

            // A new Daily is built from the current BaseAstro each time. GetHoraForDay returns a
            // tuple whose two arrays fill DayHoras and NightHoras.
            var daily = new HoroCalc202x2.Daily(AToday.BaseAstro);

            Horas = daily.GetHoraForDay();

            // This queues a re-render so the new times and horas appear.
            StateHasChanged();
        }

        /// <summary>
        /// Change date
        /// </summary>
        public void GoNext()
        {
            // The next day is worked out from the current date before Global.ChangeTodayDate is
            // called. AddDays handles month and year boundaries, so the last day of a year moves
            // to the first day of the next.
            Global.ChangeTodayDate(AToday.BirthData.GetBirthDate().AddDays(1));
            Calculate();
            StateHasChanged();
        }

        /// <summary>
        /// Change date
        /// </summary>
        public void GoPrev()
        {

            // This mirrors GoNext with AddDays(-1), so the first day of a month steps back to the
            // last day of the previous month.
            Global.ChangeTodayDate(AToday.BirthData.GetBirthDate().AddDays(-1));
            Calculate();
            StateHasChanged();
        }

        /// <summary>
        /// Page layout
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers are fixed literals so Blazor's diffing can match each builder
            // call to the same source position on every render.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "con-detail-sec");

            // Title
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "dropdown-center con-detail-main-title d-flex align-items-center justify-content-between py-2");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "ms-2 con-detail-sec-title");
            builder.AddContent(6, Gen("topics", "daily.Horas"));
            builder.CloseElement();
            builder.CloseElement();

            // Date navigation
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "con-detail-sec-top text-center d-flex justify-content-around align-items-center");

            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "class", "btn border-0 p-1");
            // The callback is created with this component as receiver, so the framework re-renders
            // the component after GoPrev runs.
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoPrev));
            builder.AddMarkupContent(13, "<img src=\"img/previous.png\" width=\"24\" alt>");
            builder.CloseElement();

            builder.OpenElement(15, "div");
            builder.OpenElement(16, "span");
            builder.AddAttribute(17, "class", "con-detail-sec-top-date");
            builder.AddMarkupContent(18, "<img src=\"img/calendar-org.png\" width=\"18\" alt> ");
            // The day is shown with two digits, so the 5th appears as 05.
            builder.AddContent(19, Today.ToString("dd"));
            builder.AddContent(20, " ");
            // The month name comes from the invariant culture and is then used as the lookup key
            // for the localized text.
            builder.AddContent(21, Gen("Months", Today.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture)));
            builder.AddContent(22, ", ");
            // The year is written as four digits after the localized month name and a comma.
            builder.AddContent(23, Today.ToString("yyyy"));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(25, "button");
            builder.AddAttribute(26, "class", "btn border-0 p-1");
            // This uses the same callback setup as the previous button but calls GoNext.
            builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoNext));
            builder.AddMarkupContent(28, "<img src=\"img/forwardd.png\" width=\"24\" alt>");
            builder.CloseElement();

            builder.CloseElement();

            // Day and night horas
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "con-detail-container ");

            // Each region gives its AddHoraSection call its own sequence-number space, so both
            // calls can reuse the numbers 0 to 33 without clashing.
            builder.OpenRegion(32);
            AddHoraSection(builder, "img/hora-sun.png", "DayHora", Horas.DayHoras);
            builder.CloseRegion();

            builder.OpenRegion(33);
            AddHoraSection(builder, "img/sunset.png", "NightHora", Horas.NightHoras);
            builder.CloseRegion();

            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Section header and list of horas
        /// </summary>
        private void AddHoraSection(RenderTreeBuilder builder, string icon, string titleKey, HoraInfo[] horas)
        {
            // Numbering starts again at 0 because this code runs inside a region opened by the
            // caller.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex justify-content-center");
            builder.OpenElement(2, "button");
            // The section button has no onclick handler; it only shows the icon and the localized
            // section title.
            builder.AddAttribute(3, "class", "btn btn-custom-day  width-140");
            builder.AddMarkupContent(4, $"<img src=\"{icon}\" class=\"me-1\" width=\"14\" alt> ");
            builder.AddContent(5, Gen("Hora", titleKey));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "chaughadiya-item-con mt-2");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "chaughadiya-item mb-2");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "container");

            // Every row uses sequence numbers 12 to 33 again on each pass. An empty array renders
            // only the header and the empty container.
            foreach (var hora in horas)
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "row mt-2");
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "col-12 red-bg-style");
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "row ");

                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "col-4");
                builder.OpenElement(20, "span");
                builder.AddAttribute(21, "class", "chaughadiya-item-title");
                // The planet name is looked up with the planet cast to int, while the description
                // further down is looked up with the planet's ToString text.
                builder.AddContent(22, PlaImg(hora.Planet));
                builder.AddContent(23, " ");
                builder.AddContent(24, Gen("Planets", (int)hora.Planet));
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(25, "<div class=\"col-2\"><img src=\"img/down-filled-triangular-arrow.png\" width=\"12\" alt></div>");

                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "col-6");
                // "hh:mm tt" gives a 12-hour time with a designator, so 13:05 is shown as 01:05 PM
                // in a culture that uses AM and PM.
                builder.AddContent(28, hora.StartTime.ToString("hh:mm tt"));
                builder.AddContent(29, " - ");
                builder.AddContent(30, hora.EndTime.ToString("hh:mm tt"));
                builder.CloseElement();

                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "col-12 mx-3");
                // The description comes from the "Hora" section, using the planet's ToString text
                // as the key.
                builder.AddContent(33, Gen("Hora", hora.Planet.ToString()));
                builder.CloseElement();

                // These three calls close the inner row, the col-12 column and the outer row
                // opened for this hora.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // After the loop, these calls close the container, the chaughadiya-item and the
            // chaughadiya-item-con elements, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        #region Dependency injection

        /// <summary>
        /// Encrypter
        /// </summary>
        [Inject]
        Encrypto Encrypter { get; set; }

        /// <summary>
        /// Globals
        /// </summary>
        [Inject]
        Globals Global { get; set; }

        /// <summary>
        /// Navigation
        /// </summary>
        [Inject]
        NavManager Nav { get; set; }

        /// <summary>
        /// Database
        /// </summary>
        [Inject]
        Database Db { get; set; }

        /// <summary>
        /// Js Runtime
        /// </summary>
        [Inject]
        IJSRuntime JSRunTime { get; set; }

        /// <summary>
        /// HttpClient
        /// </summary>
        [Inject]
        HttpClient HttpClient { get; set; }


        /// <summary>
        /// Navigation manager
        /// </summary>
        [Inject]
        Microsoft.AspNetCore.Components.NavigationManager Navigation { get; set; }

        #endregion Dependency injection
    }
}
