/*
 * Stateless view model whose constructor does nothing.
 */
namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    internal class LauncherselfupdateViewModel
    {
        public LauncherselfupdateViewModel()
        {

        }
    }
}
