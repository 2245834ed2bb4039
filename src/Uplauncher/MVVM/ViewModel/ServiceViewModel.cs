/*
 * Declares an empty view model class with no members.
 */
namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    class ServiceViewModel
    {
    }
}
