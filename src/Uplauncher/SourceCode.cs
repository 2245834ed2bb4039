using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using DiscordRPC;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.Debug;
using ObroNo.Uplauncher.MVVM.ViewModel;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using Newtonsoft;
using Newtonsoft.Json;

namespace ObroNo.Uplauncher {
    public partial class App : Application {
        /// <summary>
        /// The installer is removed before the try, so a failure there is not swallowed by the
        /// catch below.
        /// </summary>
        private App() {
            // Installer remove
            Core.Launcherupdater.Launcherupdater.DeleteInstaller();
            try {
                // Language
                var lang = System.Globalization.CultureInfo.CurrentUICulture.EnglishName;
                // The first word of the English culture name picks the language, e.g. "German
                // (Germany)" gives "German".
                var splitstr = lang.Split(' ');
                if (File.Exists(Constans.DokumentsFolder+"lang.txt")) {
                    var userlang = File.ReadAllText(Constans.DokumentsFolder+"/lang.txt");
                    // A saved user choice overrides the OS language. Only this thread's UI culture
                    // changes.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(userlang);
                } else {
                    try {
                        switch (splitstr[0]) {
                            case "Indonesian":
                                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("id-ID");
                                break;
                            case "French":
                                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fr-FR");
                                break;
                            case "Spanish":
                                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");
                                break;
                            case "German":
                                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE");
                                break;
                            case "Polish":
                                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pl-PL");
                                break;
                            case "Lithuanian":
                                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("lt-LT");
                                break;
                            default:
                                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-EN");
                                break;
                        }
                    } catch (Exception) {
                        File.WriteAllText(Constans.DokumentsFolder+"langerror.txt","Failed Parse OSLang: "+lang);
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-EN");
                    }
                }
            } catch (Exception) {
            }
        }
    }

    public partial class MainWindow : Window {
        public static MainWindow Instance;

        /// <summary>
        /// Instance is set right after the controls exist, so static callers can reach them. Work()
        /// with no argument hides and disables the busy indicator.
        /// </summary>
        public MainWindow() {
            this.InitializeComponent();
            Instance = this;
            this.Work();
            // Logging starts before anything below that may write to the log.
            Log.Initlog();
            WebRequest.GetNews();
            // Parallel Task
            Thread thread = new Thread(BackgroundWorker.Init)
            {
                IsBackground = true
            };
            thread.Start();
            // Start UPNPForward
            if (!Core.UPNP.UPNPWorker.IsRunning) {
                BackgroundWorker.TryForwarding();
            }
            // 3D Render
            this.OnSourceInitialized(new EventArgs());
        }

        protected override void OnSourceInitialized(EventArgs e) {
            HwndSource hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            // There is no HwndSource until the window has a native handle; without one, only the
            // base handler runs and the render mode is left unchanged.
            if (hwndSource != null) {
                // Software rendering applies only to this window's composition target, and only
                // when the user turned 3D rendering off.
                if (!Database.p2Database.Usersettings.Enable3DRender) {
                    hwndSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                    Log.Print("[PP2]Force Software Render..");
                    Log.Print("Warning Experimental mode::Only for Nvidia Users!!!");
                }
            }
            base.OnSourceInitialized(e);
        }

        private void OnMouseGetDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // DragMove throws unless the left button is down, so other buttons are ignored.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left) {
                base.DragMove();
            }
        }

        private void OnStateRefresh(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // The home view may not exist yet; the click does nothing until it does.
            if (MainViewModel.HomeView == null) {
                return;
            }
            MainViewModel.HomeView.SetState("Server");
        }

        /// <summary>
        /// Calls from other threads are re-run on the UI thread. false hides and disables the
        /// indicator; true enables it and shows it if it was hidden.
        /// </summary>
        public void Work(bool state = false) {
            if (!base.Dispatcher.CheckAccess()) {
                base.Dispatcher.Invoke(new Action<bool>(this.Work), new object[] {
                    state
                });
                return;
            }
            this.Working.IsEnabled = state;
            if (!state) {
                this.Working.Visibility = Visibility.Hidden;
                return;
            }
            if (this.Working.Visibility == Visibility.Hidden) {
                this.Working.Visibility = Visibility.Visible;
            }
        }
    }
}
namespace ObroNo.Uplauncher.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// The synchronized wrapper lets settings be read from several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-EN")]
        public string languageCode {
            get {
                return ((string)(this["languageCode"]));
            }
            set {
                this["languageCode"] = value;
            }
        }
    }
}

namespace ObroNo.Uplauncher.MVVM.View {
    public partial class DebugView : UserControl {
        private int Count;

        public DebugView() {
            this.InitializeComponent();
            this.SetBasescreen();
            // Subscribe before enabling, so no message raised once debugging is on is missed. The
            // event is static, so a view that leaves the window lets go of it.
            TelnetDebug.OnGetmessage += this.Onmessage;
            this.Unloaded += (s, e) => TelnetDebug.OnGetmessage -= this.Onmessage;
            TelnetDebug.EnableDebug();
        }

        private void Onmessage(object sender, EventArgs e) {
            if (!base.Dispatcher.CheckAccess()) {
                base.Dispatcher.Invoke(new Action<object, EventArgs>(this.Onmessage), new object[] {
                    sender,
                    e
                });
                return;
            }
            // Any EventArgs other than Debuginfo throws InvalidCastException here.
            Debuginfo debuginfo = (Debuginfo)e;
            this.SetConnected(debuginfo.Isconnected);
            if (debuginfo.Status.Equals(Core.Debug.Status.Started)) {
                this.PrintMessage(debuginfo.Message, false);
                this.SetReceiving(false);
            }
            if (debuginfo.Status.Equals(Core.Debug.Status.Clear)) {
                this.PrintMessage(debuginfo.Message, true);
                this.SetReceiving(false);
            }
            if (debuginfo.Status.Equals(Core.Debug.Status.Disconnected)) {
                this.SetReceiving(false);
                this.SetReceiving(false);
                this.SetReceiving(false);
                this.SetReceiving(false);
                // Sending ends hidden after a disconnect, whatever the toggles above left it as.
                this.Sending.Visibility = Visibility.Hidden;
                this.Sending.IsEnabled = false;
            }
            if (debuginfo.Status.Equals(Core.Debug.Status.Message)) {
                this.Count++;
                // The 500th message replaces the whole console text and PrintMessage resets Count
                // to 0, so the box holds at most 500 lines before starting over: messages 1 to 499
                // are appended, message 500 stands alone.
                if (this.Count >= 500) {
                    this.PrintMessage(debuginfo.Message, true);
                    return;
                } else {
                    this.PrintMessage(debuginfo.Message, false);
                }
            }
        }

        /// <summary>
        /// Starts with every indicator hidden and disabled and an empty console.
        /// </summary>
        public void SetBasescreen() {
            this.Status.Visibility = Visibility.Hidden;
            this.Status.IsEnabled = false;
            this.Sending.Visibility = Visibility.Hidden;
            this.Sending.IsEnabled = false;
            this.NotConnected.Visibility = Visibility.Hidden;
            this.NotConnected.IsEnabled = false;
            this.Connected.Visibility = Visibility.Hidden;
            this.Connected.IsEnabled = false;
            this.ConsoleBox.Text = "";
        }

        public void PrintMessage(string Message, bool Clear = false) {
            if (!base.Dispatcher.CheckAccess()) {
                base.Dispatcher.Invoke(new Action<string, bool>(this.PrintMessage), new object[] {
                    Message,
                    Clear
                });
                return;
            }
            // Each printed message flips Sending through SetReceiving.
            this.SetReceiving(false);
            if (Clear) {
                this.ConsoleBox.Text = Message;
                this.ScrollView.ScrollToEnd();
                this.Count = 0;
                return;
            }
            this.ConsoleBox.Text += "\n" + Message;
            this.ScrollView.ScrollToEnd();
        }

        public void SetConnected(bool status = false) {
            if (!base.Dispatcher.CheckAccess()) {
                base.Dispatcher.Invoke(new Action<bool>(this.SetConnected), new object[] {
                    status
                });
                return;
            }
            if (status) {
                this.NotConnected.Visibility = Visibility.Hidden;
                this.NotConnected.IsEnabled = false;
                this.Connected.Visibility = Visibility.Visible;
                this.Connected.IsEnabled = true;
                return;
            }
            this.NotConnected.Visibility = Visibility.Visible;
            this.NotConnected.IsEnabled = true;
            this.Connected.Visibility = Visibility.Hidden;
            this.Connected.IsEnabled = false;
            // Losing the connection also flips Sending.
            this.SetReceiving(false);
        }

        public void SetWorking(bool status = false) {
            if (!base.Dispatcher.CheckAccess()) {
                base.Dispatcher.Invoke(new Action<bool>(this.SetWorking), new object[] {
                    status
                });
                return;
            }
            if (status == false) {
                this.Status.Visibility = Visibility.Hidden;
                this.Status.IsEnabled = false;
            }
        }

        public void SetReceiving(bool status = false) {
            if (!base.Dispatcher.CheckAccess()) {
                base.Dispatcher.Invoke(new Action<bool>(this.SetReceiving), new object[] {
                    status
                });
                return;
            }
            // Both branches flip Sending between shown and hidden; status only changes which state
            // is tested first, so every call toggles it.
            if (status) {
                if (this.Sending.Visibility == Visibility.Hidden) {
                    this.Sending.Visibility = Visibility.Visible;
                    this.Sending.IsEnabled = true;
                    return;
                }
                this.Sending.Visibility = Visibility.Hidden;
                this.Sending.IsEnabled = false;
                return;
            } else {
                if (this.Sending.Visibility == Visibility.Visible) {
                    this.Sending.Visibility = Visibility.Hidden;
                    this.Sending.IsEnabled = false;
                    return;
                }
                this.Sending.Visibility = Visibility.Visible;
                this.Sending.IsEnabled = true;
                return;
            }
        }
    }
}
