/*
 * Runs the STUN NAT check against each server in StunServer in turn and turns the last server's
 * outcome into a Strict, Moderate or Open rating. StunResult carries the net type and public
 * endpoint that StunClient.Run returns, and StunWorker copies them into a Stunresult. TestStun
 * recurses once per server, with the static TestIndex marking the current server. After the last
 * server it stores that result and passes it to GetNatscore, which raises a status event and
 * writes the rating through RegestryWriter.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ObroNo.Uplauncher;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.UPNP;
using ObroNo.Uplauncher.Properties;

namespace ObroNo.Stunclient.StunLib
{
    /// <summary>
    /// Represents the results from a STUN request
    /// <para>An instance of this class is returned by the <c>StunClient</c>.Run() method.</para>
    /// </summary>
    public partial class StunResult
    {
        /// <summary>
        /// This is set only by the constructor, and NetType has no setter, so a result cannot
        /// change after Run returns it.
        /// </summary>
        private StunNetType Nettype;
        
        /// <summary>
        /// Gets the NetType.
        /// </summary>
        public StunNetType NetType
        {
            get { return Nettype; }
        }
        
        /// <summary>
        /// Gets the public endpoint as discovered by the STUN algorithm.
        /// </summary>
        public IPEndPoint PublicEndPoint
        {
            get { return Publicendpoint; }
        }
        
        /// <summary>
        /// Initialized a new StunResult instance.
        /// </summary>
        /// <param name="netType">The NetType.</param>
        /// <param name="publicEndPoint">The public endpoint as discovered by the STUN algorithm.</param>
        public StunResult(StunNetType netType, IPEndPoint publicEndPoint)
        {
            Nettype        = netType;
            Publicendpoint = publicEndPoint;
        }
    }

    /// <summary>
    /// Mutable record of one server's test: its host name, the classified net type, the mapped
    /// public endpoint and a log list.
    /// </summary>
    public class Stunresult
    {
        public string           Server;
        public StunNetType      Result;
        public IPEndPoint       PublicEndPoint;
        public List<string>     StunLog = new List<string>();
    }

    class StunWorker
    {
        /// <summary>
        /// Holds the last tested server's result once the sequence finishes. GetNatscore sets it
        /// too.
        /// </summary>
        public static Stunresult StoredResult;
        public static string[] StunServer = new[] {"stun.t-online.de", "stun.gameserver.example"};

        /// <summary>
        /// Shared position in StunServer across the recursive calls. TestStun increments it after
        /// each server and compares it with the array length to decide whether to continue.
        /// </summary>
        public static int TestIndex = 0;

        public static void TestStun(int index = 0)
        {
            try
            {
                MainWindow.Instance.Work(true);
                StunClient.OnStateChange(UPNPWorker.CreateEvent(
                    string.Format(
                        Resources._startstun_, StunServer[TestIndex],
                        TestIndex + 1), Status.Failed, null));
            
                UPNPWorker.UpnPLog.Add($"Starting Stun Test Server: {StunServer[TestIndex]} Index: {TestIndex + 1}");

                Stunresult stunresult = new Stunresult();
                stunresult.Server = StunServer[TestIndex];
                
                try
                {
                    // The client takes its server from the index argument, while the messages and
                    // the Server field use TestIndex. The recursive call passes TestIndex, so for
                    // a run started at 0 both point to the same server. Requests go to the
                    // standard STUN port 3478 from local UDP port 8889.
                    StunClient stunClient = new StunClient(StunServer[index], 3478);
                    if (stunClient.Bind(8889))
                    {
                        StunResult result = stunClient.Run();
                        stunresult.Result = result.NetType;
                        stunresult.PublicEndPoint = result.PublicEndPoint;
                    }
                    else
                    {
                        StunClient.OnStateChange(UPNPWorker.CreateEvent(
                            string.Format(
                                Resources._stunresult_,
                                   TestIndex + 1, StunServer.Length)
                            + " " + Resources._stunfailedbind_, Status.Failed, null));
                        
                        UPNPWorker.UpnPLog.Add("Stuntest: " + (TestIndex + 1) + "/" + StunServer.Length + " Result: Failed Bind Socket");
                    }
                }
                catch (Exception exception)
                {
                    // A failed Run, such as an unresolvable host or no reply to Test I(2), is only
                    // logged here. stunresult.Result keeps its default value and the sequence
                    // moves on.
                    Log.Print($"Failed Test Connection: {exception.Message}");
                }
                
                StunClient.OnStateChange(
                    UPNPWorker.CreateEvent(
                        string.Format(
                            Resources._stunresult_,
                            TestIndex + 1, StunServer.Length)
                        + " " + stunresult.Result, Status.Failed, null));

                UPNPWorker.UpnPLog.Add("Stuntest: " + (TestIndex + 1) + "/" + StunServer.Length + " Result: " + stunresult.Result);
                
                // With the two listed servers, the first call tests index 0 and sets TestIndex to
                // 1, which is not 2, so it recurses. That call tests index 1, sets TestIndex to 2
                // and stores its own result.
                TestIndex++;
                if (TestIndex != StunServer.Length)
                {
                    TestStun(TestIndex);
                }
                else
                {
                    StoredResult = stunresult;
                    BackgroundWorker.CanrunThegame = true;
                    GetNatscore(stunresult);
                }

                // This runs once per recursion level after the nested call returns.
                MainWindow.Instance.Work(false);
            }
            catch (Exception exception)
            {
                Log.Print($"Failed Test Connection: {exception.Message}");
            }
        }

        public static void GetNatscore(Stunresult stunresult)
        {
            BackgroundWorker.CanrunThegame = true;
            string result = "";
            StoredResult = stunresult;
            // Maps the net type to a rating prefix. For example, RestrictedCone gives
            // "Moderate:RestrictedCone".
            switch (stunresult.Result)
            {
                case StunNetType.Unchecked:
                case StunNetType.UdpBlocked:
                case StunNetType.PortRestrictedCone:
                case StunNetType.Symmetric:
                    result = "Strict:";
                    break;
                
                case StunNetType.SymmetricUdpFirewall:
                case StunNetType.RestrictedCone:
                    result = "Moderate:";
                    break;
                
                case StunNetType.OpenInternet:
                case StunNetType.FullCone:
                case StunNetType.UPnPUsed:
                    result = "Open:";
                    break;
            }
            result += stunresult.Result;
            
            // Uses the same grouping to pick the event status: Failed for strict types, Searching
            // for moderate ones and Forwardet for open ones.
            switch (stunresult.Result)
            {
                case StunNetType.Unchecked:
                case StunNetType.UdpBlocked:
                case StunNetType.PortRestrictedCone:
                case StunNetType.Symmetric:
                    StunClient.OnStateChange(UPNPWorker.CreateEvent(result, Status.Failed, null));
                    break;
                
                case StunNetType.SymmetricUdpFirewall:
                case StunNetType.RestrictedCone:
                    StunClient.OnStateChange(UPNPWorker.CreateEvent(result, Status.Searching, null));
                    break;
                
                case StunNetType.OpenInternet:
                case StunNetType.FullCone:
                case StunNetType.UPnPUsed:
                    StunClient.OnStateChange(UPNPWorker.CreateEvent(result, Status.Forwardet, null));
                    break;
            }

            RegestryWriter.Updatenat(result);
        }
    }

}
