// Test support for the app's components (bUnit). The app keeps one user's state in process-wide
// places (the app data folder of FileSystem, singletons), so tests in this project run one at a time.
using Bunit;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.Extensions.DependencyInjection;
using SQLite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace KundaliSuperApp.Tests.App
{
    /// <summary>
    /// A bUnit context whose services are built by Program.AddServices, the app's own registration,
    /// with a new empty app data folder; package files come from the app's Resources/Raw. JS calls are
    /// answered loosely (setDateRollers does nothing).
    /// </summary>
    public class AppTest : BunitContext
    {
        public string AppData { get; }

        public AppTest(string langServerUrl = "http://127.0.0.1:9")
        {
            AppData = Path.Combine(Path.GetTempPath(), "kd-test-" + Guid.NewGuid().ToString("N"));
            Program.AddServices(Services, AppData, Path.Combine(AppContext.BaseDirectory, "Resources", "Raw"), langServerUrl);
            JSInterop.Mode = JSRuntimeMode.Loose;
        }

        public Globals Global => Services.GetRequiredService<Globals>();
        public Database Db => Services.GetRequiredService<Database>();

        /// <summary>The path the app last navigated to, such as "/welcome/name" or "/".</summary>
        public string Location => "/" + Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().ToBaseRelativePath(
            Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().Uri);

        /// <summary>Goes to a URI, as a page with query parameters is opened.</summary>
        public void NavigateTo(string uri)
        {
            Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().NavigateTo(uri);
        }

        /// <summary>
        /// Writes the language pack &lt;code&gt;.sql into the app data folder.
        /// </summary>
        public void WritePack(string code, params (string Table, string Category, string Head, string Val)[] rows)
        {
            WritePackFile(Path.Combine(AppData, code + ".sql"), rows);
        }

        /// <summary>
        /// Writes a language pack file: a table (category, head, val) for each table named in the
        /// rows, always "cnvt" (General, which a valid pack needs), and "version".
        /// </summary>
        public static void WritePackFile(string file, params (string Table, string Category, string Head, string Val)[] rows)
        {
            using var db = new SQLiteConnection(file);
            foreach (var table in rows.Select(r => r.Table).Append("cnvt").Distinct())
            {
                db.Execute($"CREATE TABLE IF NOT EXISTS {table} (category TEXT, head TEXT, val TEXT)");
            }
            db.Execute("CREATE TABLE IF NOT EXISTS version (ver INT)");
            db.Execute("INSERT INTO version (ver) VALUES (1)");
            foreach (var row in rows)
            {
                db.Execute($"INSERT INTO {row.Table} (category, head, val) VALUES (?, ?, ?)", row.Category, row.Head, row.Val);
            }
        }

        /// <summary>
        /// Enters Taiohae (8°54' S, 140°06' W, GMT -9:30) in a custom-place form: each whole part, then
        /// its side, then its minutes.
        /// </summary>
        public static void EnterTaiohae<T>(IRenderedComponent<T> page) where T : Microsoft.AspNetCore.Components.IComponent
        {
            page.FindAll("input.form-control.mx-6")[0].Change("Taiohae");
            page.FindAll("input.form-control.mx-6")[1].Change("French Polynesia");
            foreach (var (box, whole, side, minutes) in new[] { (0, "8", "#lats", "54"), (2, "140", "#lngw", "6"), (4, "9", "#tzneg", "30") })
            {
                page.FindAll("input.form-control.mx-2")[box].Change(whole);
                page.Find(side).Change("on");
                page.FindAll("input.form-control.mx-2")[box + 1].Change(minutes);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            try { Directory.Delete(AppData, true); } catch (IOException) { }
        }
    }
}
