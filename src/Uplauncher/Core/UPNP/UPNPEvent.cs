using System;
using Open.Nat;

namespace ObroNo.Uplauncher.Core.UPNP
{
    /// <summary>
    /// A port forwarding or NAT test state, raised by UPNPWorker.NatChange and StunClient.Stuntest.
    /// The error fields are set only when HasError is true.
    /// </summary>
    internal class UPNPEvent : EventArgs
    {
        public string Message { get; set; }
        public Status Status { get; set; }
        public int PublicPort { get; set; }
        public int PrivatePort { get; set; }
        public bool HasError { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorText { get; set; }
        public string MappingDevice { get; set; }
        public NatDevice NatDeviceDevice { get; set; }
    }
}
