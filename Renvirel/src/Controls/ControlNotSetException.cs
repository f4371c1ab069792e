using System;

namespace Renvirel.Controls
{
    /// <summary>
    /// 0502 Exception for handling situations where a control is not set.
    /// </summary>
    public class ControlNotSetException : ControlException
    {
        /// <summary>
        /// Code 0502 sits under the 05 prefix of ControlException. The parameterless constructor
        /// supplies a fixed "not set" message.
        /// </summary>
        private string errorCode = "0502";

        /// <summary>
        /// Physical constructor for ControlNotSetException.
        /// </summary>
        public ControlNotSetException()
            : base("The control is not set.")
        {
        }

        /// <summary>
        /// Physical constructor for ControlNotSetException.
        /// </summary>
        public ControlNotSetException(string msg, Exception inner)
            : base(msg, inner)
        {
        }
    }
}
