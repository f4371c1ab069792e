namespace Renvirel.Settings
{
    /// <summary>
    /// Enumeration for specifying day types.
    /// </summary>
    public enum DayType
    {
        /// <summary>
        /// Day is a workday.
        /// </summary>
        Workday,


        /// <summary>
        /// Day is a weekend.
        /// </summary>
        Weekend,


        /// <summary>
        /// Day is a high date.
        /// </summary>
        HighDate
    }
}
