/*
 * Carries the new AddressPositionStatusType to StatusChanged subscribers.
 */
using System;

namespace CyvaNia
{
    public class StatusChangedEventArgs : EventArgs
    {
        public AddressPositionStatusType StatusType;

        public StatusChangedEventArgs(AddressPositionStatusType status)
        {
            StatusType = status;
        }
    }
}
