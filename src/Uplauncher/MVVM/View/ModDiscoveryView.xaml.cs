using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.PP2Mods;
using ObroNo.Uplauncher.MVVM.ViewModel;

namespace ObroNo.Uplauncher.MVVM.View
{
    /// <summary>
    /// The mod browser: the online mods, the way to the mod manager and the chosen mod's info.
    /// </summary>
    public partial class ModDiscoveryView : UserControl
    {
        public ModDiscoveryView()
        {
            InitializeComponent();
            // The list loads on a worker thread, so a slow server does not block the UI.
            new Thread(LoadMods) { IsBackground = true }.Start();
        }

        private void LoadMods()
        {
            try
            {
                var mods = ModDiscoveryViewModel.GetMods().data;
                Dispatcher.Invoke(() => Modlist.ItemsSource = mods);
            }
            catch (Exception ex)
            {
                Log.Print("[MOD]Failed load Modlist: " + ex.Message);
                Dispatcher.Invoke(() => StatusText.Text = Properties.Resources._noresponse_);
            }
        }

        private void OpenModManager(object sender, RoutedEventArgs e)
        {
            MainViewModel.OpenModManager();
        }

        private void OpenModInfo(object sender, RoutedEventArgs e)
        {
            if (Modlist.SelectedItem is ModInfo mod)
            {
                ModInfoViewModel.SelectedMod = mod;
                MainViewModel.OpenModInfo();
            }
        }
    }
}
