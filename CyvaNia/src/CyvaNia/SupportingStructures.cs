using CyvaNia.Document.Address;

namespace CyvaNia
{
    /// <summary>
    /// enum, that shows what is supporting version of chosen address.
    /// </summary>
    public enum AddressPositionStatusType
    {
        /// <summary>
        /// Supporting ailgnment is original address coordinates
        /// </summary>
        Original,
        /// <summary>
        /// Supporting ailgnment is forced address coordinates.
        /// </summary>
        Forced,
        /// <summary>
        /// Supporting ailgnment is copy coordinates by server.
        /// </summary>
        SignedToOverWrite,
        /// <summary>
        /// Address is not supporting (ex: not valid address state instance).
        /// </summary>
        Ignored,
    }

    /// <summary>
    /// Support info about return box state.
    /// </summary>
    enum ConsignmentReturnBoxStates
    {
        /// <summary>
        /// The combined return box state across all consignments.
        /// </summary>
        AllAreValid,
        AllContainsInformation,
        AtLeastOneIsEmpty
    }
}
