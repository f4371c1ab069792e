/*
 * An exception derived from RenvirelException for insufficient disk space, with a fixed default
 * message or a caller-supplied message.
 */
namespace Renvirel
{
    public class NotEnoughSpaceInDiskException : RenvirelException
    {
        private string errorCode = "0002";

        public NotEnoughSpaceInDiskException()
            : base("The system disk volume has not enough space for operation.")
        {
        }

        public NotEnoughSpaceInDiskException(string message)
            : base(message)
        {
        }
    }
}
