namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    /// <summary>
    /// MainViewModel keeps one as MatrixVM, while OpenMatrix builds new ones.
    /// </summary>
    internal class MatrixConsoleView
    {
        public MatrixConsoleView()
        {

        }
    }
}
