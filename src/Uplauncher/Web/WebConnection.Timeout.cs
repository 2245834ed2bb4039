namespace ObroNo.Uplauncher.Web
{
    partial class WebConnection
    {
        /// <summary>
        /// Request timeout in seconds.
        /// </summary>
        public int Timeout { get; set; } = 10;
    }
}
