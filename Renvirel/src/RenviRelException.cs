using System;

namespace Renvirel
{
    /// <summary>
    /// A custom Hibrid mail exception class
    /// </summary>
    public class RenvirelException : Exception
    {
        /// <summary>
        /// The default error code value.
        /// Can be altered upon exception generation.
        /// </summary>
        protected static string errorCode = "00";
        

        /// <summary>
        /// The constructor will auto-generate a default exception message.
        /// </summary>
        public RenvirelException()
			: base("A Hibrid mail error occured.")
        {
        }

        public RenvirelException(String msg)
			: base(msg)
        {
        }

        public RenvirelException(String msg, Exception inner)
			: base(msg, inner)
        {
        }

        /// <summary>
        /// The code is static, so every instance returns the same value, and any change made
        /// through a subclass shows for all of them.
        /// </summary>
        public string RenvirelErrorCode
        {
            get
            {
                return errorCode;
            }
        }

        public override string ToString()
        {
            // The code goes on its own first line, ahead of the standard exception text.
            return "Error code: " + errorCode + ".\n" + base.ToString();
        }


    }
}
