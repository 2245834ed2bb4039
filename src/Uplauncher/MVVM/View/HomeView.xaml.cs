using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ObroNo.Stunclient.StunLib;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.UPNP;
using ObroNo.Uplauncher.MVVM.ViewModel;

namespace ObroNo.Uplauncher.MVVM.View
{
    /// <summary>
    /// The start view: the news, the server state, the NAT test and port forwarding states, and
    /// the Play button.
    /// </summary>
    public partial class HomeView : UserControl
    {
        /// <summary>
        /// The last NAT test and forwarding states. They are kept here, so a home view built later
        /// shows what was raised before it.
        /// </summary>
        private static UPNPEvent Natevent;
        private static UPNPEvent Forwardevent;

        /// <summary>
        /// Both events come from worker threads.
        /// </summary>
        static HomeView()
        {
            StunClient.Stuntest += (sender, e) =>
            {
                Natevent = (UPNPEvent)e;
                MainViewModel.HomeView?.ShowStates();
            };
            UPNPWorker.NatChange += (sender, e) =>
            {
                Forwardevent = (UPNPEvent)e;
                MainViewModel.HomeView?.ShowStates();
            };
        }

        public HomeView()
        {
            InitializeComponent();
            MainViewModel.HomeView = this;
            News.Text = WebRequest.News;
            ShowStates();
            SetState("Server");
        }

        /// <summary>
        /// "Server" asks the update server on a worker thread and shows whether it answered.
        /// </summary>
        public void SetState(string state)
        {
            if (!state.Equals("Server"))
            {
                return;
            }
            new Thread(() =>
            {
                try
                {
                    WebRequest.GetLauncherversion();
                    BackgroundWorker.IsServerOnline = true;
                }
                catch (Exception ex)
                {
                    Log.Print("Failed Check Server State: " + ex.Message);
                    BackgroundWorker.IsServerOnline = false;
                }
                BackgroundWorker.ServerStatus = BackgroundWorker.IsServerOnline ? Properties.Resources._serverstateonline_ : Properties.Resources._serverstateoffline_;
                ShowStates();
            }) { IsBackground = true }.Start();
        }

        private void OnPlay(object sender, RoutedEventArgs e)
        {
            if (BackgroundWorker.CanrunThegame)
            {
                BackgroundWorker.RunGame();
            }
            ShowStates();
        }

        private void ShowStates()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(ShowStates);
                return;
            }
            Serverstate.Text = BackgroundWorker.ServerStatus;
            Serverstate.Foreground = BackgroundWorker.IsServerOnline ? Brushes.Green : Brushes.OrangeRed;
            Show(Natevent, Natstate);
            Show(Forwardevent, Forwardstate);
            Play.IsEnabled = BackgroundWorker.CanrunThegame;
        }

        /// <summary>
        /// The colour follows the Status: Failed (Strict) red, Searching (Moderate) orange,
        /// Forwardet (Open) green.
        /// </summary>
        private static void Show(UPNPEvent state, TextBlock text)
        {
            if (state == null)
            {
                return;
            }
            text.Text = state.Message;
            text.Foreground = state.Status switch
            {
                Status.Failed => Brushes.OrangeRed,
                Status.Searching => Brushes.Orange,
                Status.Forwardet => Brushes.Green,
                _ => Brushes.White
            };
        }
    }
}
