/*
 * A settings exception for a variable missing from the settings file, with a fixed default message
 * or a caller message passed to SettingsException.
 */
namespace Renvirel.Settings
{
    public class VariableNotFoundInSettingsFileException : SettingsException
    {
        string errorCode = "0203";

        public VariableNotFoundInSettingsFileException()
            : base("Variable not found in settings file.")
        {
        }

        public VariableNotFoundInSettingsFileException(string message)
            : base(message)
        {
        }
    }
}
