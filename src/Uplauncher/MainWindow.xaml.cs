/*
 * Sets up the launcher's main window. The constructor hides the busy indicator, starts the log,
 * asks for news, runs BackgroundWorker.Init on a background thread, tries port forwarding when the
 * UPnP worker is not running yet, and applies the render mode. After that, the left mouse button
 * drags the window, a click refreshes the home view's server state, and Work shows or hides the
 * busy indicator from any thread.
 */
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
    public partial class MainWindow : Window {
        /// <summary>
        /// Set by the constructor, so it refers to the most recently built window.
        /// </summary>
        public static MainWindow Instance;

        public MainWindow() {
            this.InitializeComponent();
            Instance = this;
            this.Work();
            Log.Initlog();
            WebRequest.GetNews();
            // Parallel Task
            Thread thread = new Thread(BackgroundWorker.Init)
            {
                IsBackground = true
            };
            // IsBackground lets the process exit while Init is still running.
            thread.Start();
            // Start UPNPForward
            if (!Core.UPNP.UPNPWorker.IsRunning) {
                BackgroundWorker.TryForwarding();
            }
            // 3D Render
            this.OnSourceInitialized(new EventArgs());
        }

        /// <summary>
        /// Runs from the constructor and again when WPF creates the window handle. If there is no
        /// HwndSource yet, the cast gives null and nothing changes.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e) {
            HwndSource hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            if (hwndSource != null) {
                if (!Database.p2Database.Usersettings.Enable3DRender) {
                    hwndSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                    Log.Print("[PP2]Force Software Render..");
                    Log.Print("Warning Experimental mode::Only for Nvidia Users!!!");
                }
            }
            base.OnSourceInitialized(e);
        }

        /// <summary>
        /// DragMove needs the left button to be held down, so other buttons are ignored.
        /// </summary>
        private void OnMouseGetDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left) {
                base.DragMove();
            }
        }

        private void OnStateRefresh(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Clicks that come before the home view exists do nothing.
            if (MainViewModel.HomeView == null) {
                return;
            }
            MainViewModel.HomeView.SetState("Server");
        }

        public void Work(bool state = false) {
            // Off the UI thread, Work calls itself again through Dispatcher.Invoke with the same
            // state and waits for it to finish. false disables and hides the indicator; true
            // enables it and makes it visible.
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
