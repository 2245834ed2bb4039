/*
 * Starts the launcher self-update when the view is built and mirrors its progress: each OnUpdate
 * event is marshalled to the UI thread, which then reads received, total and percent from the
 * updater.
 */
using System;
using System.Windows.Controls;
using ObroNo.Uplauncher.Core.Launcherupdater;

namespace ObroNo.Uplauncher.MVVM.View
{
    /// <summary>
    /// Interaktionslogik für Launcherselfupdate.xaml
    /// </summary>
    public partial class Launcherselfupdate : UserControl
    {
        public Launcherselfupdate()
        {
            InitializeComponent();
            // The handler is attached before Runupdate so early progress events reach the view.
            Launcherupdater.OnUpdate += DoPrint;
            Launcherupdater.Runupdate();
        }

        void DoPrint(object sender, EventArgs e)
        {
            if (!Dispatcher.CheckAccess())
                Dispatcher.Invoke(new Action<object, EventArgs>(DoPrint), sender, e);
            else
                UpdateInfos();
        }

        private void UpdateInfos()
        {
            ProgressText.Text = Launcherupdater.Received + " / " + Launcherupdater.Total;
            TotalProgress.Value = Launcherupdater.Percent;
        }
    }
}
