using System.Windows.Forms;
using Renvirel;
using Renvirel.ExceptionManager;
using Renvirel.Language;
using Renvirel.Settings;

namespace TelleTia
{
    /// <summary>
    /// The rank order runs from least to most stable. CheckUpdates uses the lower-case name of a
    /// value when it downloads a description.
    /// </summary>
    internal enum VersionType
    {
        Alpha,
        Beta,
        ReleaseCandidate,
        Release
    }

}
