/*
 * The base exception for the settings area, derived from RenvirelException. The other settings
 * exceptions here inherit from it and pass their messages up through its constructors.
 */
using System;

namespace Renvirel.Settings
{
    public class SettingsException : RenvirelException
    {
        private string errorCode = "02";

        public SettingsException()
            : base("A settings error occured.")
        {
        }

        public SettingsException(string message)
            : base(message)
        {
        }

        public SettingsException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected static void Call()
        {
        }
    }
}
