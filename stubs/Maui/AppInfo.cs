// Stand-in for Microsoft.Maui.Essentials' AppInfo (Microsoft.Maui.ApplicationModel), whose NuGet build throws on
// plain net10.0. The version is the entry assembly's version.
namespace Microsoft.Maui.ApplicationModel
{
    public static class AppInfo
    {
        public static string VersionString =>
            System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "1.0.0.0";
    }
}
