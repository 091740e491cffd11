/*
 * Lets the user pick a man and a woman from the stored persons, then opens a compatibility page
 * for them. OnParametersSet loads every person, splits them by gender into two dropdown lists and
 * preselects the first of each. When a list is empty it sets a link to the add-person page
 * instead. The dropdowns write the chosen ids back through change binders. Submit looks those ids
 * up, stores both persons and their calculated charts on Global, and navigates to the kundli or
 * sun-sign analysis according to the route's mode.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using static KundaliSuperApp.Models.PersonsManager;

namespace KundaliSuperApp.Views.Jyotish.Matching;

[Route("/matching/index/{mode}")]
public class MatchIndex : BaseComponent
{
    /// <summary>
    /// Id of the chosen person. Submit reads 0 as no selection, so a person whose Id is 0 cannot be
    /// submitted.
    /// </summary>
    public int SelectedMaleId { get; set; }
    public int SelectedFemaleId { get; set; }

    public List<Person>? Males { get; set; }
    public List<Person>? Females { get; set; }
    public List<Person>? Persons { get; set; }
    [Parameter]
    public string? Mode { get; set; }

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
    /// Runs on every parameter change, including a change of mode, so it reloads the persons and
    /// resets both selections to the first entries.
    /// </summary>
    protected override void OnParametersSet()
    {
        Persons = Db.PersonsMgr.GetAll();
        // A person whose Gender is neither Man nor Woman appears in neither list.
        Males = Persons.FindAll(p => p.Gender == Gender.Man);
        Females = Persons.FindAll(p => p.Gender == Gender.Woman);
        // The lists have no empty option and show their first person, so that person is the choice.
        SelectedMaleId = Males.FirstOrDefault()?.Id ?? 0;
        SelectedFemaleId = Females.FirstOrDefault()?.Id ?? 0;

        if (Males.Count == 0)
        {
            // The message is raw HTML holding a link, which is why the render outputs it as a
            // MarkupString.
            ErrorMale = "<a href='/people/addperson'>" + Gen("errors", "noMaleInDb") + "</a>";
        }

        if (Females.Count == 0)
        {
            ErrorFemale = "<a href='/people/addperson'>" + Gen("errors", "noFemaleInDb") + "</a>";
        }
    }

    public void Submit()
    {
        // Both ids must be nonzero; otherwise nothing is stored and only the missing side gets a
        // message.
        if (SelectedMaleId != 0 && SelectedFemaleId != 0)
        {
            // First throws if no person matches, so it depends on the ids coming from options
            // built from Persons.
            Global.Male = Persons!.First(p => p.Id == SelectedMaleId);
            Global.Female = Persons!.First(p => p.Id == SelectedFemaleId);
            // Charts are calculated here and kept on Global next to the persons before the page is
            // left.
            Global.AstroMale = Global.CalcPerson(Global.Male);
            Global.AstroFemale = Global.CalcPerson(Global.Female);



            // Only the exact mode "kundli" opens the koota analysis; any other value, null
            // included, goes to the sun-sign page.
            if (Mode == "kundli")
            {
                Navigation.NavigateTo("/matching/kundli/analysis");

            }
            else
            {
                Navigation.NavigateTo("/matching/sunsigns/analysis");

            }
        }
        else
        {
            if (SelectedMaleId == 0)
                ErrorMale = "Please select person";
            if (SelectedFemaleId == 0)
                ErrorFemale = "Please select person";

        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "con-detail-container mx-2 my-2");

        // heading block
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "top-heading px-1 mt-2");
        builder.OpenElement(4, "h6");
        builder.OpenElement(5, "strong");
        builder.AddContent(6, Gen("selectPersons"));
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(8, "p");
        builder.AddContent(9, Gen("marriage", "narr"));
        builder.CloseElement();
        builder.OpenElement(11, "p");
        builder.AddContent(12, Gen("selMaleFem"));
        builder.CloseElement();
        builder.CloseElement();

        // male selection
        builder.OpenElement(14, "label");
        builder.AddAttribute(15, "class", "select");
        builder.AddMarkupContent(16, "<img src=\"img/man.png\" width=\"16\" alt=\"image\">");
        builder.AddContent(17, Gen("selMale"));
        builder.CloseElement();
        builder.OpenElement(19, "div");
        builder.OpenElement(20, "select");
        builder.AddAttribute(21, "class", "form-select");
        builder.AddAttribute(22, "name", "txtMale");
        builder.AddAttribute(23, "id", "txtMale");
        // Any input on the list clears the male error message.
        builder.AddAttribute(24, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, () => ErrorMale = string.Empty));
        builder.AddAttribute(25, "value", BindConverter.FormatValue(SelectedMaleId));
        // The binder parses the chosen option's value back to an int. SetUpdatesAttributeName
        // marks value as changed by the browser, so the renderer keeps the shown selection in step
        // with SelectedMaleId.
        builder.AddAttribute(26, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => SelectedMaleId = value, SelectedMaleId));
        builder.SetUpdatesAttributeName("value");
        // Males is set in OnParametersSet, which runs before the first render. There is no empty
        // option; SelectedMaleId starts at the first person, the one the list shows.
        foreach (var male in Males!)
        {
            builder.OpenElement(27, "option");
            builder.AddAttribute(28, "value", male.Id);
            builder.AddContent(29, male.Name);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "err-msg");
        // MarkupString writes the text without escaping, so the add-person link stays clickable,
        // and "Please select person" shows as plain words.
        builder.AddContent(33, new MarkupString(ErrorMale));
        builder.CloseElement();

        // female selection
        builder.OpenElement(35, "label");
        builder.AddAttribute(36, "class", "mt-3");
        builder.AddMarkupContent(37, "<img src=\"img/girl.png\" width=\"16\" alt=\"image\">");
        builder.AddContent(38, Gen("selFemale"));
        builder.CloseElement();
        builder.OpenElement(40, "select");
        builder.AddAttribute(41, "name", "txtFemale");
        builder.AddAttribute(42, "id", "txtFemale");
        builder.AddAttribute(43, "class", "form-select");
        builder.AddAttribute(44, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, () => ErrorFemale = string.Empty));
        builder.AddAttribute(45, "value", BindConverter.FormatValue(SelectedFemaleId));
        builder.AddAttribute(46, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => SelectedFemaleId = value, SelectedFemaleId));
        builder.SetUpdatesAttributeName("value");
        foreach (var female in Females!)
        {
            builder.OpenElement(47, "option");
            builder.AddAttribute(48, "value", female.Id);
            builder.AddContent(49, female.Name);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenElement(51, "div");
        builder.AddAttribute(52, "class", "err-msg");
        builder.AddContent(53, new MarkupString(ErrorFemale));
        builder.CloseElement();

        // submit button
        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "text-center");
        builder.OpenElement(57, "input");
        builder.AddAttribute(58, "type", "button");
        // A click runs Submit, and the component then re-renders, so any error Submit set appears
        // at once.
        builder.AddAttribute(59, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
        builder.AddAttribute(60, "class", "btn btn-primary text-white change-per mt-0 me-2 px-3 cat-popup-btn text-center mt-3 w-100 py-2 fs-15");
        builder.AddAttribute(61, "value", Gen("checkCompat"));
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    private string ErrorMale { get; set; } = string.Empty;
    private string ErrorFemale { get; set; } = string.Empty;
}
