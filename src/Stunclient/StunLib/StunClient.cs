using System;
using System.Net;
using System.Net.Sockets;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.UPNP;
using ObroNo.Uplauncher.Properties;

namespace ObroNo.Stunclient.StunLib
{
    /// <summary>
    /// Helper object for running the STUN client protocol.
    /// </summary>
    public partial class StunClient
    {
        /// <summary>
        /// Default receive timeout.
        /// </summary>
        public const int ReceiveTimeout = 6000;

        /// <summary>
        /// Default send timeout.
        /// </summary>
        public const int SendTimeout = 6000;

        /// <summary>
        /// Port number to use for STUN protocol.
        /// </summary>
        private static int Port;

        /// <summary>
        /// Hostname of the STUN server to use.
        /// </summary>
        private static string Server;

        /// <summary>
        /// Raised with a null sender. Every progress and failure message of a STUN run goes out
        /// through this event.
        /// </summary>
        public static event EventHandler Stuntest;

        /// <summary>
        /// Static, so StunWorker reports through it too, without holding a client.
        /// </summary>
        internal static void OnStateChange(UPNPEvent e)
        {
            Stuntest?.Invoke(null, e);
        }

        /// <summary>
        /// Creates a new, uninitialized STUN client.
        /// </summary>
        public StunClient(string server, ushort port)
        {
            // The failure is reported before the throw, so listeners see the reason even when the
            // caller swallows the exception.
            if (string.IsNullOrEmpty(server))
            {
                OnStateChange(UPNPWorker.CreateEvent(Resources._nostunserver_, Status.Failed, null));
                throw new FormatException(Resources._nostunserver_);
            }

            // Server and Port are static, so constructing another client changes the target that
            // every instance's Run uses.
            Server = server;
            Port   = port;
        }

        /// <summary>
        /// Opens an IPv4 UDP socket on the given port on all interfaces. Any failure, such as the
        /// port being in use, is reported and returned as false instead of thrown.
        /// </summary>
        public bool Bind(ushort local_port)
        {
            try
            {
                Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                Socket.Bind(new IPEndPoint(IPAddress.Any, local_port));
                return true;
            }
            catch (System.Exception)
            {
                Socket?.Close();
                OnStateChange(UPNPWorker.CreateEvent(Resources._stunblocked_, Status.Failed, null));
                return false;
            }
        }

        /// <summary>
        /// Runs the STUN client.
        /// The Bind method must be called before calling this method.
        /// </summary>
        public StunResult Run()
        {
            // Run needs a successful Bind first.
            if (Socket == null)
            {
                throw new ArgumentNullException("socket");
            }

            IPEndPoint remoteEndPoint, localEndPoint;
            try
            {
                // Only the first address DNS returns is used. A host that does not resolve closes
                // the socket and throws here.
                IPAddress remoteAddr = Dns.GetHostAddresses(Server)[0];
                remoteEndPoint = new IPEndPoint(remoteAddr, Port);

                // The socket listens on every interface, so the address it sends from is the one
                // on the route to the server; a connected UDP socket tells it without sending.
                using (Socket route = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    route.Connect(remoteEndPoint);
                    localEndPoint = new IPEndPoint(((IPEndPoint)route.LocalEndPoint).Address, ((IPEndPoint)Socket.LocalEndPoint).Port);
                }
            }
            catch (System.Exception)
            {
                Socket.Close();
                throw;
            }

            // Each ReceiveFrom waits up to 6000 ms, on top of doTransaction's 5 s window. A
            // receive started at 4.9 s can block until about 10.9 s.
            Socket.ReceiveTimeout = ReceiveTimeout;

            StunMessage response;

            #region Test I
            StunMessage test = new StunMessage();
            test.Type = StunMessageType.BindingRequest;

            response = doTransaction(test, Socket, remoteEndPoint);

            // UDP Blockiert?
            if (response == null)
            {
                Socket.Close();
                return new StunResult(StunNetType.UdpBlocked, null);
            }
            #endregion

            #region Test II
            StunMessage test2 = new StunMessage();
            test2.Type = StunMessageType.BindingRequest;
            // This asks for a reply from the server's other IP and port. It only arrives if
            // unrequested inbound traffic gets through. Both branches send it.
            test2.ChangeRequest = new StunChangeRequest(true, true);

            // is NAT used?
            if (localEndPoint.Equals(response.MappedAddress))
            {
                // NAT not used ...
                // ... but Server can send to us?
                if (doTransaction(test2, Socket, remoteEndPoint) != null)
                {
                    Socket.Close();
                    return new StunResult(StunNetType.OpenInternet, response.MappedAddress);
                }
                else
                {
                    Socket.Close();
                    return new StunResult(StunNetType.SymmetricUdpFirewall, response.MappedAddress);
                }
            }

            else
            {
                // Behind NAT, a reply from the changed address means any host can reach the
                // mapping, which is full cone. Without a reply, the test goes on to Test I(2).
                if (doTransaction(test2, Socket, remoteEndPoint) != null)
                {
                    Socket.Close();
                    return new StunResult(StunNetType.FullCone, response.MappedAddress);
                }
            }
            #endregion

            #region Test I(2)
            StunMessage test12 = new StunMessage();
            test12.Type = StunMessageType.BindingRequest;

            // The same plain request goes to the alternate address the server reported in Test I.
            StunMessage response2 = doTransaction(test12, Socket, response.ChangedAddress);
            if (response2 == null)
            {
                // no response from second server ...
                Socket.Close();
                // No reply here is reported and thrown rather than returned as a result, so the
                // caller's catch decides what follows.
                OnStateChange(UPNPWorker.CreateEvent(Resources._stintest1error_, Status.Failed, null));
                throw new Exception("STUN Test I(2nd) didn't get any  response !");
            }
            #endregion

            #region Test III
            StunMessage test3 = new StunMessage();
            test3.Type = StunMessageType.BindingRequest;
            // Keep the IP and change only the port.
            test3.ChangeRequest = new StunChangeRequest(false, true);

            // same mapped address from both servers?
            if (response2.MappedAddress.Equals(response.MappedAddress))
            {
                // response from different source port?
                if (doTransaction(test3, Socket, response.ChangedAddress) != null)
                {
                    // Both destinations saw the same mapping, and a reply from another port still
                    // got in. Only the address is filtered, which is restricted cone.
                    Socket.Close();
                    return new StunResult(StunNetType.RestrictedCone, response.MappedAddress);
                }
                else
                {
                    // The reply from the other port was dropped, so the port is filtered as well.
                    Socket.Close();
                    return new StunResult(StunNetType.PortRestrictedCone, response.MappedAddress);
                }
            }
            else
            {
                // A different mapping per destination is symmetric NAT.
                Socket.Close();
                return new StunResult(StunNetType.Symmetric, response.MappedAddress);
            }
            #endregion
        }

        /// <summary>
        /// Attempts to send and recieve a single STUN datagram.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="socket"></param>
        /// <param name="remoteEndPoint"></param>
        /// <returns>Instance of <c>StunMessage</c> upon success, <c>null</c> otherwise.</returns>
        private static StunMessage doTransaction(StunMessage request, Socket socket, IPEndPoint remoteEndPoint)
        {
            // ReceiveFrom overwrites this with the sender of each datagram. Replies are matched
            // only by transaction ID, never by sender.
            EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
            var requestBytes = request.ToByteData();

            // The 5-second window is measured from the first send on the local clock.
            DateTime firstSend = DateTime.Now;

            // Each pass resends identical bytes with the same transaction ID, so a late reply to
            // an earlier send still matches.
            while (firstSend.AddSeconds(5) > DateTime.Now)
            {
                try
                {
                    socket.SendTo(requestBytes, remoteEndPoint);
                    
                    OnStateChange(UPNPWorker.CreateEvent(string.Format(Resources._stunsend_, remoteEndPoint, requestBytes.Length), Status.Started, null));

                    // Replies longer than 512 bytes are cut off. Parse only sees bytesReceived
                    // bytes.
                    byte[] responseBytes = new byte[512];

                    int bytesReceived = socket.ReceiveFrom(responseBytes, ref sender);
                    OnStateChange(UPNPWorker.CreateEvent(string.Format(Resources._stunreceive_, sender, bytesReceived), Status.Started, null));
                        
                    if (bytesReceived > 0)
                    {
                        StunMessage response = new StunMessage();
                        response.Parse(responseBytes, bytesReceived);

                        // A datagram with another transaction ID is ignored, and the loop sends
                        // again.
                        if (request.TransactionID.Equals(response.TransactionID))
                        {
                            return response;
                        }
                    }
                }
                catch (System.Exception)
                {
                    // A receive timeout lands here as an exception. It is reported and retried
                    // while time remains, so a blocked network reports one failure per attempt.
                    OnStateChange(UPNPWorker.CreateEvent(Resources._stunfailed_, Status.Failed, null));
                }
            }

            // null tells Run that no matching reply came within the window.
            return null;
        }
    }
}
