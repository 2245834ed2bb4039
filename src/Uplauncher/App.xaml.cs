/*
 * Removes the installer, then sets the UI culture of the starting thread. A culture name saved in
 * lang.txt in DokumentsFolder wins. Without that file, the first word of the operating system's
 * English UI culture name picks one of six fixed cultures, and any other name falls back to en-EN.
 * Failures in the language steps never leave the constructor: a rejected fixed culture is logged
 * to langerror.txt, and anything else is swallowed.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using ObroNo.Uplauncher.Core;

namespace ObroNo.Uplauncher {
    public partial class App : Application {
        /// <summary>
        /// Installer removal runs outside the try, so only the language steps below are guarded.
        /// </summary>
        private App() {
            // Installer remove
            Core.Launcherupdater.Launcherupdater.DeleteInstaller();
            try {
                // Language
                var lang = System.Globalization.CultureInfo.CurrentUICulture.EnglishName;
                // For example "German (Germany)" splits to "German" and selects de-DE, while a
                // name without a space is matched whole.
                var splitstr = lang.Split(' ');
                if (File.Exists(Constans.DokumentsFolder+"lang.txt")) {
                    // The file's whole text is taken as the culture name; a name CultureInfo
                    // rejects reaches the outer catch, which leaves the thread's culture
                    // unchanged.
                    var userlang = File.ReadAllText(Constans.DokumentsFolder+"/lang.txt");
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
                        // If writing this file fails, the outer catch is reached and the en-EN
                        // fallback below is skipped.
                        File.WriteAllText(Constans.DokumentsFolder+"langerror.txt","Failed Parse OSLang: "+lang);
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-EN");
                    }
                }
            } catch (Exception) {
            }
        }
    }
}
