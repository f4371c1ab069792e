/*
 * Holds a process-wide directory ID in a static field. Reading it while it is null, whether before
 * assignment or after null was assigned, throws a RenvirelException.
 */
namespace Renvirel
{
    public static class CommonData
    {
        private static string directoryID;
        public static string DirectoryID
        {
            get
            {
                if (directoryID != null)
                {
                    return directoryID;
                }
                else
                {
                    throw new RenvirelException("DirectoryID is null.");
                }
            }
            set { directoryID = value; }
        }
    }
}
