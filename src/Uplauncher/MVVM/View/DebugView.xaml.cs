/*
 * Shows the telnet debug console: the view resets its indicators, subscribes to
 * TelnetDebug.OnGetmessage and then enables debugging. Each message is moved onto the UI thread,
 * sets the connected indicator, and by its Status appends to or replaces the console text. Each
 * public setter re-invokes itself through the Dispatcher when called off the UI thread, and
 * Dispatcher.Invoke makes the caller wait until the UI thread has run it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ObroNo.Uplauncher.Core.Debug;

namespace ObroNo.Uplauncher.MVVM.View {
    public partial class DebugView : UserControl {
        /// <summary>
        /// Messages appended since the console text was last replaced; PrintMessage's clear branch
        /// sets it back to 0.
        /// </summary>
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
            // The cast assumes every OnGetmessage argument is a Debuginfo; any other EventArgs
            // throws here.
            Debuginfo debuginfo = (Debuginfo)e;
            this.SetConnected(debuginfo.Isconnected);
            if (debuginfo.Status.Equals(Core.Debug.Status.Started)) {
                // PrintMessage already flips Sending once, so with this second flip a Started
                // message leaves Sending as it was.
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
                // The four flips above return Sending to where it was; these two lines are what
                // hides it on disconnect.
                this.Sending.Visibility = Visibility.Hidden;
                this.Sending.IsEnabled = false;
            }
            if (debuginfo.Status.Equals(Core.Debug.Status.Message)) {
                this.Count++;
                // At the 500th message since the last replacement, this message replaces the whole
                // console text and Count restarts at 0, so the console holds at most 500 messages.
                if (this.Count >= 500) {
                    this.PrintMessage(debuginfo.Message, true);
                    return;
                } else {
                    this.PrintMessage(debuginfo.Message, false);
                }
            }
        }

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

        /// <summary>
        /// Clear replaces the console text with Message; otherwise Message is appended on a new
        /// line. Every call first flips Sending through SetReceiving.
        /// </summary>
        public void PrintMessage(string Message, bool Clear = false) {
            if (!base.Dispatcher.CheckAccess()) {
                base.Dispatcher.Invoke(new Action<string, bool>(this.PrintMessage), new object[] {
                    Message,
                    Clear
                });
                return;
            }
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
            // true shows Connected and hides NotConnected; false does the opposite and also flips
            // Sending through SetReceiving.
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
            this.SetReceiving(false);
        }

        public void SetWorking(bool status = false) {
            if (!base.Dispatcher.CheckAccess()) {
                base.Dispatcher.Invoke(new Action<bool>(this.SetWorking), new object[] {
                    status
                });
                return;
            }
            // Only false acts: it hides and disables Status, while true leaves Status as it is.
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
            // true makes a Hidden Sending visible and hides it in any other state; false hides a
            // Visible Sending and shows it in any other state. For example, Sending Hidden with
            // status false ends Visible.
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
