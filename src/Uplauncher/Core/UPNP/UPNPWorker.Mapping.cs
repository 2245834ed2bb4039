using Open.Nat;

namespace ObroNo.Uplauncher.Core.UPNP
{
    partial class UPNPWorker
    {
        private static readonly NatDiscoverer Natdiscoverer = new NatDiscoverer();

        /// <summary>
        /// The game's UDP port 8889, forwarded to the same port, as InitUPNP logs it.
        /// </summary>
        private static readonly Mapping PortMapping = new Mapping(Protocol.Udp, 8889, 8889, "TDU2");
    }
}
