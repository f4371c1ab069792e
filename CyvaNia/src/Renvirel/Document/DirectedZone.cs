/*
 * Distinguishes the two zones, Native and Europe.
 */
namespace Renvirel.Document
{
    enum DirectedZone
    {
        Native,
        Europe
    }
}
