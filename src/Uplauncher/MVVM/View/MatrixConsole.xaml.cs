/*
 * Runs the game file check on a background thread and turns its static events into a coloured
 * console log and two progress bars. Each handler casts the event args to Progress or
 * Matrixmessage and passes the fields to a writer method. That method re-invokes itself through
 * the Dispatcher when it is called off the UI thread. Filecheck events drive DownloadProgress and
 * the status line, while Download events drive TotalProgress and add a speed.
 */
using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using ObroNo.Uplauncher.Core.Gameupdate;

namespace ObroNo.Uplauncher.MVVM.View
{
    /// <summary>
    /// Interaktionslogik für MatrixConsole.xaml
    /// </summary>
    public partial class MatrixConsole : UserControl
    {

        public MatrixConsole()
        {
            InitializeComponent();

            // Handlers are attached before the worker starts so early messages and progress are
            // not lost. The events are static, so a view that leaves the window lets go of them.
            Filecheck.ConsoleEvent += OnMessage;
            Filecheck.FileCheck += OnFilecheck;
            Filecheck.Download += OnDownload;
            Unloaded += (s, e) => { Filecheck.ConsoleEvent -= OnMessage; Filecheck.FileCheck -= OnFilecheck; Filecheck.Download -= OnDownload; };
            TotalProgress.Value = 0;
            DownloadProgress.Value = 0;
            DownloadProgressText.Text = "";

            // A background thread does not keep the process alive, so closing the window ends the
            // check with it.
            Thread workerThread = new Thread(Filecheck.Init) { IsBackground = true };
            workerThread.Start();
        }

        private void OnDownload(object sender, EventArgs e)
        {
            // The cast assumes Download is raised with Progress args; any other EventArgs type
            // throws InvalidCastException here.
            var progress = (Progress)e;

            WriteCurrentDownload(progress.Value, progress.Maximal, progress.Message, progress.Message2, progress.Speed);
        }

        private void OnFilecheck(object sender, EventArgs e)
        {
            Progress progress = (Progress) e;

            // Unlike downloads, the check writes its own state into the progress text under the
            // bar.
            WriteCurrentProgress(progress.Value, progress.Maximal, progress.Message, progress.Message2);
        }

        private void OnMessage(object sender, EventArgs e)
        {
            var message = (Matrixmessage) e;
            Writematrix(message.Message, message.Type);
        }

        public void Writematrix(string message, int messagetype)
        {
            // Dispatcher.Invoke is synchronous, so the worker waits until the line is added, and
            // messages appear in the order they were raised.
            if (!Dispatcher.CheckAccess())
                Dispatcher.Invoke(new Action<string, int>(Writematrix), message, messagetype);
            else
            { 
                TextBlock newmsg = new TextBlock();
                // A type outside 0 to 5 adds no Run, so an empty line is still written.
                switch (messagetype)
                {
                    case 0: //info
                        newmsg.Inlines.Add(new Run(message) { Foreground = Brushes.Orange });
                        break;
                    case 1: //ok
                        newmsg.Inlines.Add(new Run(message) { Foreground = Brushes.Green });
                        break;
                    case 2: //warning
                        newmsg.Inlines.Add(new Run(message) { Foreground = Brushes.Red });
                        break;
                    case 3: //ok2
                        newmsg.Inlines.Add(new Run(message) { Foreground = Brushes.DarkGreen });
                        break;
                    case 4: //warning2
                        newmsg.Inlines.Add(new Run(message) { Foreground = Brushes.DarkRed });
                        break;
                    case 5: //Launcher
                        newmsg.Inlines.Add(new Run(message) { Foreground = Brushes.Wheat });
                        break;

                }
                MatrixConsoleTextbox.Inlines.Add(newmsg);
                MatrixConsoleTextbox.Inlines.Add("\n");
                // Scrolling after each line keeps the newest message in view.
                ScrollView.ScrollToEnd();
            }
        }


        public void WriteCurrentProgress(double value, double maximal, string state, string state2)
        {
            if (!Dispatcher.CheckAccess())
                Dispatcher.Invoke(new Action<double, double, string, string>(WriteCurrentProgress), value, maximal, state, state2);
            else
            {
                DownloadProgress.Value = value;
                DownloadProgress.Maximum = maximal;
                DownloadProgressText.Text = state;
                StatusText.Text = "Status: " + state2;
            }
        }

        public void WriteCurrentDownload(double value, double maximal, string state, string state2, string speed)
        {
            if (!Dispatcher.CheckAccess())
                Dispatcher.Invoke(new Action<double, double, string, string, string>(WriteCurrentDownload), value, maximal, state, state2, speed);
            else
            {
                TotalProgress.Value = value;
                TotalProgress.Maximum = maximal;
                // Download progress replaces the state text with a fixed label instead of showing
                // state.
                DownloadProgressText.Text = "Filecheck Done";
                // For example, state2 "Downloading" and speed "2 MB/s" give "Status: Downloading
                // at ↓2 MB/s".
                StatusText.Text = "Status: " + state2 + " at ↓" + speed;
            }
        }
    }
}
