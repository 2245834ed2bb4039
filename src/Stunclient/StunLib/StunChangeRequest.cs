namespace ObroNo.Stunclient.StunLib
{
    /// <summary>
    /// Represents the STUN CHANGE-REQUEST attribute.
    /// </summary>
    public class StunChangeRequest
    {
        /// <summary>
        /// Initializes a new STUN CHANGE-REQUEST attribute.
        /// </summary>
        public StunChangeRequest()
        {
        }

        /// <summary>
        /// changeIP asks the server to answer from its alternate IP, and changePort from its
        /// alternate port. (true, true) is the Test II request.
        /// </summary>
        public StunChangeRequest(bool changeIP, bool changePort)
        {
            IPChange   = changeIP;
            PortChange = changePort;
        }

        /// <summary>
        /// A parameterless instance asks for both changes.
        /// </summary>
        private bool IPChange = true;
        private bool PortChange = true;

        /// <summary>
        /// Value indicating whether to change IP during the STUN test.
        /// </summary>
        public bool ChangeIP
        {
            get { return IPChange; }
            set { IPChange = value; }
        }

        /// <summary>
        /// Value indicating whether to change port during the STUN test.
        /// </summary>
        public bool ChangePort
        {
            get { return PortChange; }
            set { PortChange = value; }
        }
    }
}
