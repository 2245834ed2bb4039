// Stand-in for the Open.NAT library and the router it talks to (a device, not rebuilt here).
// Discovery always finds one device on this machine. That device keeps its port mappings in
// memory for the life of the process, so a mapping made after one discovery is still there
// after the next, and it refuses mappings the way a router does: a taken protocol and public
// port fails with 718 (ConflictInMappingEntry), removing a missing one with 714
// (NoSuchEntryInArray).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Open.Nat
{
    [Flags]
    public enum PortMapper
    {
        Pmp = 1,
        Upnp = 2
    }

    public enum Protocol
    {
        Tcp,
        Udp
    }

    public class Mapping
    {
        public Mapping(Protocol protocol, int privatePort, int publicPort, string description)
        {
            Protocol = protocol;
            PrivatePort = privatePort;
            PublicPort = publicPort;
            Description = description;
        }

        public Protocol Protocol { get; }
        public int PrivatePort { get; }
        public int PublicPort { get; }
        public string Description { get; }
    }

    public class MappingException : Exception
    {
        public MappingException(int errorCode, string errorText)
            : base($"Error {errorCode}: {errorText}")
        {
            ErrorCode = errorCode;
            ErrorText = errorText;
        }

        public int ErrorCode { get; }
        public string ErrorText { get; }
    }

    public class NatDevice
    {
        private readonly List<Mapping> mappings = new List<Mapping>();

        public Task CreatePortMapAsync(Mapping mapping)
        {
            lock (mappings)
            {
                if (mappings.Exists(m => m.Protocol == mapping.Protocol && m.PublicPort == mapping.PublicPort))
                    throw new MappingException(718, "ConflictInMappingEntry");
                mappings.Add(mapping);
            }
            return Task.CompletedTask;
        }

        public Task DeletePortMapAsync(Mapping mapping)
        {
            lock (mappings)
            {
                if (mappings.RemoveAll(m => m.Protocol == mapping.Protocol && m.PublicPort == mapping.PublicPort) == 0)
                    throw new MappingException(714, "NoSuchEntryInArray");
            }
            return Task.CompletedTask;
        }

        public override string ToString()
        {
            return "Local NAT device (stand-in)";
        }
    }

    public class NatDiscoverer
    {
        private static readonly NatDevice LocalDevice = new NatDevice();

        public Task<IEnumerable<NatDevice>> DiscoverDevicesAsync(PortMapper portMapper, CancellationTokenSource cancellationTokenSource)
        {
            cancellationTokenSource.Token.ThrowIfCancellationRequested();
            return Task.FromResult<IEnumerable<NatDevice>>(new[] { LocalDevice });
        }
    }
}
