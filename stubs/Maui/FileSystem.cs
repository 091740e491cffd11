// Stand-in for Microsoft.Maui.Essentials' FileSystem (Microsoft.Maui.Storage). The NuGet package is a
// reference-assembly build on plain net10.0: its members throw NotImplementedInReferenceAssemblyException.
// Here the app data folder and the package-file folder are plain folders the host sets with Configure.
namespace Microsoft.Maui.Storage
{
    public interface IFileSystem
    {
        string AppDataDirectory { get; }
        Task<Stream> OpenAppPackageFileAsync(string filename);
    }

    public static class FileSystem
    {
        private static readonly FileSystemImplementation current = new FileSystemImplementation();

        public static IFileSystem Current => current;

        public static string AppDataDirectory => current.AppDataDirectory;

        public static Task<Stream> OpenAppPackageFileAsync(string filename) => current.OpenAppPackageFileAsync(filename);

        /// <summary>
        /// Stub only: sets the app data folder (created if missing) and the folder the package files are read from.
        /// </summary>
        public static void Configure(string appDataDirectory, string packageDirectory)
        {
            Directory.CreateDirectory(appDataDirectory);
            current.appDataDirectory = Path.GetFullPath(appDataDirectory);
            current.packageDirectory = Path.GetFullPath(packageDirectory);
        }

        private sealed class FileSystemImplementation : IFileSystem
        {
            internal string appDataDirectory;
            internal string packageDirectory;

            public string AppDataDirectory => appDataDirectory;

            /// <summary>
            /// Returns an already completed task, so callers that block on .Result cannot deadlock.
            /// A missing file gives a faulted task with FileNotFoundException.
            /// </summary>
            public Task<Stream> OpenAppPackageFileAsync(string filename)
            {
                try
                {
                    return Task.FromResult<Stream>(File.OpenRead(Path.Combine(packageDirectory, filename)));
                }
                catch (Exception ex)
                {
                    return Task.FromException<Stream>(ex);
                }
            }
        }
    }
}
