/*
 * Checks two startup behaviours under an AppTest context. A kundli.db that holds plain text still
 * yields working settings, and checking whether a language is valid creates no file for it.
 */
using KundaliSuperApp.Models;
using Xunit;

namespace KundaliSuperApp.Tests.App
{
    public class StartTests
    {
        [Fact]
        public void DatabaseThatIsNoDatabaseIsMadeAfresh()
        {
            using var ctx = new AppTest();
            // Text is written where the database file is expected before Database is constructed,
            // so construction meets a file that is no database.
            File.WriteAllText(Path.Combine(ctx.AppData, "kundli.db"), "this is no database, only text that fills a page or more of the file");
            var db = new Database();
            db.SettingsMgr.Update("RunCount", 1);
            Assert.Equal("1", db.SettingsMgr.Get("RunCount", "0").Value);
        }

        [Fact]
        public void ProbingAMissingLanguageLeavesNoFile()
        {
            using var ctx = new AppTest();
            Assert.False(ctx.Global.IsLangValid("hi"));
            Assert.Equal("", ctx.Global.GetLang());
            Assert.False(File.Exists(Path.Combine(ctx.AppData, "hi.sql")));
        }
    }
}
