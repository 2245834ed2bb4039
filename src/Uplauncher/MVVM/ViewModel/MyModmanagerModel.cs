/*
 * Keeps a static, paged copy of the database's user mods for the mod manager and uninstalls them.
 * BuildList fills Usermods with one page. Deinstallmod takes a row on that page, confirms through
 * message boxes, deletes a packed mod's files inside the game directory, removes matching entries
 * from Database.p2Database.Usermods by name, saves the database and raises Refresh. Because Row
 * indexes the page, BuildList must have run for the current page before Deinstallmod is called.
 */
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Core.Launcherdatabase.Categories;
using ObroNo.Uplauncher.Core.PP2Mods;
using ObroNo.Uplauncher.MVVM.Model;
using ObroNo.Uplauncher.MVVM.View;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using IO = System.IO;

namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    class MyModmanagerModel
    {
        /// <summary>
        /// Raised with a null sender on every normal exit of Deinstallmod, so listeners can rebuild
        /// the page after a change or a cancel.
        /// </summary>
        public static EventHandler Refresh;
        /// <summary>
        /// Holds only the current page and is refilled by BuildList; removing a mod from the
        /// database does not update it until BuildList runs again.
        /// </summary>
        public static List<Gamemod> Usermods = new List<Gamemod>();
        /// <summary>
        /// MaxRow is the page size, so Page 2 with MaxRow 6 starts copying at database index 12.
        /// </summary>
        public static int Page = 0, MaxPage = 0, MaxRow = 6, SelectedMod = 0;

        /// <summary>
        /// Replaces Usermods with the MaxRow database entries from Page * MaxRow on; an offset past
        /// the end leaves the list empty.
        /// </summary>
        public static void BuildList(int Page)
        {
            Usermods.Clear();
            for (int I = Page * MaxRow; I < Database.p2Database.Usermods.Count && I < (Page + 1) * MaxRow; I++)
            {
                Usermods.Add(Database.p2Database.Usermods[I]);
            }
        }
      
        /// <summary>
        /// Row indexes the paged Usermods list, not the database list; database entries are
        /// matched by Name.
        /// </summary>
        public static void Deinstallmod(int Row)
        {
            // Packed mods carry a file list the launcher can delete, while unpacked mods are only
            // taken out of the list.
            if (Usermods[Row].Packed)
            {
                Log.PrintMod("[MOD]Begin removing Packed Mod ", Usermods[Row].Name);
                var answer = MessageBox.Show(string.Format(Properties.Resources._packeddeinstall_, Usermods[Row].Name), Properties.Resources._modmanager_, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (answer.Equals(MessageBoxResult.Yes))
                {// Deinstall Mod and Files
                    try
                    {
                        // If the game directory is missing, no files are deleted, but the entry is
                        // still removed from the list further down.
                        if (IO.Directory.Exists(Database.p2Database.Usersettings.Gamedirectory))
                        {
                            for (int i = 0; i < Usermods[Row].Files.Count; i++)
                            {
                                // GetFullPath resolves ".." segments, so a stored path such as
                                // "../x.dll" points above the game directory and is skipped by the
                                // check below.
                                string modFile = IO.Path.GetFullPath(Database.p2Database.Usersettings.Gamedirectory + @"/" + Usermods[Row].Files[i].FilePath);
                                if (!IsInsideDirectory(Database.p2Database.Usersettings.Gamedirectory, modFile))
                                {
                                    Log.PrintMod("[MOD]Skip Mod File outside Game Directory: " + Usermods[Row].Files[i].FilePath, Usermods[Row].Name);
                                    continue;
                                }
                                // Files already gone are passed over without a message.
                                if (File.Exists(modFile))
                                {
                                    File.Delete(modFile);
                                    Log.PrintMod("[MOD]Remove Mod File: " + Usermods[Row].Files[i].FilePath, Usermods[Row].Name);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The second dialog asks whether to drop the entry despite the error; Yes
                        // removes it here and then falls through to the common removal, save and
                        // confirmation below.
                        answer = MessageBox.Show(string.Format(Properties.Resources._deinstallfailed_, Usermods[Row].Name, ex.Message), Properties.Resources._modmanager_, MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (answer.Equals(MessageBoxResult.Yes))
                        {
                            for (int i = 0; i < Database.p2Database.Usermods.Count; i++)
                            {
                                if (Database.p2Database.Usermods[i].Name.Equals(Usermods[Row].Name))
                                {
                                    Database.p2Database.Usermods.RemoveAt(i);
                                    Log.PrintMod("[MOD]Failed Remove Mod from List: " + Usermods[Row].Name + " Error: " + ex.Message, Usermods[Row].Name);
                                }
                            }
                        }
                        else
                        {
                            // No keeps the mod in the list.
                            Refresh?.Invoke(null, new EventArgs());
                            return;
                        }
                    }
                    // Runs after the files are removed, or after a failure the user chose to
                    // remove anyway, so the entry leaves the list even when some files remain.
                    for (int i = 0; i < Database.p2Database.Usermods.Count; i++)
                    {
                        if (Database.p2Database.Usermods[i].Name.Equals(Usermods[Row].Name))
                        {
                            Database.p2Database.Usermods.RemoveAt(i);
                            Log.PrintMod("[MOD]Remove Mod from List: " + Usermods[Row].Name, Usermods[Row].Name);
                        }
                    }
                    // Usermods[Row] is still valid for the messages below, because the page list
                    // is not rebuilt until a Refresh listener does so.
                    Database.SaveDatabase();
                    MessageBox.Show(string.Format(Properties.Resources._deinstalldone_, Usermods[Row].Name), Properties.Resources._modmanager_, MessageBoxButton.OK, MessageBoxImage.Information);
                    Log.PrintMod("[MOD]Mod and Files Removed ", Usermods[Row].Name);

                }
            }
            else
            {
                Log.PrintMod("[MOD]Mod is not Packed can't remove it, User has to do it Self! ", Usermods[Row].Name);
                var answer = MessageBox.Show(string.Format(Properties.Resources._packeddeinstall_, Usermods[Row].Name), Properties.Resources._modmanager_, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (answer.Equals(MessageBoxResult.Yes))
                {// Deinstall only Mod
                    try
                    {
                        // Entries are matched by Name, so any database entry sharing the selected
                        // mod's name is a candidate for removal.
                        for (int i = 0; i < Database.p2Database.Usermods.Count; i++)
                        {
                            if (Database.p2Database.Usermods[i].Name.Equals(Usermods[Row].Name))
                            {
                                Database.p2Database.Usermods.Remove(Database.p2Database.Usermods[i]);
                                Log.PrintMod("[MOD]Remove Mod from List: " + Usermods[Row].Name, Usermods[Row].Name);
                            }
                        }
                        MessageBox.Show(string.Format(Properties.Resources._deinstalldone_, Usermods[Row].Name), Properties.Resources._modmanager_, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format(Properties.Resources._deinstallfailed_, Usermods[Row].Name, ex.Message), Properties.Resources._modmanager_, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    }
                    // Saved whether or not the removal above threw.
                    Database.SaveDatabase();
                }
            }
            Refresh?.Invoke(null, new EventArgs());
        }

        /// <summary>
        /// fullPath must already be absolute, as Deinstallmod passes it. The base is normalized to
        /// exactly one trailing separator, so for base "C:\Game" the path "C:\Game2\a.dll" fails
        /// the prefix "C:\Game\", while "C:\Game\a.dll" passes; the comparison ignores case.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string fullPath)
        {
            string root = IO.Path.GetFullPath(baseDirectory).TrimEnd(IO.Path.DirectorySeparatorChar, IO.Path.AltDirectorySeparatorChar) + IO.Path.DirectorySeparatorChar;
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
