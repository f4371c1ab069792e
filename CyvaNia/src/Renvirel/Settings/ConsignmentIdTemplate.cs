using System;
using System.Text.RegularExpressions;

namespace Renvirel.Settings
{
    class ConsignmentIdTemplate
    {
        static String beginDateToken = @"\[date\]";
        static String endDateToken = @"\[/date\]";

        static String DateTokenPattern { get { return String.Format("{0}.+{1}", beginDateToken, endDateToken); } }

        String templateString;
        String consignmentIdFromTemplate;

        Boolean isCreationSuccess;

        public String TemplateString        { get { return templateString;           } }
        public String ConsignmentIdFromTemplate { get { return consignmentIdFromTemplate; } }
        public bool IsCreationSuccess { get { return isCreationSuccess; } }

        public ConsignmentIdTemplate(string templateString, DateTime insertedDate)
        {
            this.templateString = templateString;

            TryCreateConsignmentId(templateString, insertedDate);
        }

        void TryCreateConsignmentId(String templateString, DateTime insertedDate)
        {
            try
            {
                String dateReplacementToken = "[DateReplacement]";
                String dateTokenFromdTemplateString = null;

                if (Regex.IsMatch(templateString, DateTokenPattern))
                {
                    dateTokenFromdTemplateString = Regex.Match(templateString, DateTokenPattern).Value;
                    templateString = templateString.Replace(dateTokenFromdTemplateString, dateReplacementToken);

                    String tempBeginDateToken = beginDateToken.Replace("\\", "");
                    String tempEndDateToken = endDateToken.Replace("\\", "");

                    String dateTokenContent = dateTokenFromdTemplateString.Replace(tempBeginDateToken, "");
                    dateTokenContent = dateTokenContent.Replace(tempEndDateToken, "");

                    templateString = templateString.Replace(dateReplacementToken, insertedDate.ToString(dateTokenContent));
                }
                consignmentIdFromTemplate = templateString;

                isCreationSuccess         = true;
            }
            catch
            {
                //Silent mode
            }
        }
    }
}
