using System.Windows;

namespace ObroNo.Uplauncher.Core
{
    class Utils
    {
        /// <summary>
        /// Visible for true, Hidden (still taking its space) for false.
        /// </summary>
        public static Visibility GetVisibility(bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
