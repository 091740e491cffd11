// Stand-in for Microsoft.Maui.Essentials' Connectivity (Microsoft.Maui.Networking), whose NuGet build throws on
// plain net10.0. A server host is taken to be online: it always reports Internet.
namespace Microsoft.Maui.Networking
{
    public enum NetworkAccess
    {
        Internet = 4
    }

    public interface IConnectivity
    {
        NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        public static IConnectivity Current { get; } = new HostConnectivity();

        private sealed class HostConnectivity : IConnectivity
        {
            public NetworkAccess NetworkAccess => NetworkAccess.Internet;
        }
    }
}
