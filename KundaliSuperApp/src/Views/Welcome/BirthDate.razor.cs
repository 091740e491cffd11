/*
 * Drives the birth date and time step of a welcome flow. It reads any earlier answer from
 * Global.WelcomeData["dateOfBirth"] and shows it in two readonly inputs, as DD-MM-YYYY and as
 * HH:mm:ss with an AM/PM suffix. OnParametersSet fills BirthDt and BirthTm, the first render
 * invokes the setDateRollers script, and the onchange binders copy input changes back into those
 * properties. Proceed and Back both parse the two strings through GetDoB and store a
 * yyyyMMddhhmmsstt string, which Calculate later reads back by fixed offsets; they differ only in
 * the route they navigate to.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using KundaliSuperApp.Views.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace KundaliSuperApp.Views.Welcome;

[Route("/welcome/birthdate")]
[Layout(typeof(EmptyLayout))]
public class BirthDate : BaseComponent
{
    [Inject] private NavigationManager NavigationManager { get; set; }
    [Inject] private Encrypto Encrypter { get; set; }
    [Inject] private Globals Global { get; set; }
    [Inject] private NavManager Nav { get; set; }
    [Inject] private Database Db { get; set; }
    [Inject] private IJSRuntime JSRunTime { get; set; }
    [Inject] private HttpClient HttpClient { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    public string PersonName { get; set; }
    public bool Gender { get; set; }
    public string DispBirthDate { get; set; }
    public string DispBirthTime { get; set; }
    /// <summary>
    /// Empty rather than null, so if Calculate throws before assigning them the inputs still render
    /// with a string value.
    /// </summary>
    private string birthDt="";
    private string birthTm="";

    public string BirthDt { get => birthDt; set => birthDt = value; }
    public string BirthTm { get => birthTm; set => birthTm = value; }

    protected override void OnParametersSet()
    {
        // Any exception from Calculate, such as a stored dateOfBirth shorter than 14 characters
        // making Substring throw, is passed to LogError instead of escaping the lifecycle method.
        try
        {
            Calculate();
        }
        catch(Exception e)
        {
            LogError(e);
        }
    }

    void Calculate()
    {        
        // With no saved answer, both pickers default to the current local date and time. The time
        // uses 24-hour HH plus tt, e.g. 19:30:05 PM, which GetDoB still reads as 19:30:05 because
        // 19 % 12 = 7 and PM adds 12 back.
        if (!Global.WelcomeData.ContainsKey("dateOfBirth"))
        {
            var dt = DateTime.Now;
            BirthDt = dt.ToString(@"dd-MM-yyyy");
            dt = DateTime.Now;
            BirthTm = dt.ToString(@"HH:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
        }
        else
        {
            var birthAt = Global.WelcomeData["dateOfBirth"];
            // Slices the stored yyyyMMddhhmmsstt string by position, e.g. 19900515073000PM gives
            // 15-05-1990 and 07:30:00.
            BirthDt = $"{birthAt.Substring(6, 2)}-{birthAt.Substring(4, 2)}-{birthAt.Substring(0, 4)}";
            BirthTm = $"{birthAt.Substring(8, 2)}:{birthAt.Substring(10, 2)}:{birthAt.Substring(12, 2)}";
            // Any stored value without PM gets the AM suffix, including one with no marker at all.
            if (birthAt.Contains("PM"))
            {
                BirthTm += " PM";
            }
            else
            {
                BirthTm += " AM";
            }
        }
    }

    /// <summary>
    /// Convert.ToInt32 and the DateTime constructor in GetDoB throw on malformed or out-of-range
    /// text; that happens here, outside the try in OnParametersSet, so no value is saved and no
    /// navigation happens.
    /// </summary>
    public void Proceed()
    {
        var dt=GetDoB();
        // The value is stored as a 12-hour hh plus tt, so the PM check in Calculate is what
        // recovers afternoon times; e.g. 19:30:00 is stored as 19900515073000PM.
        Global.WelcomeData["dateOfBirth"] = dt.ToString("yyyyMMddhhmmsstt", System.Globalization.CultureInfo.InvariantCulture);
        Navigation.NavigateTo("/welcome/place");
    }
    DateTime GetDoB()
    {
        // Expects BirthDt as DD-MM-YYYY and BirthTm as HH:mm:ss, optionally followed by a space
        // and AM/PM. For example, tm[2] then holds "00 PM", and only its first two characters are
        // parsed as seconds.
        var dt=BirthDt.Split('-');
        var tm = BirthTm.Split(":");
        var hour = Convert.ToInt32(tm[0]);
        // With a marker, the hour is first reduced to 0–11, and PM adds 12 after construction: 12
        // AM becomes 0, 12 PM becomes 0 + 12 = 12, and 07 PM becomes 19. Without a marker, the
        // hour is taken as a 24-hour value.
        if (tm[2].Contains("PM") || tm[2].Contains("AM"))
        {
            hour %= 12;
        }
        DateTime dtTm = new DateTime(Convert.ToInt32(dt[2]),Convert.ToInt32(dt[1]),Convert.ToInt32(dt[0]),hour, Convert.ToInt32(tm[1]), Convert.ToInt32(tm[2].Substring(0,2)));
        if (tm[2].Contains("PM"))
        {
            dtTm=dtTm.AddHours(12);
        }
        return dtTm;
    }
    /// <summary>
    /// Saves the picker values in the same form as Proceed, so this step shows them again on
    /// return, then goes to the name step.
    /// </summary>
    public void Back()
    {
        var dt = GetDoB();
        Global.WelcomeData["dateOfBirth"] = dt.ToString("yyyyMMddhhmmsstt", System.Globalization.CultureInfo.InvariantCulture);
        Navigation.NavigateTo("/welcome/name");
    }

    /// <summary>
    /// Runs setDateRollers only after the first render, when this component's inputs are in the
    /// DOM; later renders do not invoke it again.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await JSRunTime.InvokeVoidAsync("setDateRollers");
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        const string inputClass = "form-control mb-1 wel-intput rounded-1 p-40";
        const string buttonClass = "btn  mt-3 text-white next-btn w-100";

        // Sequence numbers are fixed literals per call site so the renderer can match frames
        // across renders; reusing or reordering them would break diffing of this tree.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "page");
        builder.AddAttribute(2, "class", "bg-2");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "page-content mx-2");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "add-form-sec ");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "container");
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "login-area");

        builder.OpenElement(11, "h6");
        builder.AddAttribute(12, "class", "wel-title text-white");
        builder.AddContent(13, Gen("welcome", "selBirthTime"));
        builder.CloseElement();
        builder.AddMarkupContent(14, "\r\n                    ");

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "dim-text text-white mb-3");
        builder.AddContent(17, Gen("welcome", "selBirthTDesc"));
        builder.CloseElement();
        builder.AddMarkupContent(18, "\r\n\r\n                    ");

        builder.OpenElement(19, "form");
        builder.AddAttribute(20, "action", "#");
        builder.AddAttribute(21, "method", "post");

        // Birth date picker
        builder.OpenElement(22, "label");
        builder.AddAttribute(23, "class", "small text-white");
        builder.AddContent(24, Gen("birthDate"));
        builder.CloseElement();
        builder.AddMarkupContent(25, "\r\n                        ");
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "wel-date");
        // The input is readonly, so BirthDt changes only through the onchange binder when the
        // element raises a change event. SetUpdatesAttributeName tells the renderer that this
        // event updates value, keeping its recorded attribute in sync.
        builder.OpenElement(28, "input");
        builder.AddAttribute(29, "readonly");
        builder.AddAttribute(30, "class", inputClass);
        builder.AddAttribute(31, "type", "text");
        builder.AddAttribute(32, "id", "dtBirthDate");
        builder.AddAttribute(33, "placeholder", "DD-MM-YYYY");
        builder.AddAttribute(34, "value", BindConverter.FormatValue(BirthDt));
        builder.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder(this, value => BirthDt = value, BirthDt));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.AddMarkupContent(36, "\r\n                            <img src=\"img/calendar-o.png\" width=\"18\" alt>");
        builder.CloseElement();
        builder.AddMarkupContent(37, "\r\n\r\n                        ");

        // Birth time picker
        builder.OpenElement(38, "label");
        builder.AddAttribute(39, "class", "small text-white mt-2");
        builder.AddContent(40, Gen("birthTime"));
        builder.CloseElement();
        builder.AddMarkupContent(41, "\r\n                        ");
        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "wel-date");
        // Same binding as the date input: a change event writes the text, including any AM/PM
        // suffix, into BirthTm for GetDoB to parse.
        builder.OpenElement(44, "input");
        builder.AddAttribute(45, "readonly");
        builder.AddAttribute(46, "class", inputClass);
        builder.AddAttribute(47, "type", "text");
        builder.AddAttribute(48, "id", "dtBirthTime");
        builder.AddAttribute(49, "placeholder", "HH:MM:SS");
        builder.AddAttribute(50, "value", BindConverter.FormatValue(BirthTm));
        builder.AddAttribute(51, "onchange", EventCallback.Factory.CreateBinder(this, value => BirthTm = value, BirthTm));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.AddMarkupContent(52, "\r\n                            <img src=\"img/time-o.png\" width=\"18\" alt>");
        builder.CloseElement();
        builder.AddMarkupContent(53, "\r\n\r\n                        ");

        // Navigation buttons
        builder.OpenElement(54, "div");
        builder.OpenElement(55, "input");
        builder.AddAttribute(56, "type", "button");
        builder.AddAttribute(57, "value", Gen("proceed"));
        builder.AddAttribute(58, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Proceed));
        builder.AddAttribute(59, "class", buttonClass);
        builder.CloseElement();
        builder.AddMarkupContent(60, "\r\n                            ");
        builder.OpenElement(61, "input");
        builder.AddAttribute(62, "type", "button");
        builder.AddAttribute(63, "value", Gen("back"));
        builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Back));
        builder.AddAttribute(65, "class", buttonClass);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement(); // form
        builder.CloseElement(); // login-area
        builder.CloseElement(); // container
        builder.CloseElement(); // add-form-sec
        builder.CloseElement(); // page-content
        builder.CloseElement(); // page
    }
}
