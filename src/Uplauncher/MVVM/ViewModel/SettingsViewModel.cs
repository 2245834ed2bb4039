/*
 * Declares the settings view model class, which has no members, next to the other view models.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Core.Launcherdatabase.Categories;
using ObroNo.Uplauncher.MVVM.View;
using MessageBox = System.Windows.MessageBox;

namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    class SettingsViewModel
    {
    }
}
