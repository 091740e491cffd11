using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace KundaliSuperApp.Classes
{
    /// <summary>
    /// Calls to the language server, whose address is the LangServerUrl setting.
    /// </summary>
    public static class API
    {
        private static readonly HttpClient Client = new HttpClient();

        public static string LangServerUrl { get; set; } = "http://127.0.0.1:5081";

        /// <summary>
        /// The server answers {"result":true,"data":"&lt;base64 pack&gt;"} or {"result":false,"error":"..."}.
        /// </summary>
        public static async Task<JObject> GetLanguage(string langCode)
        {
            // A refusal may come with an error status, so the body is read whatever the status.
            using var response = await Client.GetAsync(LangServerUrl.TrimEnd('/') + "/api/language/" + System.Uri.EscapeDataString(langCode));
            return JObject.Parse(await response.Content.ReadAsStringAsync());
        }
    }
}
