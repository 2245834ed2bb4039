/*
 * A WPF user control that lists installed mods one page at a time in six fixed rows, each with a
 * text line and an uninstall button. Every redraw runs the same sequence: ClearScreen hides all
 * rows, MyModmanagerModel.BuildList loads the current page into Usermods, and BuildList(i) shows
 * rows 0 to Usermods.Count - 1. The page number, the page's entries and the Refresh event are
 * static on MyModmanagerModel, so this control keeps no list state of its own. Paging buttons
 * change Page and redraw, and Refresh redraws from a thread the model picks.
 */
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.MVVM.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ObroNo.Uplauncher.MVVM.View
{
    /// <summary>
    /// Logica di interazione per MyModmanager.xaml
    /// </summary>
    public partial class MyModmanager : UserControl
    {
        public MyModmanager()
        {
            InitializeComponent();

            // The model's Refresh event is static, so the control listens only while it is shown.
            Loaded += (s, e) => MyModmanagerModel.Refresh += OnRefresh;
            Unloaded += (s, e) => MyModmanagerModel.Refresh -= OnRefresh;

            // The first fill runs here, before Loaded, so the rows are filled before the control
            // is first shown. Unlike OnRefresh it leaves NextPageButton alone, and unlike the
            // paging handlers it does not set Modpagelist.
            ClearScreen();
            MyModmanagerModel.BuildList(MyModmanagerModel.Page);
            for (int i = 0; i < MyModmanagerModel.Usermods.Count; i++)
                BuildList(i);
        }

        private void OnRefresh(object sender, EventArgs e)
        {
            // Refresh may be raised off the UI thread, and WPF throws if a control is touched from
            // another thread. Invoke runs this same method again on the UI thread and blocks until
            // it finishes, and the early return stops the calling thread from going on to touch
            // the controls.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action<object, EventArgs>(OnRefresh), sender, e);
                return;
            }

            ClearScreen();
            MyModmanagerModel.BuildList(MyModmanagerModel.Page);
            for (int i = 0; i < MyModmanagerModel.Usermods.Count; i++)
                BuildList(i);

            // When the page holds at least five entries, NextPageButton is enabled, and its
            // visibility is then taken from that flag through Utils.GetVisibility.
            if (MyModmanagerModel.Usermods.Count >= 5)
            {
                NextPageButton.IsEnabled = true;
                NextPageButton.Visibility = Utils.GetVisibility(NextPageButton.IsEnabled);

                NextPageButton.IsEnabled = true;
                NextPageButton.Visibility = Utils.GetVisibility(NextPageButton.IsEnabled);
            }
        }

        private void Mod1deinstall(object sender, RoutedEventArgs e)
        {
            // SelectedMod holds the row slot on the current page (0 to 5), the same index that
            // Deinstallmod takes into the page's Usermods list.
            MyModmanagerModel.SelectedMod = 0;
            MyModmanagerModel.Deinstallmod(0);
        }

        private void Mod2deinstall(object sender, RoutedEventArgs e)
        {
            MyModmanagerModel.SelectedMod = 1;
            MyModmanagerModel.Deinstallmod(1);
        }

        private void Mod3deinstall(object sender, RoutedEventArgs e)
        {
            MyModmanagerModel.SelectedMod = 2;
            MyModmanagerModel.Deinstallmod(2);
        }

        private void Mod4deinstall(object sender, RoutedEventArgs e)
        {
            MyModmanagerModel.SelectedMod = 3;
            MyModmanagerModel.Deinstallmod(3);
        }

        private void Mod5deinstall(object sender, RoutedEventArgs e)
        {
            MyModmanagerModel.SelectedMod = 4;
            MyModmanagerModel.Deinstallmod(4);
        }

        private void Mod6deinstall(object sender, RoutedEventArgs e)
        {
            MyModmanagerModel.SelectedMod = 5;
            MyModmanagerModel.Deinstallmod(5);
        }

        private void Back(object sender, RoutedEventArgs e)
        {
            // Page stays on the model, so when this view is built again it opens on the page that
            // was last shown.
            MainViewModel.OpenModbrowser();
        }

        private void Nextpage(object sender, RoutedEventArgs e)
        {
            // Clearing first matters when the new page has fewer entries than the old one. With 13
            // mods in rows of six, page 2 holds one mod, so only row 0 is shown again and rows 1
            // to 5 stay hidden.
            ClearScreen();
            // Page only advances while it is below (Totalmods - 1) / MaxRow, the last page that
            // holds a mod. With 13 mods that limit is 2, so pages 0, 1 and 2 are reachable; with 12
            // it is 1.
            if (MyModmanagerModel.Page < (ModInfoViewModel.Totalmods - 1) / MyModmanagerModel.MaxRow)
                MyModmanagerModel.Page++;
            MyModmanagerModel.BuildList(MyModmanagerModel.Page);
            for (int i = 0; i < MyModmanagerModel.Usermods.Count; i++)
                BuildList(i);
            // The label is 1-based and shows the page count from the same formula. With 13 mods
            // and a MaxRow of 6, page index 1 gives "-2/3-".
            Modpagelist.Text = "-" + (MyModmanagerModel.Page + 1) + "/" + ((ModInfoViewModel.Totalmods - 1) / MyModmanagerModel.MaxRow + 1) + "-";
        }

        private void Lastpage(object sender, RoutedEventArgs e)
        {
            ClearScreen();
            // The else branch also resets a negative Page to 0, so going back from page 0 redraws
            // page 0 rather than moving below it.
            if (MyModmanagerModel.Page >= 1)
                MyModmanagerModel.Page--;
            else
                MyModmanagerModel.Page = 0;
            MyModmanagerModel.BuildList(MyModmanagerModel.Page);
            for (int i = 0; i < MyModmanagerModel.Usermods.Count; i++)
                BuildList(i);
            Modpagelist.Text = "-" + (MyModmanagerModel.Page + 1) + "/" + ((ModInfoViewModel.Totalmods - 1) / MyModmanagerModel.MaxRow + 1) + "-";
        }

        /// <summary>
        /// Row is a slot from 0 to 5 and indexes Usermods directly, so Usermods must hold at
        /// least Row + 1 entries. Callers guarantee this by looping up to Usermods.Count. Any
        /// slot above 5 matches no case and is ignored.
        /// </summary>
        private void BuildList(int Row)
        {
            // Each case fills the _modinstalled_ resource template with four values in order:
            // Name, Installed, Version, and the yes/no text that GetGame gives for Packed. It then
            // enables the row's uninstall button and text. Visibility is then taken from
            // IsEnabled, so each element is shown exactly when it is enabled.
            switch (Row)
            {
                case 0:
                    ModInstalled1.Text = string.Format(Properties.Resources._modinstalled_, MyModmanagerModel.Usermods[Row].Name, MyModmanagerModel.Usermods[Row].Installed, MyModmanagerModel.Usermods[Row].Version, GetGame(MyModmanagerModel.Usermods[Row].Packed));
                    ModDeinstall1.IsEnabled = true;
                    ModDeinstall1.Visibility = Utils.GetVisibility(ModDeinstall1.IsEnabled);

                    ModInstalled1.IsEnabled = true;
                    ModInstalled1.Visibility = Utils.GetVisibility(ModInstalled1.IsEnabled);
                    break;
                case 1:
                    ModInstalled2.Text = string.Format(Properties.Resources._modinstalled_, MyModmanagerModel.Usermods[Row].Name, MyModmanagerModel.Usermods[Row].Installed, MyModmanagerModel.Usermods[Row].Version, GetGame(MyModmanagerModel.Usermods[Row].Packed));
                    ModDeinstall2.IsEnabled = true;
                    ModDeinstall2.Visibility = Utils.GetVisibility(ModDeinstall2.IsEnabled);

                    ModInstalled2.IsEnabled = true;
                    ModInstalled2.Visibility = Utils.GetVisibility(ModInstalled2.IsEnabled);
                    break;
                case 2:
                    ModInstalled3.Text = string.Format(Properties.Resources._modinstalled_, MyModmanagerModel.Usermods[Row].Name, MyModmanagerModel.Usermods[Row].Installed, MyModmanagerModel.Usermods[Row].Version, GetGame(MyModmanagerModel.Usermods[Row].Packed));
                    ModDeinstall3.IsEnabled = true;
                    ModDeinstall3.Visibility = Utils.GetVisibility(ModDeinstall3.IsEnabled);

                    ModInstalled3.IsEnabled = true;
                    ModInstalled3.Visibility = Utils.GetVisibility(ModInstalled3.IsEnabled);
                    break;
                case 3:
                    ModInstalled4.Text = string.Format(Properties.Resources._modinstalled_, MyModmanagerModel.Usermods[Row].Name, MyModmanagerModel.Usermods[Row].Installed, MyModmanagerModel.Usermods[Row].Version, GetGame(MyModmanagerModel.Usermods[Row].Packed));
                    ModDeinstall4.IsEnabled = true;
                    ModDeinstall4.Visibility = Utils.GetVisibility(ModDeinstall4.IsEnabled);

                    ModInstalled4.IsEnabled = true;
                    ModInstalled4.Visibility = Utils.GetVisibility(ModInstalled4.IsEnabled);
                    break;
                case 4:
                    ModInstalled5.Text = string.Format(Properties.Resources._modinstalled_, MyModmanagerModel.Usermods[Row].Name, MyModmanagerModel.Usermods[Row].Installed, MyModmanagerModel.Usermods[Row].Version, GetGame(MyModmanagerModel.Usermods[Row].Packed));
                    ModDeinstall5.IsEnabled = true;
                    ModDeinstall5.Visibility = Utils.GetVisibility(ModDeinstall5.IsEnabled);

                    ModInstalled5.IsEnabled = true;
                    ModInstalled5.Visibility = Utils.GetVisibility(ModInstalled5.IsEnabled);
                    break;
                case 5:
                    ModInstalled6.Text = string.Format(Properties.Resources._modinstalled_, MyModmanagerModel.Usermods[Row].Name, MyModmanagerModel.Usermods[Row].Installed, MyModmanagerModel.Usermods[Row].Version, GetGame(MyModmanagerModel.Usermods[Row].Packed));
                    ModDeinstall6.IsEnabled = true;
                    ModDeinstall6.Visibility = Utils.GetVisibility(ModDeinstall6.IsEnabled);

                    ModInstalled6.IsEnabled = true;
                    ModInstalled6.Visibility = Utils.GetVisibility(ModInstalled6.IsEnabled);
                    break;
            }
        }

        /// <summary>
        /// Every element in all six rows is disabled and hidden, whatever the current page holds.
        /// Any redraw must call this before BuildList, because BuildList only turns rows on, so a
        /// row without an entry would otherwise keep the previous page's text and a live uninstall
        /// button.
        /// </summary>
        private void ClearScreen()
        {
            ModDeinstall1.IsEnabled = false;
            ModDeinstall1.Visibility = Utils.GetVisibility(ModDeinstall1.IsEnabled);

            ModInstalled1.IsEnabled = false;
            ModInstalled1.Visibility = Utils.GetVisibility(ModInstalled1.IsEnabled);

            ModDeinstall2.IsEnabled = false;
            ModDeinstall2.Visibility = Utils.GetVisibility(ModDeinstall2.IsEnabled);

            ModInstalled2.IsEnabled = false;
            ModInstalled2.Visibility = Utils.GetVisibility(ModInstalled2.IsEnabled);

            ModDeinstall3.IsEnabled = false;
            ModDeinstall3.Visibility = Utils.GetVisibility(ModDeinstall3.IsEnabled);

            ModInstalled3.IsEnabled = false;
            ModInstalled3.Visibility = Utils.GetVisibility(ModInstalled3.IsEnabled);

            ModDeinstall4.IsEnabled = false;
            ModDeinstall4.Visibility = Utils.GetVisibility(ModDeinstall4.IsEnabled);

            ModInstalled4.IsEnabled = false;
            ModInstalled4.Visibility = Utils.GetVisibility(ModInstalled4.IsEnabled);

            ModDeinstall5.IsEnabled = false;
            ModDeinstall5.Visibility = Utils.GetVisibility(ModDeinstall5.IsEnabled);

            ModInstalled5.IsEnabled = false;
            ModInstalled5.Visibility = Utils.GetVisibility(ModInstalled5.IsEnabled);

            ModDeinstall6.IsEnabled = false;
            ModDeinstall6.Visibility = Utils.GetVisibility(ModDeinstall6.IsEnabled);

            ModInstalled6.IsEnabled = false;
            ModInstalled6.Visibility = Utils.GetVisibility(ModInstalled6.IsEnabled);
        }

        /// <summary>
        /// Turns the Packed flag into the localized yes or no text for the row template, so the
        /// text follows the resource language and not a hard-coded word.
        /// </summary>
        private string GetGame(bool state)
        {
            if (state)
            {
                return Properties.Resources._yes_;
            }

            return Properties.Resources._no_;
        }
    }
}
