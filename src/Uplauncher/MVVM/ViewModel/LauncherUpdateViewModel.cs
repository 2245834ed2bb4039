/*
 * Stateless view model that MainViewModel shows for versions and launcher updates.
 */
namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    internal class LauncherUpdateViewModel
    {
        public LauncherUpdateViewModel()
        {

        }
    }
}
