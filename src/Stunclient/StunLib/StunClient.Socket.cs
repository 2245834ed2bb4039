using System.Net.Sockets;

namespace ObroNo.Stunclient.StunLib
{
    public partial class StunClient
    {
        /// <summary>
        /// The UDP socket that Bind opens and Run uses and closes.
        /// </summary>
        private Socket Socket;
    }
}
