/*
 * Lets the user sign in to a remote save service, then upload the local save folder as a zip or
 * download and unpack the stored zip into it. Login state and the last save-info reply are kept in
 * static BackgroundWorker fields, so OnLogged can rebuild the UI from them at any time. Uploadsave
 * and Downloadsave run on thread-pool tasks started by the button handlers. Continuations on the
 * UI context clear the busy indicator and report failures. After an upload, Update marshals back
 * to the dispatcher so OnLogged can redraw with the fresh save info.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Properties;


namespace ObroNo.Uplauncher.MVVM.View
{
    /// <summary>
    /// Interaktionslogik für ServiceView.xaml
    /// </summary>
    public partial class ServiceView : UserControl
    {
        public ServiceView()
        {
            InitializeComponent();

            //Load Last Username
            Accountname.Text = Database.p2Database.Usersettings.Accountname;

            // Tries a login at construction with the stored credentials; sender and e are not used
            // by Onlogin, so nulls are passed.
            Onlogin(null, null);

            //Add events for Login UI
            Accountpassword.TextChanged += OnPasswd;
            Accountname.TextChanged += OnName;


            // Onlogin does nothing, including no OnLogged call, when a login already succeeded, so
            // this call makes a fresh view match the existing state.
            OnLogged();
        }

        private void OnName(object sender, TextChangedEventArgs e)
        {
            // TextBox.ToString() yields the type name, ": " and the text, so stripping that prefix
            // leaves only the typed name, which is stored on every keystroke.
            Database.p2Database.Usersettings.Accountname = e.OriginalSource.ToString().Replace("System.Windows.Controls.TextBox: ", "");
        }
        private void OnPasswd(object sender, TextChangedEventArgs e)
        {
            Database.p2Database.Usersettings.Accountpassword = e.OriginalSource.ToString().Replace("System.Windows.Controls.TextBox: ", "");
        }

        private void EnableTrace(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable; an indeterminate (null) state turns deep logging off.
            BackgroundWorker.DeepLogging = ((CheckBox)e.Source).IsChecked.GetValueOrDefault();
        }

        /// <summary>
        /// The login is a blocking HTTP call made on the UI thread.
        /// </summary>
        private void Onlogin(object sender, RoutedEventArgs e)
        {

            //Check if already Logged
            if (!BackgroundWorker.CloudLogged)
            {
                try
                {
                    using (WebClient loginClient = new WebClient())
                    {
                        loginClient.Headers.Add("User-Agent", "Cloud Login");
                        String Login = "https://cdn.savecloud.example/Requests/login.php?u=" + Uri.EscapeDataString(Database.p2Database.Usersettings.Accountname) + "&p=" + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(Database.p2Database.Usersettings.Accountpassword)));
                        // Only a reply of exactly "Logged" counts as success; any other reply
                        // leaves CloudLogged false without logging anything.
                        if (loginClient.DownloadString(Login) == "Logged")
                        {
                            //Download Savegame Infos
                            using var infoClient = new WebClient();
                            infoClient.Headers.Add("User-Agent", "Savegameinfo");
                            String SaveInfo = "https://cdn.savecloud.example/Requests/saveinfo.php?u=" + Uri.EscapeDataString(Database.p2Database.Usersettings.Accountname) + "&p=" + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(Database.p2Database.Usersettings.Accountpassword)));

                            // CloudResult is written before CloudLogged is set, so OnLogged never
                            // sees the flag without save info.
                            BackgroundWorker.CloudResult = infoClient.DownloadString(SaveInfo);
                            BackgroundWorker.CloudLogged = true;

                        }
                    }

                }
                catch (Exception ex)
                {
                    // Network or server errors are only logged, and OnLogged below still resets
                    // the UI to the signed-out layout.
                    Log.Print("Failed Login on Cloud: " + ex.Message);
                }
                OnLogged();


            }


        }


        private void OnUpload(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows the busy indicator before the background work starts; the continuation
                // below turns it off.
                MainWindow.Instance.Work(true);

                // The busy indicator goes off, and a failure is shown, once the upload has ended.
                Task.Run(Uploadsave).ContinueWith(t =>
                {
                    MainWindow.Instance.Work(false);
                    if (t.IsFaulted)
                    {
                        Log.Print("Task(ServiceView.OnUpload)::IsFaulted");
                        MessageBox.Show("Upload failed, check the logs", "Project Paradise 2", MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Temporary status text; OnLogged later replaces it when Uploadsave calls Update
                // after a successful upload.
                LoggedCloud.Text = " Uploading new Cloudsavegame";

            }
            catch (Exception ex)
            {
                Log.Print("Failed Upload Savegame: " + ex.Message);
                MessageBox.Show("Upload failed, check the logs", "Project Paradise 2", MessageBoxButton.OK, MessageBoxImage.Error);

            }
        }
        private void OnDownload(object sender, RoutedEventArgs e)
        {
            try
            {
                MainWindow.Instance.Work(true);
                // CloudResult is a "|"-separated reply; for "a|b", index 0 is "a" and index 1 is
                // "b", and fewer than two parts throw here into the catch below.
                var newresult = BackgroundWorker.CloudResult.Split("|");


                LoggedCloud.Text = string.Format(Properties.Resources._cloudlogged_, newresult[0], newresult[1]) + " Download";
                // The rest runs on this thread once the download has ended, and tells how it went.
                Task.Run(Downloadsave).ContinueWith(t =>
                {
                    MainWindow.Instance.Work(false);
                    // Re-reads CloudResult to restore the status line without the " Download"
                    // suffix, whether or not the task failed.
                    var newresult1 = BackgroundWorker.CloudResult.Split("|");


                    LoggedCloud.Text = string.Format(Properties.Resources._cloudlogged_, newresult1[0], newresult1[1]);

                    if (t.IsFaulted)
                    {
                        Log.Print("Task(ServiceView.OnDownload)::IsFaulted");
                        MessageBox.Show("Download failed, check the logs", "Project Paradise 2", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    MessageBox.Show("Savegame Downloadet", "Project Paradise 2", MessageBoxButton.OK, MessageBoxImage.Information);
                }, TaskScheduler.FromCurrentSynchronizationContext());

            }
            catch (Exception ex)
            {
                Log.Print("Failed Download Savegame: " + ex.Message);
                MessageBox.Show("Download failed, check the logs", "Project Paradise 2", MessageBoxButton.OK, MessageBoxImage.Error);

            }
        }


        private void OnLogged()
        {

            // Both branches toggle Visibility and IsEnabled together, so hidden controls also
            // cannot take input.
            if (BackgroundWorker.CloudLogged)
            {
                try
                {
                    // A missing or malformed CloudResult is swallowed by the empty catch, leaving
                    // the previous status text.
                    var newresult = BackgroundWorker.CloudResult.Split("|");

                    LoggedCloud.Text = string.Format(Properties.Resources._cloudlogged_, newresult[1]);
                }
                catch (Exception) { }


                // Signed in: the name and password inputs and the login button are hidden, and
                // only the upload and download buttons stay usable.
                Accountpassword.Visibility = Visibility.Hidden;
                Accountname.Visibility = Visibility.Hidden;
                Accountpassword.IsEnabled = false;
                Accountname.IsEnabled = false;

                AccountPasswordText.Visibility = Visibility.Hidden;
                AccountNameText.Visibility = Visibility.Hidden;
                AccountPasswordText.IsEnabled = false;
                AccountNameText.IsEnabled = false;

                OnLoginBTN.Visibility = Visibility.Hidden;
                OnLoginBTN.IsEnabled = false;

                DownloadBTN.Visibility = Visibility.Visible;
                DownloadBTN.IsEnabled = true;
                UploadBTN.Visibility = Visibility.Visible;
                UploadBTN.IsEnabled = true;
            }
            else
            {
                // Signed out: only the name box is re-enabled here, and the other login controls
                // keep whatever state they already had.
                DownloadBTN.Visibility = Visibility.Hidden;
                DownloadBTN.IsEnabled = false;
                UploadBTN.Visibility = Visibility.Hidden;
                UploadBTN.IsEnabled = false;

                Accountname.IsEnabled = true;
                Accountname.Visibility = Visibility.Visible;

                LoggedCloud.Text = "Project Paradise 2 Cloud";
            }

        }

        /// <summary>
        /// Runs on a thread-pool task; it rethrows after logging so the caller's continuation sees
        /// IsFaulted.
        /// </summary>
        private void Uploadsave()
        {

            try
            {
                if (!Directory.Exists(Constans.DokumentsFolder + @"Backups/"))
                {
                    Directory.CreateDirectory(Constans.DokumentsFolder + @"Backups/");
                }
                Log.Print("Cloud Save Creating.");

                // A zip left by an earlier failed upload is replaced.
                File.Delete(Constans.DokumentsFolder + @"Backups/Upload.zip");
                ZipFile.CreateFromDirectory(Constans.SaveFolder, Constans.DokumentsFolder + @"Backups/Upload.zip");
                using WebClient uploadClient = new WebClient();

                uploadClient.Headers.Add("Content-Type", "binary/octet-stream");

                // The whole zip is sent as a POST body with only the account name in the query.
                uploadClient.UploadFile("https://cdn.savecloud.example/Requests/Fileupload.php?u=" + Uri.EscapeDataString(Database.p2Database.Usersettings.Accountname), "POST", Constans.DokumentsFolder + @"Backups/Upload.zip");

                //Delete zip file
                File.Delete(Constans.DokumentsFolder + @"Backups/Upload.zip");
                Log.Print("Cloud Save Uploadet.");

                MessageBox.Show("Savegame Uploadet", "Project Paradise 2", MessageBoxButton.OK, MessageBoxImage.Information);


                // Fetches the save info again so the status line can show the new upload's
                // details.
                using (WebClient infoClient = new WebClient())
                {
                    infoClient.Headers.Add("User-Agent", "Savegameinfo");
                    String SaveInfo = "https://cdn.savecloud.example/Requests/saveinfo.php?u=" + Uri.EscapeDataString(Database.p2Database.Usersettings.Accountname) + "&p=" + Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(Database.p2Database.Usersettings.Accountpassword)));


                    BackgroundWorker.CloudResult = infoClient.DownloadString(SaveInfo);
                    Log.Print(BackgroundWorker.CloudResult);
                }



                // This method is not on the UI thread, so Update is used instead of calling
                // OnLogged directly.
                Update();

            }
            catch (Exception ex)
            {
                Log.Print("Failed Upload Savegame: " + ex.Message);
                throw;
            }


        }


        public void Update()
        {
            // Dispatcher.Invoke blocks the calling thread until the re-entered Update has finished
            // on the UI thread.
            if (!Dispatcher.CheckAccess()) // CheckAccess returns true if you're on the dispatcher thread
            {
                Dispatcher.Invoke(Update);
                return;
            }

            OnLogged();
        }
        /// <summary>
        /// Runs on a thread-pool task; any failure is logged and rethrown so the continuation in
        /// OnDownload reports it.
        /// </summary>
        private void Downloadsave()
        {
            try
            {
                MainWindow.Instance.Work(true);
                // The inner folders are only checked when the top-level folder was missing.
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Eden Games"))
                {
                    MainWindow.Instance.Work(true);
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Eden Games");

                    if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Eden Games/Test Drive Unlimited 2"))
                    {
                        MainWindow.Instance.Work(true);
                        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Eden Games/Test Drive Unlimited 2");

                        if (!Directory.Exists(Constans.SaveFolder))
                        {
                            MainWindow.Instance.Work(true);
                            Directory.CreateDirectory(Constans.SaveFolder);
                        }
                    }
                }

                MainWindow.Instance.Work(true);
                // The remote file name is the escaped account name plus "-Upload.zip", the same
                // name the download is saved under on the desktop.
                String url = "https://cdn.savecloud.example/Requests/savegames/" + Uri.EscapeDataString(Database.p2Database.Usersettings.Accountname) + "-Upload.zip";

                using (WebClient wc = new WebClient())
                {
                    // The desktop copy is built from the unescaped account name and stays there
                    // after extraction.
                    wc.DownloadFile(url, Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/" + Database.p2Database.Usersettings.Accountname + "-Upload.zip");

                    try
                    {
                        MainWindow.Instance.Work(true);
                        // The overwrite flag makes existing save files be replaced by the ones in
                        // the zip.
                        ZipFile.ExtractToDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/" + Database.p2Database.Usersettings.Accountname + "-Upload.zip", Constans.SaveFolder, true);
                    }
                    catch (Exception ex)
                    {
                        // Unpack errors are logged separately and then caught again by the outer
                        // handler, so both log lines appear.
                        Log.Print("Cloud Unpack Failed: " + ex.Message);
                        throw;
                    }


                }
                Log.Print("Cloud Savegame Downloadet");

            }
            catch (Exception ex)
            {
                Log.Print("No Uploadet Savegame: " + ex.Message);
                throw;
            }

        }

    }
}
