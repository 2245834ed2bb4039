/*
 * Stages a UPnP port-forwarding attempt reports, ending in Forwardet or Failed.
 */
namespace ObroNo.Uplauncher.Core.UPNP
{
    internal enum Status
    {
        Init,
        Searching,
        Started,
        Forwardet,
        Failed
    }
}
