using System;
using System.IO;
using System.Net.Http;
using Blazored.Modal.Services;
using KundaliSuperApp.Classes;
using KundaliSuperApp.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Storage;

namespace KundaliSuperApp
{
    /// <summary>
    /// The host: the app's pages run in an ASP.NET Core Blazor Server app that the user opens in a
    /// browser. Settings (appsettings.json, an environment variable or --Key=value): Urls,
    /// LangServerUrl, AppDataDirectory.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            // The framework's script (blazor.web.js) is served from the build output, as when developing.
            builder.WebHost.UseStaticWebAssets();
            string appData = builder.Configuration["AppDataDirectory"];
            if (string.IsNullOrEmpty(appData))
            {
                appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "KundaliSuperApp");
            }
            AddServices(builder.Services, appData, Path.Combine(builder.Environment.ContentRootPath, "Resources", "Raw"), builder.Configuration["LangServerUrl"]);
            builder.Services.AddRazorComponents().AddInteractiveServerComponents();

            var app = builder.Build();
            // The start: the database, then Global.InitApp (settings, run count, ads, the person
            // and chart), then the language.
            var global = app.Services.GetRequiredService<Globals>();
            app.Logger.LogInformation("App data in {AppData}; the app opens at {StartUrl}", appData, StartUrl(global));

            // Opening the app at its root goes where the start says, until a language is set
            // and a person is saved (then the start would only set the same language again).
            app.Use(async (context, next) =>
            {
                if (HttpMethods.IsGet(context.Request.Method) && context.Request.Path == "/" && (global.Preds is null || global.Person is null))
                {
                    string start = StartUrl(global);
                    if (start != "/")
                    {
                        context.Response.Redirect(start);
                        return;
                    }
                }
                await next();
            });
            app.UseAntiforgery();
            app.MapStaticAssets();
            app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
            // Any other page address opens the app too, whose router says the page is not part of this build.
            app.MapFallback("{*path:nonfile}", () => new Microsoft.AspNetCore.Http.HttpResults.RazorComponentResult<App>());
            app.Run();
        }

        /// <summary>
        /// The services the components inject. Globals, Database, NavManager and Encrypto are
        /// singletons, as the phone app had one user; creating Globals runs Global.InitApp.
        /// </summary>
        public static void AddServices(IServiceCollection services, string appDataDirectory, string packageDirectory, string langServerUrl)
        {
            FileSystem.Configure(appDataDirectory, packageDirectory);
            if (!string.IsNullOrEmpty(langServerUrl))
            {
                API.LangServerUrl = langServerUrl;
            }
            services.AddLogging();
            services.AddSingleton<Database>();
            services.AddSingleton<Globals>(sp =>
            {
                var global = new Globals();
                global.InitApp(sp.GetRequiredService<Database>());
                return global;
            });
            services.AddSingleton<NavManager>();
            services.AddSingleton<Encrypto>();
            services.AddScoped(_ => new HttpClient());
            services.AddScoped<IModalService, ModalService>();
        }

        /// <summary>
        /// The language part of the start: with no valid language or no person the app opens at
        /// the welcome page; otherwise the language is set and it opens at home.
        /// </summary>
        public static string StartUrl(Globals global)
        {
            string lang = global.GetLang();
            if (lang == "" || global.Person is null)
            {
                return Globals.START_URL;
            }
            global.SetLang(lang);
            return "/";
        }
    }
}
