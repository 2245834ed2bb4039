/*
 * Stateless view model that MainViewModel shows at start and on Home.
 */
using ObroNo.Uplauncher.Core;

namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    class HomeViewModel : ObservableObject
    {
        public HomeViewModel()
        {
        }
    }
}
