using System.Windows;
using System.Windows.Controls;
using ObroNo.Uplauncher.MVVM.ViewModel;

namespace ObroNo.Uplauncher.MVVM.View
{
    /// <summary>
    /// Shows the mod chosen in the mod browser.
    /// </summary>
    public partial class ModInfoView : UserControl
    {
        public ModInfoView()
        {
            InitializeComponent();
            DataContext = ModInfoViewModel.SelectedMod;
        }

        private void Back(object sender, RoutedEventArgs e)
        {
            MainViewModel.OpenModbrowser();
        }
    }
}
