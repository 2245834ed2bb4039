/*
 * Switches the launcher's main area between screens. CurrentView holds the active view model, and
 * each command or static helper replaces it, which raises PropertyChanged so the bound view
 * redraws. Several of them first push a Discord presence state. The static helpers reach the live
 * object through Instance and do nothing while it is null. Closing removes the UPnP mapping before
 * asking WPF to shut down.
 */
using ObroNo.Uplauncher.Core.Discord;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.UPNP;
using ObroNo.Uplauncher.MVVM.View;
using System;
using System.Windows;
using System.Threading.Tasks;

namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    class MainViewModel : ObservableObject
    {
        /// <summary>
        /// Set by the most recently constructed MainViewModel and null before that.
        /// </summary>
        public static MainViewModel Instance { get; private set; }

        /// <summary>
        /// The home screen, set by the view when it is built; null until then.
        /// </summary>
        public static HomeView HomeView { get; set; }

        public RelayCommand HomeViewCommand { get; set; }
        public RelayCommand ServiceViewCommand { get; set; }
        public RelayCommand ModDiscoveryViewCommand { get; set; }
        public RelayCommand SettingsViewCommand { get; set; }
        public RelayCommand CloseViewCommand { get; set; }
        public RelayCommand OpenMatrixCommand { get; set; }
        public RelayCommand OpenVersionsCommand { get; set; }
        public RelayCommand OpenDebugCommand { get; set; }

        public ModDiscoveryViewModel ModDiscoveryVM { get; private set; }
        public ServiceViewModel ServiceVM { get; private set; }
        public HomeViewModel HomeVM { get; private set; }
        public SettingsViewModel SettingsVM { get; private set; }
        public MatrixConsoleView MatrixVM { get; private set; }
        public LauncherUpdateViewModel LauncherVM { get; private set; }
        /// <summary>
        /// Not built in the constructor; CallDebugger creates it once and then reuses it.
        /// </summary>
        public DebugViewModel DebugVM { get; private set; }

        private object _currentView;
        /// <summary>
        /// Typed as object so any view model or view can be shown. The setter has no equality
        /// check, so it notifies even when the same object is set again.
        /// </summary>
        public object CurrentView
        {
            get { return _currentView; }
            set 
            {
                _currentView = value;
                OnPropertyChanged();
            }
        }

        public MainViewModel()
        {
            Instance = this;

            HomeVM = new HomeViewModel();
            ServiceVM = new ServiceViewModel();
            ModDiscoveryVM = new ModDiscoveryViewModel();
            SettingsVM = new SettingsViewModel();
            MatrixVM = new MatrixConsoleView();
            LauncherVM = new LauncherUpdateViewModel();

            // Home is the first screen; with no subscribers yet, the notification does nothing.
            CurrentView = HomeVM;

            HomeViewCommand = new RelayCommand(o => {
                DiscordWorker.UpdateRpc(DiscordWorker.Start);
                CurrentView = HomeVM;
            });

            ServiceViewCommand = new RelayCommand(o => {
                // Reports the same Discord state as the Settings screen.
                DiscordWorker.UpdateRpc(DiscordWorker.Settings);
                CurrentView = ServiceVM;
            });

            ModDiscoveryViewCommand = new RelayCommand(o => {
                DiscordWorker.UpdateRpc(DiscordWorker.Discovery);
                CurrentView = ModDiscoveryVM;
            });

            SettingsViewCommand = new RelayCommand(o => {
                DiscordWorker.UpdateRpc(DiscordWorker.Settings);
                CurrentView = SettingsVM;
            });

            OpenMatrixCommand = new RelayCommand(o => {
                DiscordWorker.UpdateRpc(DiscordWorker.Gameupdate);
                CurrentView = MatrixVM;
            });

            OpenVersionsCommand = new RelayCommand(o => {
                CurrentView = LauncherVM;
            });

            // The static helper goes through Instance rather than through this object.
            OpenDebugCommand = new RelayCommand(o => CallDebugger());

            // Port mapping removal runs on a worker thread, and Shutdown is requested once it has
            // finished.
            CloseViewCommand = new RelayCommand(async o => {
                // Awaiting here keeps Shutdown from running until RemoveNat finishes; Work(true)
                // and the switch back to Home run on a pool thread.
                await Task.Run(async () =>
                {
                    MainWindow.Instance.Work(true);
                    await UPNPWorker.RemoveNat();
                    CurrentView = HomeVM;
                });

                // Only Shutdown is guarded; an exception from the worker block ends the handler
                // before this point.
                try
                {
                    Application.Current.Shutdown();
                }
                catch (Exception ex)
                {
                    Log.Print("Failed Close Launcher on Normal way...: " + ex.Message);
                }
            });
        }

        /// <summary>
        /// Unlike OpenMatrixCommand, creates a new MatrixConsoleView on each call instead of
        /// reusing MatrixVM.
        /// </summary>
        public static void OpenMatrix()
        {
            DiscordWorker.UpdateRpc(DiscordWorker.Gameupdate);
            if (Instance != null)
                Instance.CurrentView = new MatrixConsoleView();
        }

        /// <summary>
        /// A fresh instance, not the LauncherVM that OpenVersionsCommand shows.
        /// </summary>
        public static void OpenLauncherupdate()
        {
            if (Instance != null)
                Instance.CurrentView = new LauncherUpdateViewModel();
        }

        public static void CloseLauncherupdate()
        {
            if (Instance != null)
                Instance.CurrentView = Instance.HomeVM;
        }

        public static void OpenModbrowser()
        {
            if (Instance != null)
                Instance.CurrentView = Instance.ModDiscoveryVM;
        }

        /// <summary>
        /// This and OpenModManager show a newly created view object on every call.
        /// </summary>
        public static void OpenModInfo()
        {
            if (Instance != null)
                Instance.CurrentView = new ModInfoView();
        }

        public static void OpenModManager()
        {
            if (Instance != null)
                Instance.CurrentView = new MyModmanager();
        }

        public static void CallDebugger()
        {
            if (Instance != null)
            {
                if (Instance.DebugVM == null)
                    Instance.DebugVM = new DebugViewModel();

                Instance.CurrentView = Instance.DebugVM;
            }

            DiscordWorker.UpdateRpc(DiscordWorker.ErrorCollecting);
        }

        /// <summary>
        /// Has no Instance check, so reading it before any MainViewModel exists throws
        /// NullReferenceException.
        /// </summary>
        public static object GetCurrentview
        {
            get { return Instance.CurrentView; }
        }
    }

    /// <summary>
    /// Event data pairing message text with an integer Type.
    /// </summary>
    public class ModMessage : EventArgs
    {
        public string Message { get; set; }
        public int Type { get; set; }
    }
}
