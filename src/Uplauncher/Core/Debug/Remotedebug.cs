/*
 * Runs a listener on a background thread that takes debug text from the game over local TCP and
 * hands it on as events. EnableDebug starts the thread once. The thread accepts one game
 * connection at a time and reads ASCII characters until a NUL ends each message. It then raises
 * OnGetmessage with a Debuginfo for the message, for a clear request, or for a change in the
 * connection. The static Isconnected flag is written by the listener thread and copied into each
 * event by OnStateChange.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ObroNo.Uplauncher.Core.Debug
{
    /// <summary>
    /// Kind of event carried in Debuginfo: the listener raises Connected, Disconnected, Clear and
    /// Message, and EnableDebug raises Started and Waiting.
    /// </summary>
    public enum Status
    {
        Started = 0,
        Waiting = 1,
        Connected = 2,
        Sending = 3,
        Receiving = 4,
        Disconnected = 5,
        Clear = 6,
        Message = 7
    }
    /// <summary>
    /// Argument built by OnStateChange; Isconnected is a copy of the static flag at the moment the
    /// event is raised.
    /// </summary>
    public class Debuginfo : EventArgs
    {
        public string Message { get; set; }
        public Status Status { get; set; }
        public bool Isconnected { get; set; }
    }
    public class TelnetDebug
    {
        /// <summary>
        /// Handlers get a null sender and must cast the EventArgs to Debuginfo; they can run on the
        /// listener thread as well as on the thread that called EnableDebug.
        /// </summary>
        public static EventHandler OnGetmessage;
        /// <summary>
        /// Nothing is raised when no handler is subscribed, so messages that arrive before a
        /// subscription are lost.
        /// </summary>
        internal static void OnStateChange(string Message, Status status)
        {
            OnGetmessage?.Invoke(null, new Debuginfo()
            {
                Message = Message,
                Status = status,
                Isconnected = Isconnected
            });
        }
        /// <summary>
        /// A Thread can be started only once, so this single instance is guarded by IsRunning in
        /// EnableDebug.
        /// </summary>
        private static System.Threading.Thread Debugthread = new System.Threading.Thread(RunListner);
        private static TcpListener tcpListener = null;
        /// <summary>
        /// Set once the thread starts and never cleared, not even when the listener fails, so later
        /// EnableDebug calls only repeat the status events.
        /// </summary>
        private static bool IsRunning = false;
        private static bool Isconnected = false;
        /// <summary>
        /// Each call raises Started and Waiting, even when the listener is already running.
        /// </summary>
        public static void EnableDebug()
        {
            if (!IsRunning)
            {
                int port = 23;
                // Created before the thread starts because RunListner uses it at once; binding to
                // the loopback address means only local processes can reach port 23.
                tcpListener = new TcpListener(IPAddress.Parse("127.0.0.1"), port);
                // A background thread does not keep the process alive after the launcher exits.
                Debugthread.IsBackground = true;
                Debugthread.Start();
                IsRunning = true;
            }
            OnStateChange(Properties.Resources._debuginit_, Status.Started);
            OnStateChange(Properties.Resources._waitforgame_, Status.Waiting);
            Log.Print("[DBG]Enablet Game-Telnet Debug Client");
        }

        private static void RunListner()
        {
            try
            {
                // If the port cannot be bound, the outer catch reports _listnercrash_ and the
                // thread ends for good.
                tcpListener.Start();
                while (true)
                {
                    try
                    {
                        // Blocks until the game connects; a second game is not accepted until this
                        // connection ends.
                        var client = tcpListener.AcceptTcpClient();
                        var streamfromGame = client.GetStream();
                        Isconnected = true;
                        OnStateChange(Properties.Resources._gameconnected_, Status.Connected);
                        // With ASCII encoding each byte read becomes one char.
                        using (BinaryReader reader = new BinaryReader(streamfromGame, Encoding.ASCII))
                        {
                            var charBuffer = new List<char>();
                            // ReadChar throws when the game closes the stream, and the catch for
                            // IOException below handles that case.
                            while (reader.BaseStream.CanRead)
                            {
                                char chr = reader.ReadChar();
                                // A NUL ends a message; for example, the bytes "CLS\0Hi\0" give a
                                // Clear event and then a Message event with "Hi".
                                if (chr == 0)
                                {
                                    string buf = new string(charBuffer.ToArray());
                                    // Only an exact "CLS" counts as a clear request; text that
                                    // merely contains it passes through the filter below.
                                    if (buf.Equals("CLS"))
                                    {
                                        OnStateChange(Properties.Resources._clear_, Status.Clear);
                                    }
                                    else
                                    {
                                        //Clear from Debugspam
                                        if (!buf.Contains("[edLiveCommerceHandlerTDU] _IsDlcPhysicallyPresent") &&
                                        !buf.Contains("[edLiveCommerceHandlerTDU] DlcInfos") &&
                                        !buf.Contains("BeginEnumeration(") &&
                                        !buf.Contains("**WARNING**") &&
                                        !buf.Contains("edStoreBank::Register") &&
                                        !buf.Contains("edNetProxyClientBank::FindClientForHost") &&
                                        !buf.Contains("CRC=") &&
                                        !buf.Contains("edNetProxyHost:SendDatasToProxyClient") &&
                                        !buf.Contains("!= _IsAProxyClient") &&
                                        !buf.Contains("CRC_E_CHECK_UPDATE_PHYSIC") &&
                                        !buf.Contains("CRC_E_CHECK_UPDATE_KEY") &&
                                        !buf.Contains("<edLive> TRACE:GetRPCHandlersExResult") &&
                                        !buf.Contains("<edLive> TRACE : GetRPCHandlersExResult") &&
                                        !buf.Contains("edNetProxyClientBank::RegisterProxyClient") &&
                                        !buf.Contains("GetRPCHandlersExResult") &&
                                        !buf.Contains("edStoreBank::UnRegister"))
                                        {
                                            // A message is dropped if it contains any of the
                                            // listed substrings; an empty message from two NULs in
                                            // a row matches none, so it is forwarded.
                                            OnStateChange(buf, Status.Message);
                                        }
                                    }
                                    // The buffer is emptied after every NUL, whether the message
                                    // was forwarded, dropped or was a clear request.
                                    charBuffer.Clear();
                                }
                                else
                                {
                                    charBuffer.Add(chr);
                                }
                            }
                        }
                        Isconnected = false;
                        OnStateChange(Properties.Resources._gamedisconnected_, Status.Disconnected);
                        client.Close();
                    }
                    catch (IOException ex)
                    {
                        // The end of the stream, or a connection the game reset, ends the game
                        // connection, and the loop goes back to accept the next one. Any other
                        // exception leaves the loop and stops the listener.
                        Isconnected = false;
                        Log.Print("[DBG]Failed Read Game-Telnet Debug: " + ex.Message);
                        OnStateChange(Properties.Resources._failedreadstream_, Status.Disconnected);
                    }
                }
            }catch (Exception ex)
            {
                // Any error other than an IOException ends up here and ends the thread; because
                // IsRunning stays true, EnableDebug will not start it again.
                Isconnected = false;
                Log.Print("[DBG]Failed Enable Game-Telnet Debug: " + ex.Message);
                OnStateChange(Properties.Resources._listnercrash_, Status.Disconnected);
            }
        }
    }
}
