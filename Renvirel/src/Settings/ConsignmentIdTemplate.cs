/*
 * Builds an identifier from a template by replacing a bracketed date token with the given date,
 * formatted by the text inside the token. The constructor keeps the raw template and runs the
 * conversion at once. ConsignmentIdFromTemplate and IsCreationSuccess then expose the outcome.
 */
using System;
using System.Text.RegularExpressions;

namespace Renvirel.Settings
{
    internal class ConsignmentIdTemplate
    {
        /// <summary>
        /// These tokens are escaped for regex use, and the backslashes are stripped again before
        /// the tokens are removed as plain text.
        /// </summary>
        private static string beginDateToken = "\\[date\\]";
        private static string endDateToken = "\\[/date\\]";
        private static string DateTokenPattern
        {
            get
            {
                return String.Format("{0}.+{1}", beginDateToken, endDateToken);
            }
        }
        private string templateString;
        private string consignmentIdFromTemplate;
        private bool isCreationSuccess;

        public string TemplateString
        {
            get { return templateString; }
        }

        public string ConsignmentIdFromTemplate
        {
            get { return consignmentIdFromTemplate; }
        }

        public bool IsCreationSuccess
        {
            get { return isCreationSuccess; }
        }

        public ConsignmentIdTemplate(string templateString, DateTime insertedDate)
        {
            // The field keeps the original template, because the conversion changes only its own
            // parameter copy.
            this.templateString = templateString;
            TryCreateConsignmentId(templateString, insertedDate);
        }

        private void TryCreateConsignmentId(string templateString, DateTime insertedDate)
        {
            // Any exception, such as a null template or a format string that DateTime.ToString
            // rejects, leaves isCreationSuccess false and ConsignmentIdFromTemplate null.
            try
            {
                const string dateReplacement = "[DateReplacement]";
                string dateToken = null;
                // A template without the token skips this block and is returned unchanged, and it
                // still counts as a success.
                if (Regex.IsMatch(templateString, DateTokenPattern))
                {
                    dateToken = Regex.Match(templateString, DateTokenPattern).Value;
                    templateString = templateString.Replace(dateToken, dateReplacement);
                    string stringBeginDateToken = beginDateToken.Replace("\\","");
                    string stringEndDateToken = endDateToken.Replace("\\", "");
                    // For example, the token [date]yyyy[/date] leaves the format yyyy, so the
                    // token becomes the four-digit year of insertedDate.
                    string dateFormat = dateToken.Replace(stringBeginDateToken, "");
                    dateFormat = dateFormat.Replace(stringEndDateToken, "");
                    templateString = templateString.Replace(dateReplacement, insertedDate.ToString(dateFormat));
                }

                consignmentIdFromTemplate = templateString;
                isCreationSuccess = true;
            }
            catch { }
        }
    }
}
