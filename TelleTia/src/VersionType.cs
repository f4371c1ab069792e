/*
 * Release stages of a version, from Alpha up to Release.
 */
namespace TelleTia
{
    internal enum VersionType
    {
        Alpha,
        Beta,
        ReleaseCandidate,
        Release
    }

}
