/*
 * Copies a PostScript print job from standard input into base.ps in the current temporary input
 * directory, once the base launcher has prepared, and records the page count it finds along the
 * way. The loop stops at end of input or just after the line that follows "%%EOF". It then hands
 * back a loading form as the window to show.
 */
using System;
using Renvirel;
using System.IO;
using Renvirel.DirectoryStructure;
using Renvirel.ExceptionManager;
using System.Windows.Forms;
using System.Xml.Serialization;
using CyvaNia.Settings;
using CyvaNia;
using System.ServiceModel;
using System.Text.RegularExpressions;

namespace CyvaNia.Launch
{
    class PrintLaucher : BasicLauncher
    {
        public PrintLaucher(bool isDebug, ExceptionHandlerForm errorHandlerForm)
            : base(isDebug, errorHandlerForm)
        {
        }

        public override void PrepareToLaunch()
        {
            // Base preparation runs first, before standard input is consumed.
            base.PrepareToLaunch();
            StoreInputDocument();
        }

        private void StoreInputDocument()
        {
            // FileMode.Create overwrites any earlier base.ps, and FileShare.Read lets other
            // readers open the file while it is being written.
            StreamWriter streamWriter = new StreamWriter(
                new FileStream(
                    LocalStructure.GetPathToCurrent_TempInputDirectory() + @"\base.ps",
                    FileMode.Create, FileAccess.Write, FileShare.Read));
            streamWriter.AutoFlush = true;

            string inputLine;
            bool isEOF = false;
            while ((inputLine = Console.ReadLine()) != null)
            {
                streamWriter.WriteLine(inputLine);
                // The "%%EOF" line itself is written and only flags the end, so the next line read
                // is still written before the loop breaks.
                if (isEOF)
                    break;
                // Lengths 10 to 12 pass "%%Pages: 3" through "%%Pages: 123", so at most three
                // digits; "%%Pages: (atend)" is skipped.
                if (inputLine.Length > 9 &&
                    inputLine.Length < 13)
                {
                    if (Regex.IsMatch(inputLine, "^%%Pages:\\ [1-9]"))
                    {
                        // "%%Pages: 12" splits on the space into "%%Pages:" and "12", giving a
                        // page count of 12.
                        CommonObjects.SetPageCount(
                            Convert.ToInt32(
                                inputLine.Split(new char[] { ' ' })[1]
                            )
                        );
                    }
                }
                else if (inputLine.Length == "%%EOF".Length)
                {
                    if (inputLine.Equals("%%EOF"))
                    {
                        isEOF = true;
                    }
                }
            }

            streamWriter.Close();
        }

        public override Form GetLaunchableForm()
        {
            LoadingForm toLaunch = new LoadingForm(false);
            toLaunch.SetProgressBarStep();
            return toLaunch;
        }
    }
}
