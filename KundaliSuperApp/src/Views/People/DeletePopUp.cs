using Blazored.Modal;

using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using static KundaliSuperApp.Models.PersonsManager;

namespace KundaliSuperApp.Views.People
{
    /// <summary>
    /// Modal body opened by Persons to confirm deleting one person. Persons opens it only while more
    /// than one person is stored, so the last person cannot be deleted.
    /// </summary>
    public class DeletePopUp : BaseComponent
    {
        [Inject] private Globals Global { get; set; }
        [Inject] private Database Db { get; set; }

        [CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

        [Parameter] public Person Person { get; set; }

        /// <summary>
        /// Called after the delete, so Persons can reload its list.
        /// </summary>
        [Parameter] public EventCallback Callback { get; set; }

        /// <summary>
        /// Deletes the person. When it was the current person, another one is made current and its
        /// chart computed, as Persons does on a selection.
        /// </summary>
        private async Task YesClicked()
        {
            Db.PersonsMgr.Delete(Person);
            if (Global.Person?.Id == Person.Id)
            {
                // The stored curPerson is gone, so LoadPerson falls back to the first person.
                Global.LoadPerson();
                Db.SettingsMgr.Update("curPerson", Global.Person.Id);
                Global.CalcPerson();
            }
            await Callback.InvokeAsync();
            await BlazoredModal.CloseAsync();
        }

        private async Task NoClicked()
        {
            await BlazoredModal.CloseAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container py-3 text-center");

            builder.OpenElement(2, "p");
            builder.AddContent(3, Gen("user", "delProfile"));
            builder.AddContent(4, " ");
            builder.AddContent(5, Person?.Name);
            builder.CloseElement();

            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "type", "button");
            builder.AddAttribute(8, "class", "btn btn-primary me-2");
            builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, YesClicked));
            builder.AddContent(10, Gen("yes"));
            builder.CloseElement();

            builder.OpenElement(11, "button");
            builder.AddAttribute(12, "type", "button");
            builder.AddAttribute(13, "class", "btn btn-secondary");
            builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NoClicked));
            builder.AddContent(15, Gen("no"));
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
