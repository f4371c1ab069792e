/*
 * Names the two print modes: single-sided and double-sided.
 */
namespace CyvaNia
{
    internal enum PrintMode
    {
        Simplex,
        Duplex
    }
}
