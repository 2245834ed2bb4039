/*
 * Builds a Call progress report in one expression, with every argument but the message optional
 * and defaulting to zero, false and an empty speed string.
 */
namespace ObroNo.Uplauncher.Core.ModLoader
{
    class Event
    {
        #region Public Methods

        public static Call GetEvent(string Message, int Max = 0, int Value = 0, bool Finshed = false,
            string Speed = "")
        {
            return new Call
            {
                Message = Message,
                Max = Max,
                Value = Value,
                Finshed = Finshed,
                Speed = Speed
            };
        }

        #endregion Public Methods
    }
}
