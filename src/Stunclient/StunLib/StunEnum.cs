/*
 * Declares the STUN message type codes and the NAT or firewall classes that a STUN check can
 * report.
 */
namespace ObroNo.Stunclient.StunLib
{
    public enum StunMessageType
    {
        BindingRequest = 0x0001,
        BindingResponse = 0x0101,
        BindingErrorResponse = 0x0111,
        SharedSecretRequest = 0x0002,
        SharedSecretResponse = 0x0102,
        SharedSecretErrorResponse = 0x0112,
    }

    public enum StunNetType
    {
        /// <summary>
        /// Unchecked is the first member and so has value 0, which is also the default of an
        /// unassigned field of this enum type.
        /// </summary>
        Unchecked,
        UdpBlocked,
        OpenInternet,
        SymmetricUdpFirewall,
        FullCone,
        RestrictedCone,
        PortRestrictedCone,
        Symmetric,
        UPnPUsed
    }
}
