/*
 * Renders a drill-down table of Yogini dasha periods. When parameters are set, it builds a
 * calculator from the chart's base data and a stored year-length setting, then computes the
 * top-level periods. Clicking a row pushes that period onto a breadcrumb trail and replaces the
 * table with its sub-periods, down to depth 4. Clicking a breadcrumb or the title trims the trail
 * and recomputes that level. Depth, ParentElements and YoginiDasha must stay in step:
 * ParentElements holds one period for each level above the current one.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace KundaliSuperApp.Views.Jyotish.Horoscope.Dashas
{
[Route("/horoscope/dashas/yogini")]
public class Yogini:BaseComponent
    {
#region VARIABLES
/// <summary>
/// Added as a valueless attribute to each element that needs the scoped styles.
/// </summary>
private const string ScopeAttr = "b-v76cebq5by";
private const string DateFormat = "dd MMM yyyy HH:mm";
private HoroCalc202x2.Dashas.Yogini yogCalc;
private List<HoroCalc202x2.Dashas.Yogini.Element> YoginiDasha { get;set; }
public string DashaTitle { get;set; }
public int Depth { get;set; }
public List<HoroCalc202x2.Dashas.Yogini.Element> ParentElements { get;set; } =new List<HoroCalc202x2.Dashas.Yogini.Element>();
#endregion
#region SERVICES
[Inject] private KundaliSuperApp.Classes.Encrypto Encrypter { get;set; }
[Inject] private KundaliSuperApp.Classes.Globals Global { get;set; }
[Inject] private KundaliSuperApp.Models.NavManager Nav { get;set; }
[Inject] private KundaliSuperApp.Models.Database Db { get;set; }
[Inject] private IJSRuntime JSRunTime { get;set; }
[Inject] private HttpClient HttpClient { get;set; }
[Inject] private NavigationManager Navigation { get;set; }
#endregion
/// <summary>
/// Any exception in the check or the calculation sends the user to the welcome page, so a failure
/// on first load leaves YoginiDasha null.
/// </summary>
protected override void OnParametersSet()
{
try {
TestNull ();
Calculate ();
} catch { Navigation.NavigateTo("/welcome/index"); }
}
private void Calculate()
{HoroCalc202x2.Dashas.Yogini.YearOpt yearOption = (HoroCalc202x2.Dashas.Yogini.YearOpt)Enum.Parse(typeof(HoroCalc202x2.Dashas.Yogini.YearOpt), Db.SettingsMgr.Get("vimsotDay","Year365").Value);
yogCalc = new (APer.BaseAstro, yearOption);
YoginiDasha = yogCalc.Compute ();
Depth = 0;
SetTitle ();
}
/// <summary>
/// Depths outside 0–4 leave the previous title in place.
/// </summary>
private void SetTitle()
{if(Depth == 0) { DashaTitle =Gen("Mahadasha"); return; }
if(Depth == 1) { DashaTitle =Gen("Antardasha"); return; }
if(Depth == 2) { DashaTitle =Gen("Pratyantara"); return; }
if(Depth == 3) { DashaTitle =Gen("Sookshmadasha"); return; }
if(Depth == 4) { DashaTitle =Gen("Prana"); return; }
}
/// <summary>
/// Level n keeps the first n trail entries and shows the children of entry n-1. For example, with
/// trail [A,B,C] at depth 3, ShowLevel(2) trims the trail to [A,B] and computes B's sub-periods at
/// depth 2.
/// </summary>
public void ShowLevel(int level)
{if(level == 0) { YoginiDasha =yogCalc.Compute (); ParentElements = new List<HoroCalc202x2.Dashas.Yogini.Element> (); Depth = 0; }
else { HoroCalc202x2.Dashas.Yogini.Element parent = ParentElements [level - 1]; ParentElements.RemoveRange (level, ParentElements.Count - level);
if (level > 0) { YoginiDasha =yogCalc.CalcDasha (parent, level); } else { YoginiDasha =yogCalc.Compute (); } Depth = level; }
SetTitle (); StateHasChanged ();
}
/// <summary>
/// Does nothing at depth 4. At depth 0 it starts a fresh trail. For example, at depth 1 with trail
/// [A], clicking B gives trail [A,B] and B's sub-periods at depth 2.
/// </summary>
public void ShowInner (HoroCalc202x2.Dashas.Yogini.Element elem)
{if(Depth == 4) { return; }
if(Depth == 0) { ParentElements = new List<HoroCalc202x2.Dashas.Yogini.Element> (); } ParentElements.Add (elem);
YoginiDasha =yogCalc!.CalcDasha(elem, Depth + 1); Depth++;
SetTitle (); StateHasChanged ();
}
/// <summary>
/// Takes seq by ref, so the caller continues numbering after the attributes added here.
/// </summary>
private void OpenScoped(RenderTreeBuilder b, ref int seq, string tag, string cssClass = null)
{b.OpenElement (seq++, tag);
if (cssClass != null) { b.AddAttribute (seq++, "class", cssClass); }
b.AddAttribute (seq++, ScopeAttr);
}
protected override void BuildRenderTree(RenderTreeBuilder b)
{int seq = 0;
b.OpenComponent<KundaliSuperApp.Views.Components.NavBar> (seq++);
b.AddAttribute (seq++, "Section", KundaliSuperApp.Models.NavManager.Sections.Dashas);
b.AddAttribute (seq++, "Topic", "dashas.yogini");
b.CloseComponent ();
// Navigation away may be pending, so only the nav bar is drawn until the periods exist.
if (YoginiDasha == null) { return; }

// Each section starts from a fixed base, so its sequence numbers do not shift with the number of
// rows emitted before it.
seq = 100;
OpenScoped (b, ref seq, "div", "con-detail-container mx-0");
b.OpenElement (seq++, "div"); b.AddAttribute (seq++, "class", "accordion-flush"); b.AddAttribute (seq++, "id", "accordionFlushExample"); b.AddAttribute (seq++, ScopeAttr);
OpenScoped (b, ref seq, "div", "accordion-item");
OpenScoped (b, ref seq, "div", "accordion-body");
OpenScoped (b, ref seq, "table", "table detail-table vimshottari-table mb-0");
OpenScoped (b, ref seq, "thead");

OpenScoped (b, ref seq, "tr");
b.OpenElement (seq++, "td");
// Clicking the title returns to the top-level periods.
b.AddAttribute (seq++, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, () => ShowLevel (0)));
b.AddAttribute (seq++, "colspan", "2");
b.AddAttribute (seq++, ScopeAttr);
OpenScoped (b, ref seq, "h5");
b.AddContent (seq++, DashaTitle);
b.AddMarkupContent (seq++, " 👈");
b.CloseElement (); b.CloseElement (); b.CloseElement ();

seq = 200;
for (int i = 0; i < ParentElements.Count; i++)
{HoroCalc202x2.Dashas.Yogini.Element parent = ParentElements [i];
// Copied per iteration because the lambda would otherwise capture the shared loop variable and see
// its final value, Count.
int next = i + 1;
// Every row restarts at the same base, so all rows reuse the same sequence numbers.
int s = seq;
OpenScoped (b, ref s, "tr");
b.OpenElement (s++, "td");
b.AddAttribute (s++, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, () => ShowLevel (next)));
b.AddAttribute (s++, "colspan", "2");
b.AddAttribute (s++, ScopeAttr);
OpenScoped (b, ref s, "h6");
b.AddContent (s++, PlaImg (parent.Lord));
b.AddContent (s++, " ");
b.AddContent (s++, Gen ("PLANETS", (int)parent.Lord));
b.AddContent (s++, " ");
b.AddContent (s++, parent.End.ToString (DateFormat));
b.CloseElement (); b.CloseElement (); b.CloseElement ();
}
// Closes thead.
b.CloseElement ();

seq = 300;
OpenScoped (b, ref seq, "tbody");
foreach (HoroCalc202x2.Dashas.Yogini.Element period in YoginiDasha)
{int s = seq;
OpenScoped (b, ref s, "tr");
b.OpenElement (s++, "td");
b.AddAttribute (s++, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, () => ShowInner (period)));
b.AddAttribute (s++, "class", "vim-row-title fs-17");
b.AddAttribute (s++, ScopeAttr);
b.AddContent (s++, PlaImg (period.Lord));
b.AddContent (s++, " ");
b.AddContent (s++, Gen ("PLANETS", (int)period.Lord));
b.CloseElement ();
b.OpenElement (s++, "td");
b.AddAttribute (s++, "onclick", EventCallback.Factory.Create<MouseEventArgs> (this, () => ShowInner (period)));
b.AddAttribute (s++, "class", "fs-16");
b.AddAttribute (s++, ScopeAttr);
b.AddContent (s++, period.End.ToString (DateFormat));
b.CloseElement ();
b.CloseElement ();
}
b.CloseElement ();

// Closes, in order, the table, the accordion body, the accordion item, the flush div and the
// container.
b.CloseElement (); b.CloseElement (); b.CloseElement (); b.CloseElement (); b.CloseElement ();
}
}}
