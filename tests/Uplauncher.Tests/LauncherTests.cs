/*
 * xUnit tests for the launcher core. They cover the JSON database, the log file, the version
 * check, view switching, startup, game start with its mutex, the telnet debug listener and the
 * resource strings. All of them share static state (Database.p2Database, BackgroundWorker fields,
 * static events) and the same Database.json and Launcher.log files. Because of that, each test
 * sets the fields it depends on itself, and tests that hook a static event unhook it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using ObroNo.Stunclient.StunLib;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.Debug;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Core.Launcherdatabase.Categories;
using ObroNo.Uplauncher.MVVM.ViewModel;
using ObroNo.Uplauncher.Properties;
using Xunit;

namespace ObroNo.Uplauncher.Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// Both paths are plain string joins, so DokumentsFolder must end with a separator.
        /// </summary>
        private static readonly string DatabaseFile = Constans.DokumentsFolder + "Database.json";
        private static readonly string Launcherlog = Constans.DokumentsFolder + "Launcher.log";

        [Fact]
        public void Database_SavesAndLoadsSettingsAndMods()
        {
            // A fresh PP2Database clears whatever earlier tests left behind.
            Database.p2Database = new PP2Database();
            Database.p2Database.Usersettings.Gamedirectory = "/games/tdu2";
            Database.p2Database.Usersettings.Mutexlivetime = 12;
            Database.p2Database.Usersettings.DiscordRPC = false;
            Database.p2Database.Usermods.Add(new Gamemod
            {
                Name = "Wheels",
                Packed = true,
                Files = new List<Core.PP2Mods.FileInfo> { new Core.PP2Mods.FileInfo { FilePath = "Euro/wheels.big" } }
            });
            Database.SaveDatabase();

            // The in-memory database is replaced before loading, so every value asserted below can
            // only have come back from the file.
            Database.p2Database = new PP2Database();
            Database.LoadDatabase();

            Assert.Equal("/games/tdu2", Database.p2Database.Usersettings.Gamedirectory);
            Assert.Equal(12, Database.p2Database.Usersettings.Mutexlivetime);
            Assert.False(Database.p2Database.Usersettings.DiscordRPC);
            var mod = Assert.Single(Database.p2Database.Usermods);
            Assert.Equal("Wheels", mod.Name);
            Assert.Equal("Euro/wheels.big", Assert.Single(mod.Files).FilePath);
        }

        [Fact]
        public void Database_MissingOrUnreadableFileGivesDefaults_AndTheFailureIsLogged()
        {
            // First case: no file at all. Mutexlivetime is set to 99 so that the default of 30
            // shows the loaded object replaced the old one instead of being merged into it.
            File.Delete(DatabaseFile);
            Database.p2Database.Usersettings.Mutexlivetime = 99;
            Database.LoadDatabase();
            Assert.Equal(30, Database.p2Database.Usersettings.Mutexlivetime);

            // Second case: a file that is not valid JSON must give the same defaults as a missing
            // one.
            File.WriteAllText(DatabaseFile, "{ this is not json");
            Database.p2Database.Usersettings.Mutexlivetime = 99;
            Database.LoadDatabase();

            var settings = Database.p2Database.Usersettings;
            Assert.Equal(30, settings.Mutexlivetime);
            // Every boolean setting listed here defaults to true.
            Assert.True(settings.Enable3DRender && settings.UpnpWorker && settings.DiscordRPC && settings.Autoupdatecheck && settings.Launcherlogging);
            Assert.Empty(Database.p2Database.Usermods);
            // The failed load leaves this text in Launcher.log.
            Assert.Contains("Failed load Database", File.ReadAllText(Launcherlog));
            File.Delete(DatabaseFile);
        }

        [Fact]
        public void Log_StartsFresh_AndWritesOnlyWhileLauncherloggingIsOn()
        {
            Database.p2Database.Usersettings.Launcherlogging = true;
            // This line is written before Initlog and must be gone afterwards, because Initlog
            // starts the file fresh.
            Log.Print("line from an earlier run");
            Log.Initlog();
            Log.Print("logging on", null);
            // PrintMod puts the mod name in brackets in front of the text, which gives
            // "[Wheels]mod line".
            Log.PrintMod("mod line", "Wheels");
            // While Launcherlogging is false, Print writes nothing. The setting is turned back on
            // so that later tests still log.
            Database.p2Database.Usersettings.Launcherlogging = false;
            Log.Print("logging off");
            Database.p2Database.Usersettings.Launcherlogging = true;

            string log = File.ReadAllText(Launcherlog);
            Assert.DoesNotContain("earlier run", log);
            Assert.Contains("logging on", log);
            Assert.Contains("[Wheels]mod line", log);
            Assert.DoesNotContain("logging off", log);
        }

        /// <summary>
        /// A VersionsNews value is "version|text". 1.8 opens the update view. 1.7 leaves the
        /// settings view in place. A null value or the failure text sends the window to the home
        /// view.
        /// </summary>
        [Theory]
        [InlineData("1.8|New launcher", typeof(LauncherUpdateViewModel))]
        [InlineData("1.7|Up to date", typeof(SettingsViewModel))]
        [InlineData(null, typeof(HomeViewModel))]
        [InlineData("Failed Load Version", typeof(HomeViewModel))]
        public void DoVersionsCheck_OpensTheUpdateViewOnlyForAnotherVersion(string versionsNews, Type shown)
        {
            // DoVersionsCheck is not given main, so it has to reach the newest MainViewModel
            // through static state.
            var main = new MainViewModel();
            // Settings is opened first so that a case that changes nothing stays distinguishable
            // from one that goes home.
            main.SettingsViewCommand.Execute(null);
            BackgroundWorker.VersionsNews = versionsNews;

            BackgroundWorker.DoVersionsCheck();

            Assert.IsType(shown, main.CurrentView);
        }

        [Fact]
        public void MainViewModelCommand_ChangesCurrentView_AndTellsTheWindow()
        {
            var main = new MainViewModel();
            var changed = new List<string>();
            ((System.ComponentModel.INotifyPropertyChanged)main).PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            main.ServiceViewCommand.Execute(null);

            Assert.Same(main.ServiceVM, main.CurrentView);
            // Exactly one PropertyChanged is raised, and it names CurrentView.
            Assert.Equal(new[] { nameof(MainViewModel.CurrentView) }, changed);
            main.OpenDebugCommand.Execute(null);
            Assert.Same(main.DebugVM, main.CurrentView);
        }

        [Fact]
        public void Init_LoadsTheSavedDatabase_StartsDiscordOnce_AndShowsTheHomeView()
        {
            Database.p2Database = new PP2Database();
            Database.p2Database.Usersettings.Gamedirectory = "/games/started";
            Database.p2Database.Usersettings.DiscordRPC = true;
            Database.p2Database.Usersettings.Autoupdatecheck = true;
            // The settings are saved and then replaced by a blank database, so the game directory
            // can only return through Init reading the file.
            Database.SaveDatabase();
            Database.p2Database = new PP2Database();
            // A fresh log means the line counts below see only this test's lines.
            Log.Initlog();
            var main = new MainViewModel();
            main.SettingsViewCommand.Execute(null);

            // Init runs synchronously here, not on the worker thread that MainWindow gives it.
            BackgroundWorker.Init();

            Assert.Null(BackgroundWorker.VersionsNews);
            Assert.Equal("/games/started", Database.p2Database.Usersettings.Gamedirectory);
            // Init ends by showing the home view in place of the settings view opened before it.
            Assert.Same(main.HomeVM, main.CurrentView);
            // Discord RPC starts asynchronously, so the test waits until the log shows it was set.
            TestSetup.WaitFor(() => File.ReadAllText(Launcherlog).Contains("[RPC]Set RPC: " + Resources._rpcstarted_));
            // The pause gives a second start time to show up. The init line must still appear
            // exactly once.
            System.Threading.Thread.Sleep(2000);
            Assert.Single(File.ReadAllLines(Launcherlog), l => l.Contains("[RPC]Init Discord RPC"));
        }

        [Fact]
        public void RunGame_RefusesAnEmptyExePath()
        {
            // An empty ExePath is refused without starting anything.
            Database.p2Database.Usersettings.ExePath = "";
            Assert.False(BackgroundWorker.RunGame());
        }

        [Fact]
        public void RunGame_StartsTheGameWithTheModeArgument_AndRefusesASecondStartWhileTheMutexIsHeld()
        {
            // The game is a shell script named TestDrive2.exe that appends its first argument to
            // arguments.txt. Because it needs SetUnixFileMode, the test runs only on Unix.
            string gamedirectory = TestSetup.NewFolder();
            string game = Path.Combine(gamedirectory, "TestDrive2.exe");
            string arguments = Path.Combine(gamedirectory, "arguments.txt");
            var settings = Database.p2Database.Usersettings;
            settings.Gamedirectory = gamedirectory;
            settings.ExePath = game;
            settings.IsSteambuild = false;
            // A short mutex lifetime lets CanrunThegame return to true soon after each start.
            settings.Mutexlivetime = 1;
            settings.Onlinemode = false;
            StunWorker.StoredResult = new Stunresult { Result = StunNetType.FullCone };
            BackgroundWorker.DeepLogging = false;

            // Without the game the start fails and gives the mutex back.
            Assert.False(BackgroundWorker.RunGame());
            // A failed start gives the mutex back, so the launcher can start again.
            Assert.True(BackgroundWorker.CanrunThegame);
            File.WriteAllText(game, "#!/bin/sh\necho \"$1\" >> \"$(dirname \"$0\")/arguments.txt\"\n");
            File.SetUnixFileMode(game, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

            // A successful start takes the mutex: CanrunThegame turns false and a second call is
            // refused at once.
            Assert.True(BackgroundWorker.RunGame());
            Assert.False(BackgroundWorker.CanrunThegame);
            Assert.False(BackgroundWorker.RunGame());
            // Offline mode passes Runtype[1] to the game.
            TestSetup.WaitFor(() => File.Exists(arguments) && File.ReadAllText(arguments).Contains(BackgroundWorker.Runtype[1]));
            TestSetup.WaitFor(() => BackgroundWorker.CanrunThegame);

            settings.Onlinemode = true;
            // Online mode passes Runtype[0] once the mutex has been given back.
            Assert.True(BackgroundWorker.RunGame());
            TestSetup.WaitFor(() => File.ReadAllText(arguments).Contains(BackgroundWorker.Runtype[0]));
            TestSetup.WaitFor(() => BackgroundWorker.CanrunThegame);
            // Two lines mean exactly two launches reached the script; the refused call launched
            // nothing.
            Assert.Equal(2, File.ReadAllLines(arguments).Length);
        }

        /// <summary>
        /// The game side of the telnet debug channel on port 23 sends NUL-terminated text.
        /// </summary>
        [Fact]
        public void TelnetDebug_RaisesMessageClearAndDisconnected_DropsTheSpam_AndOutlivesAReset()
        {
            var events = new List<Debuginfo>();
            EventHandler handler = (sender, e) => { lock (events) events.Add((Debuginfo)e); };
            TelnetDebug.OnGetmessage += handler;
            try
            {
                // EnableDebug starts the listener, and the connect is retried until it accepts.
                TelnetDebug.EnableDebug();
                using (var game = new TcpClient())
                {
                    TestSetup.WaitFor(() =>
                    {
                        try { game.Connect("127.0.0.1", 23); return true; }
                        catch (SocketException) { return false; }
                    });
                    // Three messages: a normal line, an "edStoreBank::" line that is dropped as
                    // spam, and "CLS", which raises Clear instead of Message.
                    var text = Encoding.ASCII.GetBytes("Race started\0edStoreBank::Register car\0CLS\0");
                    game.GetStream().Write(text, 0, text.Length);
                    TestSetup.WaitFor(() => { lock (events) return events.Any(e => e.Status == Status.Clear); });
                }
                // Closing the client must raise Disconnected.
                TestSetup.WaitFor(() => { lock (events) return events.Any(e => e.Status == Status.Disconnected); });

                // A game that crashes resets the connection; the next game is still served.
                using (var crashed = new TcpClient("127.0.0.1", 23))
                {
                    TestSetup.WaitFor(() => { lock (events) return events.Count(e => e.Status == Status.Connected) == 2; });
                    // With linger on and a zero timeout, Close sends a TCP reset instead of a
                    // normal shutdown, as a crashing game would.
                    crashed.LingerState = new LingerOption(true, 0);
                    crashed.Client.Close();
                }
                using (var next = new TcpClient("127.0.0.1", 23))
                {
                    // A third Connected event proves the listener survived the reset.
                    TestSetup.WaitFor(() => { lock (events) return events.Count(e => e.Status == Status.Connected) == 3; });
                }
            }
            finally
            {
                // The event is static, so the handler is removed even if a wait fails. Otherwise
                // it would keep collecting events from later tests.
                TelnetDebug.OnGetmessage -= handler;
            }

            lock (events)
            {
                // Only the normal line arrives as a Message; the spam line and CLS do not.
                Assert.Equal(new[] { "Race started" }, events.Where(e => e.Status == Status.Message).Select(e => e.Message));
                Assert.All(events.Where(e => e.Status == Status.Connected), e => Assert.True(e.Isconnected));
                // The Clear event carries the localized _clear_ text.
                Assert.Equal(Resources._clear_, events.Single(e => e.Status == Status.Clear).Message);
            }
        }

        [Fact]
        public void Resources_HoldEveryStringTheCodeReads_AndThePlaceholderFiles()
        {
            // Collects every string resource whose value is null.
            var missing = typeof(Resources).GetProperties()
                .Where(p => p.PropertyType == typeof(string) && p.GetValue(null) == null)
                .Select(p => p.Name);
            // Scans each hand-written .cs file under src for Resources._name_ reads.
            var read = Directory.GetFiles(SourceFolder(), "*.cs", SearchOption.AllDirectories)
                .Where(f => !f.EndsWith(".Designer.cs"))
                .SelectMany(f => System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(f), @"Resources\.(_\w+_)").Select(m => m.Groups[1].Value))
                .ToHashSet();
            // No name that the code reads may be among the null ones.
            Assert.Empty(read.Intersect(missing));

            // runner1 must be a valid zip archive with no entries.
            Assert.Empty(new ZipArchive(new MemoryStream(Resources.runner1)).Entries);
            Assert.NotNull(Resources.GamePC);
            Assert.NotNull(Resources.ObroNo_Replacer);
        }

        private static string SourceFolder()
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up from the test output folder until a parent holds src.
            while (!Directory.Exists(Path.Combine(folder.FullName, "src")))
            {
                folder = folder.Parent;
            }
            return Path.Combine(folder.FullName, "src");
        }
    }
}
