namespace Renvirel.Document
{
    /// <summary>
    /// Marks whether an address box is the recipient or the sender box.
    /// </summary>
    enum AddressBoxType
    {
        // Cimzettrol:
        Main,
        // Ki kuldte:
        Return
    }
}
