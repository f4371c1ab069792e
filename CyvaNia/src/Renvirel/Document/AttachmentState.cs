/*
 * An attachment is either marked for removal, marked for adding, or added.
 */
namespace Renvirel.Document
{
    enum AttachmentState
    {
        SignedToRemove,
        SignedToAdd,
        Added
    }
}
