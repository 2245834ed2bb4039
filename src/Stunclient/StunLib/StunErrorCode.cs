/*
 * Holds a STUN error as a numeric code paired with a text message. Both are set by the constructor
 * and can be changed later through the read-write Code and Message properties.
 */
namespace ObroNo.Stunclient.StunLib
{
    public class StunErrorCode
    {
        private int    ErrorCode;
        private string ErrorMessage = "";

        public StunErrorCode(int code, string message)
        {
            ErrorCode    = code;
            ErrorMessage = message;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public int Code
        {
            get { return ErrorCode; }
            set { ErrorCode = value; }
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        public string Message
        {
            get { return ErrorMessage; }
            set { ErrorMessage = value; }
        }
    }
}
