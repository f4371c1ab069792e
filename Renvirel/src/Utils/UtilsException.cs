/*
 * The base exception for the utils classes here, derived from RenvirelException, with a default or
 * caller-supplied message.
 */
namespace Renvirel.Utils
{
    public class UtilsException : RenvirelException
    {
        private string errorCode = "06";

        public UtilsException()
            : base("An util error occured.")
        {
        }

        public UtilsException(string message)
            : base(message)
        {
        }
    }
}
