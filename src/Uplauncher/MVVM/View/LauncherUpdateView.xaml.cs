/*
 * Shows the local and live launcher versions and an optional message from a pipe-separated string,
 * then either closes the prompt or starts the self-update by switching the main view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.MVVM.ViewModel;

namespace ObroNo.Uplauncher.MVVM.View
{
    /// <summary>
    /// Interaktionslogik für LauncherUpdateView.xaml
    /// </summary>
    public partial class LauncherUpdateView : UserControl
    {
        public LauncherUpdateView()
        {
            InitializeComponent();

            // Split always yields at least one element, so parts[0] exists even without a pipe;
            // for example "1.8|Fixes" gives live version 1.8 and the message Fixes.
            string[] parts = BackgroundWorker.VersionsNews.Split("|", StringSplitOptions.None);
            Localversion.Text += ": " + "1.7";
            Liveversion.Text += ": " + parts[0];

            if (parts.Length > 1)
                LauncherMessage.Text = parts[1];
        }

        private void SkipUpdate(object sender, RoutedEventArgs e)
        {
            MainViewModel.CloseLauncherupdate();
        }

        private void DoUpdate(object sender, RoutedEventArgs e)
        {
            MainWindow.Instance.Work(true);
            MainViewModel.Instance.CurrentView = new LauncherselfupdateViewModel();
        }
    }
}
