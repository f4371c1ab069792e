/*
 * A settings exception whose parameterless constructor supplies a fixed message. The other
 * constructors pass a caller message and an optional inner exception to SettingsException.
 */
using System;

namespace Renvirel.Settings
{
    public class SettingsNotLoadException : SettingsException
    {
        private string errorCode = "0201";

        public SettingsNotLoadException()
            : base("Settings are not loaded.")
        {
        }

        public SettingsNotLoadException(string msg)
            : base(msg)
        {
        }

        public SettingsNotLoadException(string msg, Exception inner)
            : base(msg, inner)
        {
        }
    }
}
