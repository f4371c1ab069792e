/*
 * A settings exception for an invalid XML node, carrying a default message or a caller message
 * with an optional inner exception.
 */
using System;
using System.Xml;

namespace Renvirel.Settings
{
    public class InvalidXmlNodeException : SettingsException
    {
        private string errorCode = "0202";

        public InvalidXmlNodeException()
            : base("An xml node is invalid.")
        {
        }

        /// <summary>
        /// This constructor delegates to the parameterless one, so its message is always the
        /// default.
        /// </summary>
        public InvalidXmlNodeException(XmlNode invalidNode)
            : this()
        {
        }

        public InvalidXmlNodeException(string msg)
            : base(msg)
        {
        }

        public InvalidXmlNodeException(string msg, Exception inner)
            : base(msg, inner)
        {
        }
    }
}
