/*
 * Lets the user pick one PDF through a file dialog or by drag-and-drop, then prepares it for
 * consignment processing. Clicking process first checks the path. It then asks for a password if
 * the file is protected, reads the page count, and asks for confirmation above 200 pages. After
 * that, two background workers run one after the other. The first checks that every page is A4
 * within an allowance of 2. Its completion handler starts the second, which writes the file as
 * base.pdf into the current temp input directory, rebuilt without protection when a password was
 * given. Success opens a LoadingForm and hides this form, while any failure shows a message and
 * restores the controls.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Renvirel.Document;
using Renvirel.Language;
using Renvirel.Processing;
using iTextSharp.text;
using iTextSharp.text.exceptions;
using iTextSharp.text.pdf;
using Renvirel.DirectoryStructure;
using Renvirel.Utils;
using Renvirel.Controls;
using CyvaNia.Forms;

namespace CyvaNia.Forms
{
    /// <summary>
    /// Form class, that allows user to browse pdf.
    /// User can start processing on given pdf (all operations for building consignment upon it).
    /// </summary>
    partial class BrowsePdfForm : LaunchableForm
    {
        // Pdf password.
        private string givenPdfPassword;
        // Background workers.
        private readonly System.ComponentModel.BackgroundWorker bgWorkerCheckPageSizes;
        /// <summary>
        /// Started only from the page-size worker's completion handler, so the copy never begins
        /// before the size check has passed.
        /// </summary>
        private readonly System.ComponentModel.BackgroundWorker bgWorkerCopyPdf;
        // Given file name and page count of given pdf.
        private string selectedFileName;
        /// <summary>
        /// Set on the UI thread before the page-size worker starts, and used as the upper bound of
        /// its page loop.
        /// </summary>
        private int pageCount;

        /// <summary>
        /// Constructor.
        /// Initializes components and apply language settings of controls.
        /// Setup background workers.
        /// </summary>
        public BrowsePdfForm()
        {
            // The designer controls must exist before the language settings and the texts below
            // are applied to them.
            InitializeComponent();

            LoadSettingsAndRepairFilesIfNeeded();
            LanguageSettings.ApplySettingsOnTheForm(this);
            // Replaces the designer's title and description texts with the texts returned for
            // these keys.
            textBox_title.Text = GetSimpleText("title");
            textBox_description.Text = GetSimpleText("description");

            // Setup background-workers.
            bgWorkerCheckPageSizes = new System.ComponentModel.BackgroundWorker();
            // Must be enabled, otherwise the ReportProgress call in the page loop throws
            // InvalidOperationException.
            bgWorkerCheckPageSizes.WorkerReportsProgress = true;
            bgWorkerCheckPageSizes.DoWork += bgWorker_checkPageSizes_DoWork;
            bgWorkerCheckPageSizes.RunWorkerCompleted += bgWorker_checkPageSizes_RunWorkerCompleted;
            bgWorkerCheckPageSizes.ProgressChanged += bgWorker_checkPageSizes_ProgressChanged;

            bgWorkerCopyPdf = new System.ComponentModel.BackgroundWorker();
            bgWorkerCopyPdf.WorkerReportsProgress = true;
            bgWorkerCopyPdf.DoWork += bgWorker_copyPdf_DoWork;
            bgWorkerCopyPdf.RunWorkerCompleted += bgWorker_copyPdf_RunWorkerCompleted;
            bgWorkerCopyPdf.ProgressChanged += bgWorker_copyPdf_ProgressChanged;
        }

        #region Event methods

        /// <summary>
        /// Opens a file dialog to select the pdf file and puts its path into the file name box.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">empty EventArgs</param>
        private void button_browse_Click(object sender, EventArgs e)
        {
            // The dialog opens with a *.pdf pattern in its name box. The chosen path is only
            // copied into the text box and is not checked until processing starts.
            var searchForPdf = new OpenFileDialog { FileName = "*.pdf" };
            // Cancelling the dialog leaves the current text unchanged.
            if (!searchForPdf.ShowDialog().Equals(DialogResult.OK))
            {
                return;
            }
            textBox_fileName.Text = searchForPdf.FileName;
            ScrollFileNameTextBoxToEnd();
        }

        private void ScrollFileNameTextBoxToEnd()
        {
            // Moving the caret to the end and scrolling keeps the file name visible instead of the
            // start of a long path.
            textBox_fileName.SelectionStart = textBox_fileName.Text.Length;
            textBox_fileName.ScrollToCaret();
        }

        private void button_browse_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted. For any other data the effect is None, so DragDrop is
            // not raised.
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.Copy;
        }

        private void button_browse_DragDrop(object sender, DragEventArgs e)
        {
            var fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);

            // Several files are rejected and the text box keeps its previous value.
            if (fileNames.Length > 1)
            {
                ShowMessageBox("you_can_select_only_one_file", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            textBox_fileName.Text = fileNames[0];
            ScrollFileNameTextBoxToEnd();
        }

        /// <summary>
        /// Validates the selected file, asks for its password if needed, disables the controls,
        /// shows the progress bar and starts checking the page sizes.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">empty EventArgs</param>
        private void button_process_Click(object sender, EventArgs e)
        {
            // The text may have been typed by hand, so emptiness and existence are checked here
            // rather than when the path was chosen.
            selectedFileName = textBox_fileName.Text;
            if (selectedFileName == string.Empty)
            {
                ShowMessageBox("please_select_pdf_file", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!File.Exists(selectedFileName))
            {
                ShowMessageBox("missing_file", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            progressBar_checkPageSize.Visible = true;
            
            // Lets the progress bar paint before the password check and prompt block the UI
            // thread.
            Application.DoEvents();
            // Short-circuit: the prompt appears only for protected files. Cancelling it aborts
            // processing; on success the accepted password is stored in givenPdfPassword for the
            // page count, size check and copy.
            if (IsPdfPasswordProtected(selectedFileName) && !EnteringPasswordOfPdfAndCheckValidity(selectedFileName))
            {
                ShowMessageBox("incorrect_password_aborted", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                SetControlsToDefaultState();
                return;
            }

            // Disabling the buttons here stops the form from being triggered again while the
            // workers run. Only SetControlsToDefaultState re-enables them.
            button_browse.Enabled = false;
            button_process.Enabled = false;
            // Read on the UI thread because the size-check loop uses this value as its page limit.
            pageCount = GetPageCountOf(selectedFileName);
            // Example: a 250-page file asks for confirmation, while a 200-page file goes straight
            // on. The bar is hidden during the question and shown again if the user continues.
            if (pageCount > 200)
            {
                progressBar_checkPageSize.Visible = false;
                if(ShowMessageBox("pagecount_is_greater_than_200_would_you_like_to_continue", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation).Equals(DialogResult.No))
                {
                    SetControlsToDefaultState();
                    return;
                }
                progressBar_checkPageSize.Visible = true;

            }
            // Runs the A4 check off the UI thread; its completion handler decides whether the copy
            // starts.
            bgWorkerCheckPageSizes.RunWorkerAsync();
        }

        /// <summary>
        /// Puts the form back into its idle state after any abort or failure.
        /// </summary>
        private void SetControlsToDefaultState()
        {
            button_browse.Enabled = true;
            button_process.Enabled = true;
            progressBar_checkPageSize.Visible = false;
        }

        /// <summary>
        /// Throws on the first page whose height or width falls outside the allowance of 2 around
        /// A4; the worker passes that exception on as e.Error. Landscape A4 also fails, because
        /// height is compared with height and width with width.
        /// </summary>
        private void CheckSizeOfAllPagesA4Portrait(string sourcePdfFile)
        {
            // The reader is closed whether the check passes or fails.
            using (PdfReader reader = string.IsNullOrEmpty(givenPdfPassword) ?
                new PdfReader(sourcePdfFile):
                new PdfReader(sourcePdfFile, System.Text.Encoding.Default.GetBytes(givenPdfPassword)))
            {
                // Reader pages are numbered from 1, so the loop runs from 1 to pageCount
                // inclusive.
                for (int i = 1; i <= pageCount; i++)
                {
                    // The progress handler ignores this value; the marquee-style bar animates on
                    // its own.
                    bgWorkerCheckPageSizes.ReportProgress(i);
                    Rectangle size = reader.GetPageSize(i);
                    Rectangle expectedSize = PageSize.A4;
                    if (!(MeasureTransfer.CorrespondToAllowance(expectedSize.Height, 2f, size.Height) &&
                        MeasureTransfer.CorrespondToAllowance(expectedSize.Width, 2f, size.Width)))
                    {
                        // The message names the first failing page, but the completion handler
                        // shows a generic message instead of it.
                        throw new Exception(string.Format("Invalid page size at [{0}] page.", i));
                    }
                }
            }
        }

        private int GetPageCountOf(string sourcePdfFile)
        {
            // Uses the stored password only when one has been given.
            return string.IsNullOrEmpty(givenPdfPassword) ?
                PdfManager.GetPageCountOfPdf(sourcePdfFile) :
                PdfManager.GetPageCountOfPdf(sourcePdfFile, givenPdfPassword);
        }

        private bool IsPdfPasswordProtected(string selectedPath)
        {
            return PdfManager.IsPasswordProtected(selectedPath);
        }

        /// <summary>
        /// True while no password of the PDF has been given.
        /// </summary>
        private bool IsGivenPdfPasswordEmpty()
        {
            return string.IsNullOrEmpty(givenPdfPassword);
        }

        /// <summary>
        /// Prompts again and again until a password opens the file or the prompt is cancelled,
        /// showing a message after each wrong password. On success the accepted password stays in
        /// givenPdfPassword. On cancel the password is cleared and false is returned.
        /// </summary>
        private bool EnteringPasswordOfPdfAndCheckValidity (string selectedPath)
        {
            // This local value only marks success: -1 means the file has not been opened yet, and
            // only a successful read changes it and ends the loop. The field of the same name is
            // set later by the caller.
            int pageCount = -1;
            givenPdfPassword = "";
            do
            {
                var promptPasswordForm = new TextPromptForm(GetGenerallySimpleText("password_protected_pdf"),
                    string.Format(GetGenerallySimpleText("please_give_password_of_pdf"), selectedPath),
                    GetGenerallySimpleText("ok"), GetGenerallySimpleText("cancel"), "fill_password_box", '*', 390);
                if(promptPasswordForm.ShowDialog() != DialogResult.OK)
                {
                    givenPdfPassword = string.Empty;
                    return false;
                }
                givenPdfPassword = promptPasswordForm.GivenText;

                try
                {
                    pageCount = PdfManager.GetPageCountOfPdf(selectedPath, givenPdfPassword);
                }
                catch (iTextSharp.text.pdf.BadPasswordException) 
                {
                    TopMostMessageBox.Show(GetGenerallySimpleText("incorrect_password"), "",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            } while (pageCount == -1);
            return true;
        }

        #endregion

        #region BackgroundWorker stuffs

        /// <summary>
        /// Rebuilds the PDF page by page into base.pdf in the temp input directory, so the result
        /// carries no password. FileMode.Create overwrites an existing base.pdf.
        /// </summary>
        internal static void CopyPdfToTempInputDirWithoutPasswordProtection(string selectedFileName, string pdfPassword)
        {
            using (Stream fileStream = new FileStream(
                Path.Combine(LocalStructure.GetPathToCurrent_TempInputDirectory(), "base.pdf"), FileMode.Create))
            {
                using (var document = new iTextSharp.text.Document())
                {
                    using (var copy = new PdfCopy(document, fileStream))
                    {
                        document.Open();

                        var reader = new PdfReader(selectedFileName, System.Text.Encoding.Default.GetBytes(pdfPassword));
                        PdfReader.AllowOpenWithFullPermissions = true;
                        // Loop index i starts at 0 while reader pages start at 1, hence i + 1.
                        for (int i = 0; i < reader.NumberOfPages; i++)
                        {
                            var importedPage = copy.GetImportedPage(reader, i + 1);
                            copy.AddPage(importedPage);
                        }
                        // Releases the copy's hold on this reader before the reader is closed.
                        copy.FreeReader(reader);
                        reader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Page size checking with background worker method (DoWork).
        /// Performs a check, that all pages of the selected pdf file are A4 sized.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">empty DoWorkEventArgs</param>
        private void bgWorker_checkPageSizes_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Any exception thrown here, including the page-size mismatch, reaches the completed
            // handler as e.Error.
            CheckSizeOfAllPagesA4Portrait(selectedFileName);
        }

        private void bgWorker_checkPageSizes_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Background worker method to display message on giving error.
        /// Else starts copying the selected pdf into the temporary input directory.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">empty RunWorkerCompletedEventArgs</param>
        private void bgWorker_checkPageSizes_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Invalid dimensions.
            if (e.Error != null)
            {
                // Every error, not only a size mismatch, gets this same message.
                ShowMessageBox("at_least_one_pagesize_is_not_A4", 
                    System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                SetControlsToDefaultState();
                return;
            }

            // Starting the copy here keeps the two workers strictly sequential.
            bgWorkerCopyPdf.RunWorkerAsync();
        }

        private void bgWorker_copyPdf_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Protected files are rebuilt without protection, and other files are copied as they
            // are.
            if (!IsGivenPdfPasswordEmpty())
            {
                CopyPdfToTempInputDirWithoutPasswordProtection(selectedFileName, givenPdfPassword);
            }
            else
            {
                // File.Copy here does not overwrite, so an existing base.pdf makes it throw, and
                // the completion handler reports a copy error.
                File.Copy(selectedFileName, Path.Combine(LocalStructure.GetPathToCurrent_TempInputDirectory(), "base.pdf"));
            }
        }

        private void bgWorker_copyPdf_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Background worker method to display message on giving error.
        /// Else shows the loading form and hides this form.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RunWorkerCompletedEventArgs</param>
        private void bgWorker_copyPdf_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Copying failed.
            if (e.Error != null)
            {
                // Restoring the controls lets the user retry.
                ShowMessageBox("error_occured_during_copy_pdf", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
                SetControlsToDefaultState();
                return;
            }

            // This form is hidden, not closed, so it stays alive behind the loading form.
            var loadingForm = new LoadingForm(true);
            loadingForm.Show();
            Hide();
        }

        #endregion

        #region Windows stuffs

        /// <summary>
        /// See Form members.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this check is what keeps Dispose
            // from failing on null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
