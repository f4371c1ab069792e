/*
 * Names the five kinds of settings the program distinguishes.
 */
namespace CyvaNia
{
    internal enum SettingType
    {
        ConnectionSettings,
        LanguageSettings,
        AddressListSettings,
        ConsignmentIdTemplate,
        UseOutputBuffering
    }
}
