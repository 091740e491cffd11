// Stand-in for Microsoft.Maui.Essentials' Browser and Launcher (Microsoft.Maui.ApplicationModel), whose NuGet
// build throws on plain net10.0. The address is handed to the system's opener, xdg-open, on the machine the
// program runs on; a failure to start it, or its failing exit code, surfaces as an exception.
using System.Diagnostics;

namespace Microsoft.Maui.ApplicationModel
{
    public enum BrowserLaunchMode
    {
        SystemPreferred = 0
    }

    public interface IBrowser
    {
        Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode);
    }

    public static class Browser
    {
        public static IBrowser Default { get; } = new SystemBrowser();

        private sealed class SystemBrowser : IBrowser
        {
            public Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode) => SystemOpener.OpenAsync(uri);
        }
    }

    public static class Launcher
    {
        public static Task<bool> OpenAsync(Uri uri) => SystemOpener.OpenAsync(uri);
    }

    internal static class SystemOpener
    {
        /// <summary>
        /// Starts xdg-open with the address. An opener that is still running after a few seconds has
        /// handed the address on (some stay until the browser closes), so that counts as opened.
        /// </summary>
        internal static async Task<bool> OpenAsync(Uri uri)
        {
            var info = new ProcessStartInfo("xdg-open") { UseShellExecute = false };
            info.ArgumentList.Add(uri.AbsoluteUri);
            using var process = Process.Start(info);
            using var wait = new CancellationTokenSource(TimeSpan.FromSeconds(5));
            try
            {
                await process.WaitForExitAsync(wait.Token);
            }
            catch (OperationCanceledException)
            {
                return true;
            }
            if (process.ExitCode != 0)
            {
                throw new InvalidOperationException($"xdg-open could not open {uri} (exit code {process.ExitCode}).");
            }
            return true;
        }
    }
}
