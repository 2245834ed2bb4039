/*
 * Shows the launcher's state as Discord rich presence through the DiscordRPC library. InitDiscord
 * starts OnStart on a background thread. OnStart resets the preset timestamps, creates the shared
 * _client, subscribes to its errors, initializes it and shows Start. Other code picks one of the
 * static RichPresence presets and passes it to UpdateRpc to switch what Discord shows. UpdateRpc
 * does nothing against Discord until OnStart has assigned _client.
 */
using DiscordRPC;
using DiscordRPC.Logging;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Properties;
using System;
using System.Threading;

namespace ObroNo.Uplauncher.Core.Discord
{
    internal partial class DiscordWorker
    {
        /// <summary>
        /// Passing -1 lets the client use the first Discord pipe it finds instead of a fixed pipe
        /// number.
        /// </summary>
        private const int DiscordPipe = -1;
        private static string ImageName;
        /// <summary>
        /// Returns at once; the connection is made on a background thread, so the caller is not
        /// blocked and the process can exit without waiting for it.
        /// </summary>
        public static void InitDiscord()
        {
            var discordThread = new Thread(OnStart)
            {
                IsBackground = true
            };
            discordThread.Start();
        }

        public static void OnStart()
        {
            Log.Print("[RPC]Init Discord RPC");

            // The preset initializers stamp the time the class was first touched; resetting here
            // makes the elapsed time count from when RPC starts. Gameupdate is not reset and keeps
            // its initializer time.
            SetRpcTime();

            _client = new DiscordRpcClient("YOUR_DISCORD_APP_ID", DiscordPipe, null);
            // Subscribed before Initialize so that errors raised while connecting are logged too.
            _client.OnError += OnError;
            _client.Initialize();
            // Start is the first presence shown after the connection is set up.
            UpdateRpc(Start);
        }

        private static void OnError(object sender, DiscordRPC.Message.ErrorMessage args)
        {
            Log.Print("Error: " + args.Message);
        }

        private static void SetRpcTime()
        {
            Start.Timestamps = new Timestamps(DateTime.UtcNow);
            OfflineMode.Timestamps = new Timestamps(DateTime.UtcNow);
            OnlineMode.Timestamps = new Timestamps(DateTime.UtcNow);
            Discovery.Timestamps = new Timestamps(DateTime.UtcNow);
            Settings.Timestamps = new Timestamps(DateTime.UtcNow);
            ErrorCollecting.Timestamps = new Timestamps(DateTime.UtcNow);
        }

        /// <summary>
        /// Before OnStart assigns _client, the null-conditional calls skip Discord, but the log
        /// line still records the state. Any exception, including one from a null state at the log
        /// line, is swallowed, so a failed update is silent.
        /// </summary>
        public static void UpdateRpc(RichPresence state)
        {
            try
            {
                _client?.SetPresence(state);
                Log.Print("[RPC]Set RPC: " + state.State);
                _client?.Invoke();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each preset is a settable static property created once, when the type is initialized;
        /// SetRpcTime changes their Timestamps in place, and callers pass them to UpdateRpc.
        /// </summary>
        public static RichPresence Start { get; set; } = new RichPresence
        {
            Buttons = new[]
            {
                new DiscordRPC.Button
                {
                    Label = Resources._rpcbutton_,
                    Url = "https://links.example/launcher"
                }
            },
            Timestamps = new Timestamps(DateTime.UtcNow),
            Details = "Test Drive Unlimited 2",
            State = Resources._rpcstarted_,
            Assets = new Assets
            {
                LargeImageKey = "paradise2",
                LargeImageText = "",
                SmallImageKey = "moderate"
            }
        };

        /// <summary>
        /// Shown for online play; its small image key is "open", while the offline, update and
        /// settings presets use "blocked".
        /// </summary>
        public static RichPresence OnlineMode { get; set; } = new RichPresence
        {
            Buttons = new[]
            {
                new DiscordRPC.Button
                {
                    Label = Resources._rpcbutton_,
                    Url = "https://links.example/launcher"
                }
            },
            Timestamps = new Timestamps(DateTime.UtcNow),
            Details = "Test Drive Unlimited 2",
            State = Resources._rpconline_,
            Assets = new Assets
            {
                LargeImageKey = "paradise2",
                LargeImageText = string.Format(Resources._knownas_,Database.p2Database.Usersettings.Ingamename),
                SmallImageKey = "open"
            }
        };

        public static RichPresence OfflineMode { get; set; } = new RichPresence
        {
            Buttons = new[]
            {
                new DiscordRPC.Button
                {
                    Label = Resources._rpcbutton_,
                    Url = "https://links.example/launcher"
                }
            },
            Timestamps = new Timestamps(DateTime.UtcNow),
            Details = "Test Drive Unlimited 2",
            State = Resources._rpcoffline_,
            Assets = new Assets
            {
                LargeImageKey = "paradise2",
                LargeImageText = Resources._rpcoffline1_,
                SmallImageKey = "blocked"
            }
        };

        /// <summary>
        /// Not included in SetRpcTime, so its elapsed time counts from type initialization.
        /// </summary>
        public static RichPresence Gameupdate { get; set; } = new RichPresence
        {
            Buttons = new[]
            {
                new DiscordRPC.Button
                {
                    Label = Resources._rpcbutton_,
                    Url = "https://links.example/launcher"
                }
            },
            Timestamps = new Timestamps(DateTime.UtcNow),
            Details = "Test Drive Unlimited 2",
            State = Resources._rpcupdate1_,
            Assets = new Assets
            {
                LargeImageKey = "paradise2",
                LargeImageText = Resources._rpcupdate2_,
                SmallImageKey = "blocked"
            }
        };

        public static RichPresence Settings { get; set; } = new RichPresence
        {
            Buttons = new[]
            {
                new DiscordRPC.Button
                {
                    Label = Resources._rpcbutton_,
                    Url = "https://links.example/launcher"
                }
            },
            Timestamps = new Timestamps(DateTime.UtcNow),
            Details = "Test Drive Unlimited 2",
            State = Resources._rpcsettings1_,
            Assets = new Assets
            {
                LargeImageKey = "paradise2",
                LargeImageText = Resources._rpcsettings2_,
                SmallImageKey = "blocked"
            }
        };

        public static RichPresence Discovery { get; set; } = new RichPresence
        {
            Buttons = new[]
            {
                new DiscordRPC.Button
                {
                    Label = Resources._rpcbutton_,
                    Url = "https://links.example/launcher"
                }
            },
            Timestamps = new Timestamps(DateTime.UtcNow),
            Details = "Test Drive Unlimited 2",
            State = Resources._rpcdiscovery1_,
            Assets = new Assets
            {
                LargeImageKey = "paradise2",
                LargeImageText = Resources._rpcdiscovery2_,
                SmallImageKey = "open"
            }
        };

        /// <summary>
        /// Unlike the other presets, its button label is a literal and not a resource string, so it
        /// is not localized.
        /// </summary>
        public static RichPresence ErrorCollecting { get; set; } = new RichPresence
        {
            Buttons = new[]
            {
                new DiscordRPC.Button
                {
                    Label = "Find us",
                    Url = "https://links.example/launcher"
                }
            },
            Timestamps = new Timestamps(DateTime.UtcNow),
            Details = "Test Drive Unlimited 2",
            State = " 🔰44 69 65 20 4d 61 74 72 69 78🔰 ",
            Assets = new Assets
            {
                LargeImageKey = "paradise2",
                LargeImageText = "do Some Debug Stuff",
                SmallImageKey = "open"
            }
        };
    }
}
