using System;

namespace Renvirel.Controls
{
    /// <summary>
    /// 05 Exception for handling control creation, insertion and manipulation errors.
    /// </summary>
    public class ControlException : RenvirelException
    {
        /// <summary>
        /// 05 is the prefix of the control error family, and subclasses extend it to four digits
        /// (0501, 0502). The parameterless constructor uses a generic display-error message.
        /// </summary>
        private string errorCode = "05";

        /// <summary>
        /// Physical constructor for ControlException.
        /// </summary>
        public ControlException()
            : base("A display error occured.")
        {
        }

        /// <summary>
        /// Physical constructor for ControlException.
        /// </summary>
        public ControlException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Physical constructor for ControlException.
        /// </summary>
        public ControlException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
