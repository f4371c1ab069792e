/*
 * A utils exception whose two-argument constructor joins the error text and the output text,
 * separated by a newline, into its message.
 */
namespace Renvirel.Utils
{
    public class RestrictedProcessException : UtilsException
    {
        private string errorCode = "0603";

        public RestrictedProcessException()
            : base("A GhostScript arror occured.")
        {
        }

        public RestrictedProcessException(string error, string output)
            : base(string.Concat("A following error occured: ", error, "\n", output))
        {
        }
    }
}
