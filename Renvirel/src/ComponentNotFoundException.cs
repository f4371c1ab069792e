/*
 * An exception derived from RenvirelException, with a default not-found message or a
 * caller-supplied message.
 */
namespace Renvirel
{
    public class ComponentNotFoundException : RenvirelException
    {
        private string errorCode = "0001";
        
        public ComponentNotFoundException()
            : base("The component is not found.")
        {
        }

        public ComponentNotFoundException(string message)
            : base(message)
        {
        }
    }
}
