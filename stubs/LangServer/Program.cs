// Stand-in for the language-pack server the app downloads its language packs from (its address, request
// shape and authentication are not part of the project). GET /api/language/{code} answers
// {"result":true,"data":"<base64 of a SQLite language pack>"} for the 14 codes of the Languages page and
// {"result":false,"error":"..."} for any other code. The pack holds the tables Langs/Preds.cs reads, each
// (category TEXT, head TEXT, val TEXT), and version(ver INT) with one row. The General table (cnvt) has one
// row for each label key in keys.txt whose text is the key itself (a placeholder); the topic tables stay empty.
// It binds the Urls setting (appsettings.json: http://127.0.0.1:5081; override with --Urls=...).
using SQLite;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
var app = builder.Build();

string[] codes = { "en", "hi", "as", "mr", "bn", "gu", "kn", "ml", "ne", "or", "si", "ta", "te", "ru" };
string[] tables = { "cnvt", "asp", "bhava", "daily", "lalkitab", "marriage", "muhurtha", "nakshatra", "fortune",
    "transits", "vphala", "yogas", "prashna", "numberology", "manglik", "sadesati", "planetinascsign", "gemstones",
    "panchpakshi", "caryear", "career", "finyear", "eduyear", "fortuneyear", "marriageyear", "child", "health",
    "healthyear", "kalsarpa", "mantra", "yogasastro", "suncompat", "rudraksha" };
string[][] keys = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "keys.txt"))
    .Where(line => !line.StartsWith('#') && line.Contains('|'))
    .Select(line => line.Trim().Split('|', 2))
    .ToArray();
string pack = Convert.ToBase64String(BuildPack());

app.MapGet("/api/language/{code}", (string code) => codes.Contains(code)
    ? Results.Json(new { result = true, data = pack })
    : Results.Json(new { result = false, error = $"There is no language pack for '{code}'." }));

app.Run();

// The pack is the same for every code: its texts are placeholders.
byte[] BuildPack()
{
    string path = Path.GetTempFileName();
    try
    {
        using (var db = new SQLiteConnection(path))
        {
            db.RunInTransaction(() =>
            {
                foreach (string table in tables)
                {
                    db.Execute("CREATE TABLE " + table + " (category TEXT, head TEXT, val TEXT)");
                }
                db.Execute("CREATE TABLE version (ver INT)");
                db.Execute("INSERT INTO version (ver) VALUES (?)", 1);
                foreach (string[] key in keys)
                {
                    db.Execute("INSERT INTO cnvt (category, head, val) VALUES (?, ?, ?)", key[0], key[1], key[1]);
                }
            });
        }
        return File.ReadAllBytes(path);
    }
    finally
    {
        File.Delete(path);
    }
}
