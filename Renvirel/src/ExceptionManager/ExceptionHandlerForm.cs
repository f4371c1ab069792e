using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Renvirel.DirectoryStructure;
using Renvirel.Language;
using Renvirel.Settings;

namespace Renvirel.ExceptionManager
{
    /// <summary>
    /// The crash handler of both programs: an unhandled exception is written to the exception log
    /// and shown, then the program ends. It works before any settings are loaded: the language
    /// texts are used only when they are loaded.
    /// </summary>
    public class ExceptionHandlerForm : Form
    {
        private Label label_message;
        private TextBox textBox_details;
        private Button button_close;

        /// <summary>
        /// Sends the exception log to the service; set by the program that can reach it.
        /// </summary>
        public static Action UploadExceptionLog;

        public ExceptionHandlerForm()
        {
            InitializeComponent();
        }

        #region Form layout

        private void InitializeComponent()
        {
            this.label_message = new Label() { Name = "label_message", Location = new Point(12, 12), Size = new Size(496, 34), Text = "Váratlan hiba történt, a program leáll. A hiba leírása a hibanaplóba került." };
            this.textBox_details = new TextBox() { Name = "textBox_details", Location = new Point(12, 50), Size = new Size(496, 170), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
            this.button_close = new Button() { Name = "button_close", Location = new Point(408, 228), Size = new Size(100, 26), Text = "Bezárás", DialogResult = DialogResult.OK };

            this.Controls.Add(this.label_message);
            this.Controls.Add(this.textBox_details);
            this.Controls.Add(this.button_close);

            this.Name = "ExceptionHandlerForm";
            this.Text = "Hiba";
            this.ClientSize = new Size(520, 264);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = this.button_close;
        }

        #endregion

        public void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleUnhandledException(e.ExceptionObject as Exception ?? new Exception(Convert.ToString(e.ExceptionObject)));
        }

        public void UnhandledThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            HandleUnhandledException(e.Exception);
        }

        private void HandleUnhandledException(Exception ex)
        {
            WriteAndUploadExceptionLog(ex);

            try
            {
                if (RegistrySettings.IsLoaded && LanguageSettings.IsLoaded)
                    LanguageSettings.ApplySettingsOnTheForm(this);
            }
            catch (Exception)
            {
                // A language file without this form keeps the built-in texts.
            }

            this.textBox_details.Text = (ex.GetType() + ": " + ex.Message + Environment.NewLine + ex.StackTrace).Replace("\n", Environment.NewLine);
            this.ShowDialog();
            Environment.Exit(-1);
        }

        /// <summary>
        /// Writes the exception to the exception log and sends the log when it can.
        /// </summary>
        private void WriteAndUploadExceptionLog(Exception ex)
        {
            try
            {
                Directory.CreateDirectory(LocalStructure.AppDataRoot);
                ExceptionHandler.WriteUnhandledExceptionToLog(ex);
            }
            catch (Exception logException)
            {
                // Without a log (e.g. no registry settings yet) the exception is still shown.
                Console.Error.WriteLine("The exception log could not be written: " + logException.Message);
            }
            Console.Error.WriteLine(ex);

            if (UploadExceptionLog != null)
            {
                try
                {
                    // A sent log is not kept; one that could not be sent goes with the next one.
                    UploadExceptionLog();
                    ExceptionLogWriter.RemoveExceptionlogFile();
                }
                catch (Exception uploadException)
                {
                    Console.Error.WriteLine("The exception log could not be uploaded: " + uploadException.Message);
                }
            }
        }
    }
}
