namespace Renvirel.Settings
{
    /// <summary>
    /// Enum for accesing data from RenvirelRegistryName.
    /// </summary>
    internal enum RenvirelRegistryValue
    {
        /// <summary>
        /// The path of the Renvirel Archive
        /// </summary>
        InstallDir,
        /// <summary>
        /// Values follow declaration order, so inserting a member shifts the numbers of the later
        /// ones.
        /// </summary>
        RootDirectory,
        /// <summary>
        /// Version control reference.
        /// </summary>
        VersionType
    }
}
