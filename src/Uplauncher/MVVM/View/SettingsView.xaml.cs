/*
 * Code-behind for a settings panel that reads and writes the persisted user settings in
 * Database.p2Database.Usersettings. The constructor hides SteamText and SteamBuild, marks the main
 * window busy, and starts a worker thread. That thread hands Setsettings to the UI thread, which
 * fills the controls from the stored settings and clears the busy state. Each checkbox and text
 * handler writes one setting and calls Database.SaveDatabase immediately. Picking a game
 * executable stores its folder and version info, runs CheckGamedir to classify the folder and
 * update the registry path, and then refreshes the build and path shown.
 */
#pragma warning disable CS4014

using FontAwesome.WPF;
using Microsoft.Win32;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.MVVM.ViewModel;
using ObroNo.Uplauncher.Properties;
using ObroNo.Uplauncher.Web;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ObroNo.Uplauncher.MVVM.View
{
    /// <summary>
    /// Interaktionslogik für SettingsView.xaml
    /// </summary>
    public partial class SettingsView : UserControl
    {
        public SettingsView()
        {
            InitializeComponent();

            SteamText.IsEnabled = false;
            SteamBuild.IsEnabled = false;

            SteamText.Visibility = Visibility.Hidden;
            SteamBuild.Visibility = Visibility.Hidden;

            // The busy state set here is cleared at the end of Setsettings, so the two calls pair
            // up across threads.
            MainWindow.Instance.Work(true);

            // Start() without an argument passes null as obj to the parameterized Setsettings.
            var thread = new Thread(Setsettings);
            thread.Start();
        }

        private void Setsettings(object obj)
        {
            Log.Print("[SETTINGS]Init UI-Elements and Set Old Settings", null);
            Thread.Sleep(300);

            // The log line and the 300 ms sleep run first on the worker thread and again when the
            // method re-enters on the UI thread; Dispatcher.Invoke blocks the worker until the UI
            // part has finished.
            if(!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action<object>(Setsettings), obj);
                return;
            }

            Onlinemode.IsChecked = Database.p2Database.Usersettings.Onlinemode;
            Packedgame.IsChecked = Database.p2Database.Usersettings.Packedgame;
            Discord.IsChecked = Database.p2Database.Usersettings.DiscordRPC;
            Autoupdate.IsChecked = Database.p2Database.Usersettings.Autoupdatecheck;
            UPNP.IsChecked = Database.p2Database.Usersettings.UpnpWorker;
            Logging.IsChecked = Database.p2Database.Usersettings.Launcherlogging;
            // Mutexlivetime is an int shown as text; edits come back through NewRuntime.
            Runtime.Text = Database.p2Database.Usersettings.Mutexlivetime.ToString();
            Discordname.Text = Database.p2Database.Usersettings.Ingamename;
            // Appends to the label's existing text rather than replacing it; a null version adds
            // only the spaces.
            Gamebuild.Text += $" {Database.p2Database.Usersettings.ProductVersion}" + $" {Database.p2Database.Usersettings.FileVersion}";
            Gamepath.Text += $" {Database.p2Database.Usersettings.Gamedirectory}";


            SteamBuild.IsChecked = Database.p2Database.Usersettings.IsSteambuild;

            // The handlers are attached only after the stored values are loaded, so filling the
            // text boxes does not save those same values back.
            Discordname.TextChanged += NewDiscordInput;
            Runtime.TextChanged += NewRuntime;

            Launcherbuild.Text = "Version: 1.7";

            try
            {
                // Green only when ProductVersion exactly equals the one expected string,
                // orange-red for any other version, and with no version the label is replaced by
                // the no-game resource text; any exception while reading falls back to that same
                // no-game display.
                if (Database.p2Database.Usersettings.ProductVersion != null)
                {
                    if (Database.p2Database.Usersettings.ProductVersion.Equals("TDU2 DLC2 v034"))
                    {
                        Gamebuild.Foreground = Brushes.Green;
                    }
                    else
                    {
                        Gamebuild.Foreground = Brushes.OrangeRed;
                    }
                }
                else
                {
                    Gamebuild.Foreground = Brushes.OrangeRed;
                    Gamebuild.Text = Properties.Resources._nogame_;
                }
            }
            catch (Exception)
            {
                Gamebuild.Foreground = Brushes.OrangeRed;
                Gamebuild.Text = Properties.Resources._nogame_;
            }

            Log.Print("[SETTINGS]Settings Set!", null);
            MainWindow.Instance.Work(false);
        }

        private void NewDiscordInput(object sender, TextChangedEventArgs e)
        {
            // TextBox.ToString() yields the type name, a colon and a space, then the text, so
            // stripping that prefix leaves the typed name; for example
            // "System.Windows.Controls.TextBox: Max" becomes "Max". The setting is saved on every
            // keystroke.
            Database.p2Database.Usersettings.Ingamename = e.OriginalSource.ToString().Replace("System.Windows.Controls.TextBox: ", "");
            Database.SaveDatabase();
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Matches any run of non-digits; setting Handled cancels that input, so "a" or "-" is
            // dropped while "7" passes.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void NewRuntime(object sender, TextChangedEventArgs e)
        {
            // The text is stripped the same way as in NewDiscordInput. On empty or unparsable
            // text, such as after deleting every digit or typing a value above int.MaxValue, the
            // exception is swallowed and Mutexlivetime keeps its old value. The database is saved
            // in either case, and the local 30 never reaches the settings.
            var runtime = 30;
            try
            {
                runtime = int.Parse(e.OriginalSource.ToString().Replace("System.Windows.Controls.TextBox: ", ""));
                Database.p2Database.Usersettings.Mutexlivetime = runtime;
            }
            catch (Exception) { }

            Database.SaveDatabase();
        }

        private void SelectGame(object sender, RoutedEventArgs e)
        {
            string path;
            // The dialog opens in the stored game folder if one is set, otherwise in the process's
            // current directory.
            if (Database.p2Database.Usersettings.Gamedirectory != null)
            {
                path = Database.p2Database.Usersettings.Gamedirectory;
            }
            else
            {
                path = Environment.CurrentDirectory;
            }

            var ofd = new OpenFileDialog()
            {
                Title = Properties.Resources._select_,
                InitialDirectory = path,
                DefaultExt = ".exe",
                Filter = $"{Properties.Resources._execute_} (*.exe)|*.exe"
            };

            // Display OpenFileDialog by calling ShowDialog method 
            var result = ofd.ShowDialog();

            if (result == true)
            {
                string filename = ofd.FileName;
                // Only a file named TestDrive2.exe is reduced to its folder, e.g.
                // "C:\Games\X\TestDrive2.exe" becomes "C:\Games\X"; any other name leaves the full
                // file path unchanged.
                var gamepath = filename.Replace("\\TestDrive2.exe", "");

                Database.p2Database.Usersettings.Gamedirectory = gamepath;
                Database.p2Database.Usersettings.ExePath = filename;

                // Both version strings come from the executable's version resource and later
                // decide the label colour in TriggerInfoRefresh and Setsettings.
                var filever = FileVersionInfo.GetVersionInfo(filename);
                Database.p2Database.Usersettings.ProductVersion = filever.ProductVersion;
                Database.p2Database.Usersettings.FileVersion = filever.FileVersion;
                // CheckGamedir may show dialogs and even re-enter SelectGame, so it runs before
                // the refresh and the save; the refresh then shows whatever values were stored
                // last.
                CheckGamedir(gamepath);
                TriggerInfoRefresh();
                Database.SaveDatabase();
            }
        }

        void TriggerInfoRefresh(object obj = null)
        {
            // When called off the UI thread, the method re-runs itself through the dispatcher so
            // the controls are only touched on their own thread.
            if(!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action<object>(TriggerInfoRefresh), obj);
                return;
            }

            // Unlike Setsettings, this replaces the label text instead of appending to it.
            Gamebuild.Text = $"{Database.p2Database.Usersettings.ProductVersion}" + $" {Database.p2Database.Usersettings.FileVersion}";
            Gamepath.Text = Database.p2Database.Usersettings.Gamedirectory;

            if (Database.p2Database.Usersettings.ProductVersion.Equals("TDU2 DLC2 v034"))
            {
                Gamebuild.Foreground = Brushes.Green;
            }
            else
            {
                Gamebuild.Foreground = Brushes.OrangeRed;
            }
        }

        private void Connection(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any existing file is removed and then rewritten from the embedded GamePC
                // resource; an IO failure is logged and reported in an error box.
                if (File.Exists(Database.p2Database.Usersettings.Gamedirectory + "/GamePC.cpr"))
                {
                    File.Delete(Database.p2Database.Usersettings.Gamedirectory + "/GamePC.cpr");
                }

                Database.p2Database.Usersettings.Connectionset = true;
                File.WriteAllBytes(Database.p2Database.Usersettings.Gamedirectory + "/GamePC.cpr", Properties.Resources.GamePC);
                MessageBox.Show("Game Connection file set", "TelvaVik 2", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception n)
            {
                Log.Print($"Failed set Connection: {n.Message}", null);
                MessageBox.Show($"Set connection failed: \n{n.Message}", "TelvaVik 2", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        private void Update(object sender, RoutedEventArgs e)
        {
            Database.p2Database.Usersettings.Gameupdated = true;
            MainViewModel.OpenMatrix();
        }

        private void Opendir(object sender, RoutedEventArgs e)
        {
            if (Directory.Exists(Database.p2Database.Usersettings.Gamedirectory))
            {
                // Quoting the folder keeps a path with spaces together as one explorer argument.
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    Arguments = $"\"{Database.p2Database.Usersettings.Gamedirectory}\"",
                    FileName = "explorer.exe"
                };

                Process.Start(startInfo);
            }
            else
            {
                MessageBox.Show(string.Format(Properties.Resources._dirnotexist_, Database.p2Database.Usersettings.Gamedirectory));
            }
        }

        private void SteamSwitch(object sender, RoutedEventArgs e)
        {
            // A leftover runner.zip from an earlier toggle is deleted every time, whichever state
            // the checkbox is switched to.
            if (File.Exists(Database.p2Database.Usersettings.Gamedirectory + "/runner.zip"))
            {
                File.Delete(Database.p2Database.Usersettings.Gamedirectory + "/runner.zip");
            }

            // e.Source must be a CheckBox, and IsChecked.Value requires a non-null, two-state
            // value; the remaining checkbox handlers follow the same pattern and store one bool
            // each.
            var input = (CheckBox)e.Source;
            Database.p2Database.Usersettings.IsSteambuild = input.IsChecked.Value;
            Database.SaveDatabase();

            if (Database.p2Database.Usersettings.IsSteambuild && Database.p2Database.Usersettings.Gamedirectory != null)
            {
                // The embedded archive is written out and then extracted into the game folder,
                // overwriting files with the same names. The zip stays in place until the next
                // toggle, and unchecking removes only the zip, not the extracted files.
                File.WriteAllBytes(Database.p2Database.Usersettings.Gamedirectory + "/runner.zip", Properties.Resources.runner1);
                ZipFile.ExtractToDirectory(Database.p2Database.Usersettings.Gamedirectory + "/runner.zip", Database.p2Database.Usersettings.Gamedirectory, true);
            }
        }

        private void GamestateSwitch(object sender, RoutedEventArgs e)
        {
            var input = (CheckBox)e.Source;
            Database.p2Database.Usersettings.Onlinemode = input.IsChecked.Value;
            Database.SaveDatabase();
        }

        private void Defaultgame(object sender, RoutedEventArgs e)
        {
            var input = (CheckBox)e.Source;
            Database.p2Database.Usersettings.Packedgame = input.IsChecked.Value;
            Database.SaveDatabase();
        }

        private void DiscordRPC(object sender, RoutedEventArgs e)
        {
            var input = (CheckBox)e.Source;
            Database.p2Database.Usersettings.DiscordRPC = input.IsChecked.Value;
            Database.SaveDatabase();
        }

        private void UpdateCheck(object sender, RoutedEventArgs e)
        {
            var input = (CheckBox)e.Source;
            Database.p2Database.Usersettings.Autoupdatecheck = input.IsChecked.Value;
            Database.SaveDatabase();
        }

        private void UpnpEnabled(object sender, RoutedEventArgs e)
        {
            var input = (CheckBox)e.Source;
            Database.p2Database.Usersettings.UpnpWorker = input.IsChecked.Value;
            Database.SaveDatabase();
        }

        private void LogEnabled(object sender, RoutedEventArgs e)
        {
            var input = (CheckBox)e.Source;
            Database.p2Database.Usersettings.Launcherlogging = input.IsChecked.Value;
            Database.SaveDatabase();
        }

        /// <summary>
        /// Checks the selected game directory and asks which game type to use.
        /// </summary>
        /// <param name="path"></param>
        private void CheckGamedir(string path)
        {
            // The first test reads as (no Unknown_bin folder and TDU2DLCEXPLOv024.big present) or
            // bigfile_EU_1.big present, because && binds tighter than ||.
            var packedgame = false;
            var gameset = false;

            Log.Print("[SETTINGS]Check User Gamedir..", null);

            //Checks
            if (!Directory.Exists(path + "/Unknown_bin") && File.Exists(path + "/TDU2DLCEXPLOv024.big") || File.Exists(path + "/bigfile_EU_1.big"))
            {
                packedgame = true;
            }

            // The Euro folder alone decides whether the folder counts as valid; packedgame only
            // chooses which question is asked.
            if (Directory.Exists(path + "/Euro"))
            {
                gameset = true;
            }

            //Evaluation
            if (gameset)
            {
                Log.Print("[SETTINGS]Game Seems to an Valid struckture", null);

                // In both branches Yes confirms the detected type and No stores the opposite.
                if (packedgame)
                {
                    Log.Print("[SETTINGS]Game Dedected as Default Game", null);
                    var result = MessageBox.Show(Properties.Resources._packedgame_, Properties.Resources._gamechoice_, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (result.Equals(MessageBoxResult.Yes))
                    {
                        Database.p2Database.Usersettings.Packedgame = true;
                    }
                    else
                    {
                        Database.p2Database.Usersettings.Packedgame = false;
                    }
                }
                else
                {
                    Log.Print("[SETTINGS]Game Dedected as Unpacked Game", null);
                    var result = MessageBox.Show(Properties.Resources._unpackedgame_, Properties.Resources._gamechoice_, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (result.Equals(MessageBoxResult.Yes))
                    {
                        Database.p2Database.Usersettings.Packedgame = false;
                    }
                    else
                    {
                        Database.p2Database.Usersettings.Packedgame = true;
                    }
                }

                // The registry path is updated only for a folder that passed the Euro check.
                RegestryWriter.UpdatePath(path);
                Log.Print("[SETTINGS]Set Game to Packed: " + Database.p2Database.Usersettings.Packedgame, null);
            }
            else
            {
                //error message, setting wrong
                Log.Print("[SETTINGS]Hell no, Looks not do an TDU2 Game..", null);

                // The box has only an OK button, so the picker always reopens; this repeats until
                // a valid folder is chosen or the dialog is cancelled. After the nested call
                // returns, this call still continues to the save below.
                var result = MessageBox.Show(Properties.Resources._nogame_, Properties.Resources._gamechoice_, MessageBoxButton.OK, MessageBoxImage.Error);
                if (result.Equals(MessageBoxResult.OK))
                {
                    SelectGame(null, null);
                }
            }

            // This runs for both branches, so the Packedgame checkbox always reflects the stored
            // choice.
            Database.SaveDatabase();
            Packedgame.IsChecked = Database.p2Database.Usersettings.Packedgame;
            RegestryWriter.CheckKey();
        }

    }
}
