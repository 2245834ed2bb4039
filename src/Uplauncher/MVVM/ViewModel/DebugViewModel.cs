/*
 * Stateless view model that MainViewModel.CallDebugger creates lazily and shows.
 */
namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    internal class DebugViewModel
    {
        public DebugViewModel()
        {

        }
    }
}
