/*
 * Lists the three states a return box can be in.
 */
namespace CyvaNia
{
    internal enum ReturnBoxState
    {
        Enpty,
        Invalid,
        Valid
    }
}
