/*
 * Tests StunClient's NAT classification against StunResponder, a local STUN server with two
 * sockets. Its flags decide which requests get answered and which mapped port each reply reports,
 * so each case drives the classic Test I, II and III sequence to one outcome. Further tests parse
 * a hand-built error response and check that StunWorker.GetNatscore reports a grade through the
 * static Stuntest event.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ObroNo.Stunclient.StunLib;
using ObroNo.Uplauncher.Core.UPNP;
using Xunit;

namespace ObroNo.Uplauncher.Tests
{
    /// <summary>
    /// A STUN server on 127.0.0.1 with a second, "changed" address, whose answers each test sets.
    /// Both answer from their own socket; the client matches replies by transaction id only. Unless
    /// NoNat is set, it plays a NAT that maps the client to another port.
    /// </summary>
    sealed class StunResponder : IDisposable
    {
        private readonly UdpClient primary = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        private readonly UdpClient changed = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        /// <summary>
        /// Primary socket answers plain binding requests (Test I).
        /// </summary>
        public bool AnswerPrimary = true;
        /// <summary>
        /// Primary socket answers change requests (Test II). The reply comes from the primary
        /// socket, and the client accepts it because it matches replies by transaction id only.
        /// </summary>
        public bool AnswerChangeRequests;
        public bool AnswerChanged = true;
        /// <summary>
        /// Changed socket answers change requests (Test III).
        /// </summary>
        public bool AnswerPortChange;
        /// <summary>
        /// Reports the client's own address, as when there is no NAT.
        /// </summary>
        public bool NoNat;
        /// <summary>
        /// Added to the port that the changed socket reports. A nonzero value plays a NAT that maps
        /// each destination differently.
        /// </summary>
        public int ChangedMappingPortOffset;

        public StunResponder()
        {
            new Thread(() => Serve(primary, true)) { IsBackground = true }.Start();
            new Thread(() => Serve(changed, false)) { IsBackground = true }.Start();
        }

        public ushort Port => (ushort)((IPEndPoint)primary.Client.LocalEndPoint).Port;

        /// <summary>
        /// One loop per socket. Dispose closes the socket, Receive then throws, the catch ends the
        /// thread, and the responder goes quiet.
        /// </summary>
        private void Serve(UdpClient socket, bool isPrimary)
        {
            try
            {
                while (true)
                {
                    var client = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = socket.Receive(ref client);
                    // A change request is a request of at least 28 bytes (20-byte header plus an
                    // 8-byte CHANGE-REQUEST attribute) whose first attribute type ends in 0x03 and
                    // whose flag byte is nonzero. Only the first attribute is looked at.
                    bool changeRequest = request.Length >= 28 && request[21] == 0x03 && request[27] != 0;
                    // Example: with AnswerChangeRequests false, the primary socket drops change
                    // requests, so Test II times out.
                    bool answer = isPrimary
                        ? AnswerPrimary && (!changeRequest || AnswerChangeRequests)
                        : AnswerChanged && (!changeRequest || AnswerPortChange);
                    if (!answer)
                    {
                        continue;
                    }
                    // Client port 50000 is reported as 51000. With ChangedMappingPortOffset 1, the
                    // changed socket reports 51001 instead.
                    var mapped = new IPEndPoint(client.Address, client.Port + (NoNat ? 0 : 1000) + (isPrimary ? 0 : ChangedMappingPortOffset));
                    // Every reply names the changed socket as CHANGED-ADDRESS, so the client knows
                    // where to repeat Test I.
                    byte[] reply = Reply(request, mapped, (IPEndPoint)changed.Client.LocalEndPoint);
                    socket.Send(reply, reply.Length, client);
                }
            }
            catch (Exception)
            {
                // The socket was closed.
            }
        }

        /// <summary>
        /// 44 bytes: a 20-byte header of type 0x0101 (Binding Response), then two 12-byte
        /// attributes, hence a length of 24. The 16-byte transaction id is copied from the request.
        /// </summary>
        private static byte[] Reply(byte[] request, IPEndPoint mapped, IPEndPoint changedAddress)
        {
            var reply = new byte[44];
            reply[0] = 0x01; reply[1] = 0x01;
            reply[3] = 24;
            Array.Copy(request, 4, reply, 4, 16);
            Address(reply, 20, 0x0001, mapped);
            Address(reply, 32, 0x0005, changedAddress);
            return reply;
        }

        /// <summary>
        /// Attribute layout: 2-byte type, 2-byte length 8, a zero byte, family 0x01 for IPv4, the
        /// port in big-endian order (51000 becomes 0xC7 0x38) and the four address bytes.
        /// </summary>
        private static void Address(byte[] reply, int offset, int type, IPEndPoint endPoint)
        {
            reply[offset + 1] = (byte)type;
            reply[offset + 3] = 8;
            reply[offset + 5] = 0x01;
            reply[offset + 6] = (byte)(endPoint.Port >> 8);
            reply[offset + 7] = (byte)endPoint.Port;
            Array.Copy(endPoint.Address.GetAddressBytes(), 0, reply, offset + 8, 4);
        }

        public void Dispose()
        {
            primary.Close();
            changed.Close();
        }
    }

    public class StunTests
    {
        /// <summary>
        /// Binds the client to a free local port and runs the whole classification.
        /// </summary>
        private static StunResult Run(StunResponder responder)
        {
            var client = new StunClient("127.0.0.1", responder.Port);
            Assert.True(client.Bind(FreePort()));
            return client.Run();
        }

        private static ushort FreePort()
        {
            // The OS picks the port; the socket is disposed so the client can bind that port.
            using var socket = new UdpClient(0);
            return (ushort)((IPEndPoint)socket.Client.LocalEndPoint).Port;
        }

        [Fact]
        public void Run_NoAnswer_IsUdpBlocked()
        {
            // Nothing answers Test I, so the result is UdpBlocked with no public endpoint.
            using var responder = new StunResponder { AnswerPrimary = false };
            var result = Run(responder);
            Assert.Equal(StunNetType.UdpBlocked, result.NetType);
            Assert.Null(result.PublicEndPoint);
        }

        [Fact]
        public void Run_EveryRequestAnswered_IsFullCone_WithTheMappedAddress()
        {
            // Test II is answered, so the result is FullCone, and the public endpoint is the bound
            // port plus 1000.
            using var responder = new StunResponder { AnswerChangeRequests = true };
            var client = new StunClient("127.0.0.1", responder.Port);
            ushort port = FreePort();
            Assert.True(client.Bind(port));

            var result = client.Run();

            Assert.Equal(StunNetType.FullCone, result.NetType);
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, port + 1000), result.PublicEndPoint);
        }

        [Theory]
        [InlineData(true, StunNetType.RestrictedCone)]
        [InlineData(false, StunNetType.PortRestrictedCone)]
        public void Run_SameMappingFromTheChangedAddress_IsGradedByTestIII(bool answerPortChange, StunNetType expected)
        {
            // Test II goes unanswered and the changed address reports the same mapping, so it is a
            // cone NAT. Test III then decides between RestrictedCone and PortRestrictedCone.
            using var responder = new StunResponder { AnswerPortChange = answerPortChange };
            Assert.Equal(expected, Run(responder).NetType);
        }

        [Fact]
        public void Run_AnotherMappingFromTheChangedAddress_IsSymmetric()
        {
            // A different mapping from the changed address means Symmetric.
            using var responder = new StunResponder { ChangedMappingPortOffset = 1 };
            Assert.Equal(StunNetType.Symmetric, Run(responder).NetType);
        }

        [Theory]
        [InlineData(true, StunNetType.OpenInternet)]
        [InlineData(false, StunNetType.SymmetricUdpFirewall)]
        public void Run_MappedAddressIsTheSocketsOwn_IsGradedByTestII(bool answerChangeRequests, StunNetType expected)
        {
            // The mapped address equals the socket's own, so there is no NAT. Test II then decides
            // between OpenInternet and SymmetricUdpFirewall.
            using var responder = new StunResponder { NoNat = true, AnswerChangeRequests = answerChangeRequests };
            Assert.Equal(expected, Run(responder).NetType);
        }

        [Fact]
        public void Run_NoAnswerFromTheChangedAddress_Throws()
        {
            // Silence from the changed address makes Run throw exactly System.Exception.
            using var responder = new StunResponder { AnswerChanged = false };
            Assert.Throws<Exception>(() => Run(responder));
        }

        [Fact]
        public void Run_UnresolvableServer_Throws_AndFreesThePort()
        {
            // The .invalid top-level domain never resolves. After the SocketException, binding the
            // same port again shows that Run released it.
            var client = new StunClient("stun.invalid", 3478);
            ushort port = FreePort();
            Assert.True(client.Bind(port));
            Assert.ThrowsAny<SocketException>(() => client.Run());
            Assert.True(new StunClient("127.0.0.1", 3478).Bind(port));
        }

        [Fact]
        public void Parse_ReadsAnErrorCode_AndRejectsATruncatedMessage()
        {
            byte[] reason = System.Text.Encoding.ASCII.GetBytes("Bad Request");
            // 20-byte header, 4-byte attribute header, 4 bytes of class and number, and "Bad
            // Request" (11 bytes) padded to 12.
            var data = new byte[20 + 4 + 4 + 12];
            // Type 0x0111 is Binding Error Response; its body length is 20.
            data[0] = 0x01; data[1] = 0x11;
            data[3] = 20;
            // Attribute 0x0009 (ERROR-CODE) with a length of 16.
            data[21] = 0x09; data[23] = 16;
            // Class 4 and number 0 give error code 400.
            data[26] = 4; data[27] = 0;
            Array.Copy(reason, 0, data, 28, reason.Length);

            var message = new StunMessage();
            message.Parse(data, data.Length);

            Assert.Equal(StunMessageType.BindingErrorResponse, message.Type);
            Assert.Equal(400, message.ErrorCode.Code);
            Assert.Equal("Bad Request", message.ErrorCode.Message);
            // Cutting the message to 30 bytes ends it inside the attribute, so Parse rejects it.
            Assert.Throws<ArgumentException>(() => new StunMessage().Parse(data, 30));
        }

        [Theory]
        [InlineData(StunNetType.PortRestrictedCone, "Strict:PortRestrictedCone", "Failed")]
        [InlineData(StunNetType.Symmetric, "Strict:Symmetric", "Failed")]
        [InlineData(StunNetType.RestrictedCone, "Moderate:RestrictedCone", "Searching")]
        [InlineData(StunNetType.FullCone, "Open:FullCone", "Forwardet")]
        public void GetNatscore_ReportsTheGradeAndItsStatus(StunNetType netType, string text, string status)
        {
            // Stuntest is static, so only events raised on this thread are kept, which shuts out
            // tests running in parallel.
            int thread = Environment.CurrentManagedThreadId;
            var events = new List<UPNPEvent>();
            EventHandler handler = (sender, e) => { if (Environment.CurrentManagedThreadId == thread) events.Add((UPNPEvent)e); };
            StunClient.Stuntest += handler;
            try
            {
                StunWorker.GetNatscore(new Stunresult { Result = netType });
            }
            finally
            {
                StunClient.Stuntest -= handler;
            }

            var reported = Assert.Single(events);
            Assert.Equal(text, reported.Message);
            // Each grade's status is checked by its enum name.
            Assert.Equal(status, reported.Status.ToString());
        }
    }
}
