/*
 * Asks for the first person's name and gender and keeps both as strings in Global.WelcomeData
 * before moving on to the birth date page. OnParametersSet reloads both fields from WelcomeData,
 * so returning to this page shows what was entered. Proceed checks the name, writes both keys and
 * navigates on. The two gender radios are drawn by AddGender, and both are tied to the shared Male
 * flag.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace KundaliSuperApp.Views.Welcome
{
    /// <summary>
    /// The name and gender of the first person, kept in WelcomeData ("personName", and "gender" as
    /// "True" for a man) until the place page saves the person.
    /// </summary>
    [Layout(typeof(Views.Layouts.EmptyLayout))]
    [Route("/welcome/name")]
    public class Name : BaseComponent
    {
        [Inject] private Globals Global { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        public string PersonName { get; set; } = "";
        /// <summary>
        /// Starts true, so on a first visit the male radio is checked.
        /// </summary>
        public bool Male { get; set; } = true;
        public string ErrorMsg { get; set; }

        protected override void OnParametersSet()
        {
            // Coming back from the next step shows what was entered.
            if (Global.WelcomeData.TryGetValue("personName", out var name))
                PersonName = name;
            // bool.Parse reads the "True" or "False" that Proceed writes with Male.ToString(); any
            // other text stored under "gender" would throw here.
            if (Global.WelcomeData.TryGetValue("gender", out var gender))
                Male = bool.Parse(gender);
        }

        public void Proceed()
        {
            // A blank or whitespace-only name stops here and sets the message; nothing is written
            // to WelcomeData.
            if (string.IsNullOrWhiteSpace(PersonName))
            {
                ErrorMsg = Gen("user", "enterName");
                return;
            }
            // The name is stored trimmed, so "  abc " comes back as "abc" when the user returns.
            Global.WelcomeData["personName"] = PersonName.Trim();
            Global.WelcomeData["gender"] = Male.ToString();
            Navigation.NavigateTo("/welcome/birthdate");
        }

        public void Back()
        {
            // WelcomeData is left as it is, so coming forward to this page again still shows the
            // entered name and gender.
            Navigation.NavigateTo("/welcome/index");
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "page");
            builder.AddAttribute(2, "class", "bg-2");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "container login-area");
            builder.OpenElement(5, "label");
            builder.AddAttribute(6, "class", "small text-white");
            builder.AddContent(7, Gen("Name"));
            builder.CloseElement();
            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "type", "text");
            builder.AddAttribute(10, "id", "personName");
            builder.AddAttribute(11, "class", "form-control mb-1 wel-intput");
            builder.AddAttribute(12, "value", BindConverter.FormatValue(PersonName));
            // The binder updates PersonName on the change event, when the field is committed, not
            // on each key press. SetUpdatesAttributeName tells the renderer that this handler
            // changes "value", so the renderer keeps the field's value in step.
            builder.AddAttribute(13, "onchange", EventCallback.Factory.CreateBinder(this, value => PersonName = value, PersonName));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            AddGender(builder, 14, "genMale", true, Gen("Male"));
            AddGender(builder, 15, "genFemale", false, Gen("Female"));
            // Gen gives "" while no language pack is set; in that case the message block is left
            // out even after a failed Proceed.
            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "err-msg text-white");
                builder.AddContent(18, ErrorMsg);
                builder.CloseElement();
            }
            builder.OpenElement(19, "input");
            builder.AddAttribute(20, "type", "button");
            builder.AddAttribute(21, "id", "proceed");
            builder.AddAttribute(22, "class", "btn mt-3 text-white next-btn w-100");
            builder.AddAttribute(23, "value", Gen("proceed"));
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Proceed));
            builder.CloseElement();
            builder.OpenElement(25, "input");
            builder.AddAttribute(26, "type", "button");
            builder.AddAttribute(27, "class", "btn mt-3 text-white next-btn w-100");
            builder.AddAttribute(28, "value", Gen("back"));
            builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Back));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void AddGender(RenderTreeBuilder builder, int sequence, string id, bool male, string label)
        {
            // The region gives this helper its own sequence numbers starting at 0. The two calls,
            // at outer sequences 14 and 15, can therefore reuse the same inner numbers without
            // clashing.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-check");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "class", "form-check-input");
            builder.AddAttribute(4, "type", "radio");
            // Both radios share the name "gender", so the browser keeps only one of them checked.
            builder.AddAttribute(5, "name", "gender");
            builder.AddAttribute(6, "id", id);
            builder.AddAttribute(7, "checked", Male == male);
            // Each handler captures its own male value and sets Male to it. The re-render then
            // recomputes checked for both radios.
            builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => Male = male));
            builder.CloseElement();
            builder.OpenElement(9, "label");
            builder.AddAttribute(10, "class", "form-check-label text-white");
            builder.AddAttribute(11, "for", id);
            builder.AddContent(12, label);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
