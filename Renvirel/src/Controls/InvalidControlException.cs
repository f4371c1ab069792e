using System;

namespace Renvirel.Controls
{
    /// <summary>
    /// 0501 Exception for handling situations where a control is invalid.
    /// </summary>
    public class InvalidControlException : ControlException
    {
        /// <summary>
        /// Code 0501 within the 05 control family. The message-only constructor passes the caller's
        /// text straight to ControlException.
        /// </summary>
        private string errorCode = "0501";

        /// <summary>
        /// Physical constructor for InvalidControlEXception.
        /// </summary>
        public InvalidControlException()
            : base("The control is invalid.")
        {
        }

        /// <summary>
        /// Physical constructor for InvalidControlException.
        /// </summary>
        public InvalidControlException(string message)
            : base(message)
        {
        }
    }
}
