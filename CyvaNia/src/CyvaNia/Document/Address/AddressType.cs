/*
 * Classifies an address as geographical, postbox, special zip code or foreign.
 */
namespace CyvaNia.Document.Address
{
    public enum AddressType
    {
        Geographical,
        Postbox,
        SpecialZipcode,
        Foreign
    }
}
