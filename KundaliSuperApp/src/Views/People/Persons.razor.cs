/*
 * Lists the saved persons and lets the user filter them by name, pick one as current, edit one or
 * delete one. Users holds the full list read from Db. People is the list actually drawn, and it is
 * rebuilt as a new collection from Users on load, after a delete and on every keystroke. Picking a
 * person stores its id under the "curPerson" setting, sets Global.Person, recalculates and returns
 * home. Deleting opens a DeletePopUp modal with ReloadPeople as its callback, but only while more
 * than one person is stored; otherwise an error text is shown.
 */
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using static KundaliSuperApp.Models.PersonsManager;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.ObjectModel;

namespace KundaliSuperApp.Views.People
{
	[Route("/people/persons")]
	public class Persons : BaseComponent
	{
		[Inject] private Encrypto Encrypter { get; set; }
		[Inject] private Globals Global { get; set; }
		[Inject] private NavManager Nav { get; set; }
		[Inject] private Database Db { get; set; }
		[Inject] private IJSRuntime JSRunTime { get; set; }
		[Inject] private HttpClient HttpClient { get; set; }
		[Inject] private NavigationManager Navigation { get; set; }

		/// <summary>
		/// Cascaded from an enclosing component; ShowDelModal uses it to open the delete popup.
		/// </summary>
		[CascadingParameter] public IModalService Modal { get; set; }

		/// <summary>
		/// Replaced rather than edited in place, so each assignment swaps the whole rendered list.
		/// </summary>
		public ObservableCollection<Person> People { get; set; }
		/// <summary>
		/// The unfiltered source that SearchUser always filters, so deleting typed characters
		/// widens the results again.
		/// </summary>
		public List<Person> Users { get; set; }
		public string ErrorMsg { get; set; }
		/// <summary>
		/// The list is reloaded from the database each time parameters are set, which also drops
		/// any active search filter.
		/// </summary>
		protected override void OnParametersSet()
		{
			LoadDb();
		}
		private void LoadDb()
		{
			Users = Db.PersonsMgr.GetAll();
			this.People = new(Users);
		}
		/// <summary>
		/// The setting is saved before Global.Person is assigned, and CalcPerson runs only after
		/// that assignment.
		/// </summary>
		private void SelectPerson(Person person)
		{
			Db.SettingsMgr.Update("curPerson", person.Id);
			Global.Person = person;
			Global.CalcPerson();
			Navigation.NavigateTo("/",false,false);
		}
		private void ShowDelModal(Person person)
		{
			// The count is read from the database rather than from Users. Example: with one stored
			// person, no modal opens and ErrorMsg is set instead.
			if (Db.PersonsMgr.GetAll().Count > 1)
			{
				var modalOptions = new ModalOptions
				{
					Position = ModalPosition.Custom,
					Class = "delete-modal",
					DisableBackgroundCancel = true,
					OverlayCustomClass = "modal-overlay",
					HideHeader = true,
					HideCloseButton = true
				};

				var modalParameters = new ModalParameters();
				modalParameters.Add("Person", person);
				// Created with this component as receiver, so invoking the callback reloads the
				// list and re-renders the page.
				modalParameters.Add("Callback", EventCallback.Factory.Create(this, ReloadPeople));
				Modal.Show<DeletePopUp>(Gen("user", "delProfile"), modalParameters, modalOptions);
			}
			else
			{
				// BuildRenderTree shows this text inside each listed person's row on the next
				// render.
				ErrorMsg = Gen("user","cantDeleteLast");
			}
		}
		/// <summary>
		/// Same steps as LoadDb, so it also clears any search filter after a delete.
		/// </summary>
		private void ReloadPeople()
		{
			Users = Db.PersonsMgr.GetAll();
			this.People = new(Users);
		}
		public void SearchInput(ChangeEventArgs e)
		{
			// Value holds the input's current full text, so each call filters from scratch.
			string query = e.Value.ToString();
			SearchUser(query);
		}
		private void SearchUser(string query)
		{
			// Both sides are lower-cased, making this a case-insensitive prefix match. Example:
			// "ra" matches "Ravi" and "RAJ" but not "Kiran", and an empty query keeps everyone.
			var search = Users.Where(s => s.Name.ToLower().StartsWith(query.ToLower())).ToList();
			this.People = new(search);
		}

		public void EditPerson(Person person)
		{
			// The person's id becomes a route segment for the edit page.
			string url = $"/people/editperson/{person.Id}";
			Navigation.NavigateTo(url,false,false);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "top-sec sticky-top pt-3 bg-white");
			// The header block appears only once a current person has been chosen.
			if (Global.Person != null)
			{
				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "main-profile  d-flex  align-items-center ps-2");
				builder.AddMarkupContent(4, "<div class=\"user-img-con rounded-5 border overflow-hidden me-3\"><img src=\"img/boy.png\" class=\"w-100\"></div>\r\n            ");
				builder.OpenElement(5, "div");
				builder.AddAttribute(6, "class", "user-deatil lh-1 ");
				builder.OpenElement(7, "span");
				builder.AddAttribute(8, "class", "user-name");
				builder.AddContent(9, Global.Person.Name);
				builder.CloseElement();
				builder.AddMarkupContent(10, "<br>\r\n                ");
				builder.OpenElement(11, "span");
				builder.AddAttribute(12, "class", "user-email small");
				builder.AddContent(13, Global.Person?.DateOfBirth.ToString("dd MMMM yyyy"));
				builder.AddContent(14, ", ");
				builder.AddContent(15, Global.Person.DateOfBirth.ToString("hh:mm tt"));
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "search-sec d-flex px-2 my-3");
			builder.OpenElement(18, "div");
			builder.AddAttribute(19, "class", "w-100 pe-2");
			builder.OpenElement(20, "input");
			builder.AddAttribute(21, "type", "text");
			builder.AddAttribute(22, "class", "form-control");
			builder.AddAttribute(23, "placeholder", Gen("searchProfile"));
			// oninput fires on every keystroke, so the list narrows while the user types.
			builder.AddAttribute(24, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, SearchInput));
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(25, "\r\n        ");
			builder.AddMarkupContent(26, "<div class=\"flex-shrink-1\"><a class=\"btn btn-primary\" href=\"/people/addperson\">+</a></div>");
			builder.CloseElement();
			builder.AddMarkupContent(27, "\r\n    <hr>");
			builder.CloseElement();
			builder.AddMarkupContent(28, "\r\n\r\n");
			builder.OpenElement(29, "div");
			builder.AddAttribute(30, "class", "user-list px-2");
			// With no stored persons or no matches, the list container renders empty.
			if (this.People != null && this.People.Count > 0)
			{
				foreach (var person in this.People)
				{
					builder.OpenElement(31, "div");
					builder.AddAttribute(32, "class", "user-main-detail my-2 border-bottom  pb-3 d-flex align-items-center mx-2 lh-sm");
					// Only Gender.Man gets the boy image; every other value gets the woman image.
					if (person.Gender == Gender.Man)
						builder.AddMarkupContent(33, "<img src=\"img/boy.png\" width=\"30\" height=\"30\" class=\"rounded-5 me-3 flex-shrink-0\">");
					else
						builder.AddMarkupContent(34, "<img src=\"img/woman.png\" width=\"30\" height=\"30\" class=\"rounded-5 me-3 flex-shrink-0\">");
					builder.OpenElement(35, "div");
					// The foreach variable is a fresh variable on each pass, so each row's handler
					// selects its own person. Clicks on the sibling edit and delete icons do not
					// reach this handler.
					builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectPerson(person)));
					builder.AddAttribute(37, "class", "user-info-con flex-grow-1");
					builder.OpenElement(38, "div");
					builder.AddAttribute(39, "class", "d-flex flex-column");
					builder.OpenElement(40, "div");
					builder.AddAttribute(41, "class", "user-name");
					builder.AddContent(42, person.Name);
					builder.CloseElement();
					builder.AddMarkupContent(43, "\r\n                        ");
					builder.OpenElement(44, "div");
					builder.AddAttribute(45, "class", "d-flex justify-content-between");
					builder.OpenElement(46, "div");
					builder.AddAttribute(47, "class", "user-birth-detail flex-grow-1");
					builder.OpenElement(48, "span");
					builder.AddAttribute(49, "class", "user-dob me-2");
					builder.AddContent(50, person.DateOfBirth.ToString("dd MMM yyyy"));
					builder.CloseElement();
					builder.AddMarkupContent(51, "\r\n                                ");
					builder.OpenElement(52, "span");
					builder.AddAttribute(53, "class", "user-dob-time ps-1 border-start");
					builder.AddContent(54, person.DateOfBirth.ToString("hh:mm tt"));
					builder.CloseElement();
					builder.AddMarkupContent(55, "\r\n                                ");
					builder.OpenElement(56, "span");
					builder.AddAttribute(57, "class", "user-dob-palce d-block");
					builder.AddContent(58, person.City);
					builder.AddContent(59, ", ");
					builder.AddContent(60, person.Country);
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
					if (!string.IsNullOrEmpty(ErrorMsg))
					{
						builder.OpenElement(61, "div");
						builder.AddAttribute(62, "class", "err-msg");
						builder.AddContent(63, ErrorMsg);
						builder.CloseElement();
					}
					builder.OpenElement(64, "div");
					builder.AddAttribute(65, "class", "user-edit mx-2");
					builder.OpenElement(66, "img");
					builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.EditPerson(person)));
					builder.AddAttribute(68, "src", "img/edit.png");
					builder.AddAttribute(69, "width", "20");
					builder.CloseElement();
					builder.CloseElement();
					builder.AddMarkupContent(70, "\r\n                ");
					builder.OpenElement(71, "div");
					builder.AddAttribute(72, "class", "user-delete mx-2");
					builder.OpenElement(73, "img");
					builder.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowDelModal(person)));
					builder.AddAttribute(75, "src", "img/delete.png");
					builder.AddAttribute(76, "width", "20");
					builder.CloseElement();
					builder.CloseElement();
					builder.AddMarkupContent(77, "\r\n                <hr>");
					builder.CloseElement();
				}
			}
			builder.CloseElement();
		}

	}
}
