/*
 * Lets the user edit the ordered list of attachment PDFs kept among CommonObjects.SourcePdfFiles.
 * The constructor copies the existing attachment entries into a bound working list, and the Add,
 * Remove and move buttons change only that list. Apply runs ModifyAttachments on a background
 * worker. That method checks that each page is A4 portrait, replaces every attachment entry in the
 * shared list with the edited ones and rebuilds the consignments. The completion handler then
 * refreshes the main form and closes this one. The view, move and remove buttons follow the
 * selection and the list's contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renvirel.Document;
using Renvirel.Language;
using Renvirel.Processing;
using CyvaNia.Processing;
using Renvirel.Utils;
using Renvirel.Controls;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.exceptions;

namespace CyvaNia
{
    internal partial class AttachmentsForm : MultiLanguageForm
    {
        /// <summary>
        /// Working copy shown in the list box. Its order is the order in which Apply writes
        /// attachments back, and moves keep each item's SequentialNumber equal to its position plus
        /// one.
        /// </summary>
        private BindingList<IAttachable> attachments = new BindingList<IAttachable>();
        private FileModifierBackgroundWorker bgWorker;
        /// <summary>
        /// Work run by the background worker; the constructor sets it to ModifyAttachments.
        /// </summary>
        private DoWorkDelegate doWorkDelegate;
        /// <summary>
        /// Set only after every attachment has passed the A4 check. Read on completion to decide
        /// whether the finished message is shown.
        /// </summary>
        private bool isModifyingSuccessful;

        public AttachmentsForm()
        {
            InitializeComponent();

            for (int i = 0; i < CommonObjects.SourcePdfFiles.Count; i++)
            {
                if (CommonObjects.SourcePdfFiles[i].SourceType == SourcePdfFileType.Attachment)
                {
                    // Existing attachments keep their index into SourcePdfFiles and are numbered
                    // from 1 in their current order. For example, entries at indexes 2 and 5
                    // become numbers 1 and 2.
                    attachments.Add(new AddedAttachment(i, attachments.Count + 1));
                }
            }

            listBox_attachments.DataSource = attachments;
            listBox_attachments.DisplayMember = "FileNameWithSequentialNumber";
            listBox_attachments.ValueMember = "FileName";

            this.attachments.RaiseListChangedEvents = true;
            // Subscribed only after the initial items are added, so the buttons start from their
            // designer-disabled state.
            this.attachments.ListChanged += attachments_ListChanged;

            LanguageSettings.ApplySettingsOnTheForm(this);
            toolTip_attachment.SetToolTip(this.button_view, GetSimpleText("view_pdf"));
            toolTip_attachment.SetToolTip(this.button_moveUp, GetSimpleText("move_up"));
            toolTip_attachment.SetToolTip(this.button_moveDown, GetSimpleText("move_down"));

            this.bgWorker = new FileModifierBackgroundWorker();
            this.bgWorker.DoWork += bgWorker_DoWork;
            this.bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = true;
            this.doWorkDelegate = ModifyAttachments;
        }

        private void attachments_ListChanged(object sender, ListChangedEventArgs e)
        {
            // An empty list leaves nothing to view or move. Remove is not touched here;
            // button_remove_Click disables it.
            if (attachments.Count == 0)
            {
                this.button_view.Enabled = false;
                this.button_moveUp.Enabled = false;
                this.button_moveDown.Enabled = false;
                return;
            }
            this.EnableViewAndMoveButtonsIfNecessary();
        }

        private void EnableViewAndMoveButtonsIfNecessary()
        {
            // With no selection the buttons keep their current state.
            if (listBox_attachments.SelectedIndex == -1)
            {
                return;
            }
            button_remove.Enabled = true;
            button_view.Enabled = true;
            // Down is enabled only above the last item and Up only below the first. With 3 items
            // and index 2 selected, Down is disabled and Up enabled, which keeps MoveSelectedLine
            // inside the list.
            if (listBox_attachments.SelectedIndex < attachments.Count - 1)
            {
                button_moveDown.Enabled = true;
            }
            else
            {
                button_moveDown.Enabled = false;
            }
            if (listBox_attachments.SelectedIndex > 0)
            {
                button_moveUp.Enabled = true;
            }
            else
            {
                button_moveUp.Enabled = false;
            }
        }

        private void listBox_attachments_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableViewAndMoveButtonsIfNecessary();
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            string selectedPath = String.Empty;

            // OpenFileDialog needs a single-threaded apartment, so it runs on its own STA thread.
            // Join blocks the UI thread until the dialog closes, and selectedPath stays empty on
            // cancel.
            Thread t = new Thread(new ThreadStart(() =>
            {
                if (openFileDialog_attachments.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                selectedPath = openFileDialog_attachments.FileName;
            }));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();

            if (selectedPath != String.Empty)
            {
                // A duplicate is detected by exact path string comparison and is added only if the
                // user answers Yes.
                if (attachments.Any(n => n.FileName == selectedPath))
                {
                    if (ShowMessageBox("duplicated_pdf_content", MessageBoxButtons.YesNo, MessageBoxIcon.Question
                        ) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                FutureAttachment addedAttachment;
                try
                {
                    // For a password-protected PDF this constructor throws BadPasswordException,
                    // which leads to the password prompt below.
                    addedAttachment = new FutureAttachment(selectedPath, attachments.Count + 1);
                }
                catch (iTextSharp.text.pdf.BadPasswordException)
                {
                    // -1 marks that no password has worked yet. The loop repeats until
                    // GetPageCountOfPdf opens the file with the given password, and Cancel returns
                    // without adding anything.
                    int pageCount = -1;
                    string password = "";
                    do
                    {
                        TextPromptForm giveFilePasswordForm = new TextPromptForm(GetGenerallySimpleText("password_protected_pdf")
                            , String.Format(GetGenerallySimpleText("please_give_password_of_pdf"), selectedPath)
                            , GetGenerallySimpleText("ok")
                            , GetGenerallySimpleText("cancel")
                            , "fill_password_box"
                            , '*'
                            , 390);
                        if (giveFilePasswordForm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        password = giveFilePasswordForm.GivenText;

                        try
                        {
                            pageCount = PdfManager.GetPageCountOfPdf(selectedPath, password);
                        }
                        catch (iTextSharp.text.pdf.BadPasswordException)
                        {
                            TopMostMessageBox.Show(GetGenerallySimpleText("incorrect_password")
                                , ""
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning);
                        }
                    } while (pageCount == -1);

                    // The attachment is built from a SourcePdfFile carrying the page count found
                    // above and the accepted password.
                    SourcePdfFile sourcePdfFile = new SourcePdfFile(selectedPath, SourcePdfFileType.Attachment, pageCount);
                    sourcePdfFile.ReadPassword = password;
                    addedAttachment = new FutureAttachment(sourcePdfFile, attachments.Count + 1);
                }

                // The new item gets the next sequential number, and Apply becomes available
                // because the list has changed.
                attachments.Add(addedAttachment);
                button_apply.Enabled = true;
            }
        }

        private void button_remove_Click(object sender, EventArgs e)
        {
            if (listBox_attachments.SelectedIndex == -1)
            {
                ShowMessageBox("select_removed_attachments", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the working list changes here; the shared file list changes when Apply runs.
            attachments.RemoveAt(listBox_attachments.SelectedIndex);
            button_apply.Enabled = true;
            if (listBox_attachments.Items.Count == 0)
            {
                button_remove.Enabled = false;
            }
        }

        private void button_apply_Click(object sender, EventArgs e)
        {
            // Apply is disabled before starting so a second click cannot start the worker again.
            // If a worker is already running, the exception is shown as a warning.
            this.button_apply.Enabled = false;
            try
            {
                this.bgWorker.RunWorkerAsync();
            }
            catch (ConcurentBackgrounWorkerIsRunningException)
            {
                MultiLanguage.ShowGenerallyMessageBox("only_one_bgworker_can_run_one_time", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private bool CheckAllPageSizeIsA4(string sourcePdfFile)
        {
            int numOfPages = PdfManager.GetPageCountOfPdf(sourcePdfFile);
            for (int i = 1; i <= numOfPages; i++)
            {
                iTextSharp.text.Rectangle actualSize = PdfManager.GetPageSizeOf(sourcePdfFile, i);
                iTextSharp.text.Rectangle a4Size = PageSize.A4;
                if (!MeasureTransfer.CorrespondToAllowance(a4Size.Height, 2, actualSize.Height)
                    || !MeasureTransfer.CorrespondToAllowance(a4Size.Width, 2, actualSize.Width))
                {
                    ShowMessageBox("only_a4_portrait", MessageBoxButtons.OK, MessageBoxIcon.Warning, i, sourcePdfFile);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Pages are numbered from 1. Height and width are compared separately with A4's, using the
        /// allowance of 2 passed to CorrespondToAllowance, so a landscape A4 page fails. Only the
        /// first failing page is reported, with its number and the file name.
        /// </summary>
        private bool CheckAllPageSizeIsA4(SourcePdfFile sourceFile)
        {
            for (int i = 1; i <= sourceFile.PageCount; i++)
            {
                iTextSharp.text.Rectangle actualSize = PdfManager.GetPageSizeOf(sourceFile, i);
                iTextSharp.text.Rectangle a4Size = PageSize.A4;
                if (!MeasureTransfer.CorrespondToAllowance(a4Size.Height, 2, actualSize.Height)
                    || !MeasureTransfer.CorrespondToAllowance(a4Size.Width, 2, actualSize.Width))
                {
                    ShowMessageBox("only_a4_portrait", MessageBoxButtons.OK, MessageBoxIcon.Warning, i, sourceFile.FileName);
                    return false;
                }
            }
            return true;
        }

        private void ModifyAttachments()
        {
            using (ProcessingProgressBar progressBar = new ProcessingProgressBar())
            {
                // Runs on the worker thread. The flag is reset first so that an early return
                // leaves it false.
                isModifyingSuccessful = false;

                List<SourcePdfFile> attachmentSourceFiles = new List<SourcePdfFile>();
                // Every attachment is checked before the shared list is touched, so a single
                // non-A4 file leaves CommonObjects.SourcePdfFiles unchanged.
                foreach (IAttachable attachment in attachments)
                {
                    if (!CheckAllPageSizeIsA4(attachment.SourceFile)) { return; }
                    attachmentSourceFiles.Add(attachment.SourceFile);
                }

                // Walking from the end means each RemoveAt shifts only entries that have already
                // been checked.
                for (int i = CommonObjects.SourcePdfFiles.Count - 1; i > -1; i--)
                {
                    if (CommonObjects.SourcePdfFiles[i].SourceType == SourcePdfFileType.Attachment)
                    {
                        CommonObjects.SourcePdfFiles.RemoveAt(i);
                    }
                }

                // The edited attachments are appended in list order, so after Apply they sit after
                // all other source files.
                foreach (SourcePdfFile file in attachmentSourceFiles)
                {
                    CommonObjects.SourcePdfFiles.Add(file);
                }

                // The flag is set before the rebuild. An exception from the rebuild still reaches
                // RunWorkerCompleted as e.Error.
                isModifyingSuccessful = true;
                ConsignmentHandler.RebuildAndRecognizeConsignment();
                ConsignmentHandler.MakeConsignmentsList();
            }
        }

        /// <summary>
        /// Returns the position of the first Attachment entry. At least one must exist, since the
        /// scan stops only on a match.
        /// </summary>
        private int GetIndexOfFirstAttachmentFromSourcePdfFiles()
        {
            int index = 0;
            while (CommonObjects.SourcePdfFiles[index].SourceType != SourcePdfFileType.Attachment)
            {
                index++;
            }
            return index;
        }

        private void DecrementBeyondSourcePdfFileIndexes(int startIndex)
        {
            // Only items whose exact type is AddedAttachment carry a SourcePdfFileIndex. Each such
            // item at or after startIndex has it lowered by one.
            for (int i = startIndex; i < attachments.Count; i++)
            {
                if (attachments[i].GetType() == typeof(AddedAttachment))
                {
                    (attachments[i] as AddedAttachment).SourcePdfFileIndex--;
                }
            }
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception thrown by the delegate reaches bgWorker_RunWorkerCompleted as e.Error.
            doWorkDelegate();
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run returns without refreshing or closing the form.
            if (e.Cancelled)
            {
                return;
            }

            // On error the main form is not refreshed; the error is shown and this form closes.
            if (e.Error != null)
            {
                ShowMessageBox("attachments_modifying_error", MessageBoxButtons.OK, MessageBoxIcon.Warning, e.Error);
                Close();
                return;
            }

            //csak a suspendLayout/ResumeLayout nem ment. Procedurális BringToFront nélkül frissítés nincs...
            CommonObjects.UiForm.BringToFront();
            // The main form is refreshed even when the A4 check failed; only the finished message
            // depends on isModifyingSuccessful.
            CommonObjects.UiForm.SetDefaultTrackbarValuesAndActualPageText();
            CommonObjects.UiForm.DisplayPageByConclusion(0);
            CommonObjects.UiForm.CalculateTotalCost();
            CommonObjects.UiForm.CheckAndCalculateEnvelopType();
            CommonObjects.UiForm.SetStateAndSendButtonByVerifyConsignments();

            if (isModifyingSuccessful)
            {
                ShowMessageBox("attachments_modifying_finished", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            Close();
        }

        private void button_view_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the file through Process.Start. Any failure, such as a missing file or no
                // selection, is shown as a warning.
                System.Diagnostics.Process.Start(attachments[listBox_attachments.SelectedIndex].FileName);
            }
            catch (System.Exception)
            {
                ShowMessageBox("view_pdf_error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void button_moveDown_Click(object sender, EventArgs e)
        {
            MoveSelectedLine(listBox_attachments.SelectedIndex, 1);
        }

        /// <summary>
        /// Removes the item and reinserts it one step away, then reselects and renumbers. For
        /// example, moving index 1 of [a,b,c,d] by +1 gives [a,c,d], then [a,c,b,d] with index 2
        /// selected. The move button states keep the target inside the list.
        /// </summary>
        private void MoveSelectedLine(int selectedIndex, int indexIncrementing)
        {
            //sorrend csere:
            IAttachable currentAttachment = attachments[selectedIndex];
            attachments.RemoveAt(selectedIndex);
            selectedIndex += indexIncrementing;
            attachments.Insert(selectedIndex, currentAttachment);
            listBox_attachments.SelectedIndex = selectedIndex;
            this.SortLineNumberInList();
            button_apply.Enabled = true;
        }

        private void SortLineNumberInList()
        {
            if (attachments.Count > 0)
            {
                int savedSelectedIndex = listBox_attachments.SelectedIndex;
                // Items are cloned, the list is cleared and refilled, and each is numbered by
                // position from 1. The refill raises ListChanged, so the list box shows the new
                // numbers.
                BindingList<IAttachable> tempAttachments = new BindingList<IAttachable>();
                foreach (IAttachable attachment in attachments)
                {
                    IAttachable shallowCopiedAttachment = (IAttachable)attachment.Clone();

                    // Items whose type is not exactly FutureAttachment are cast to
                    // AddedAttachment.
                    if (shallowCopiedAttachment.GetType() == typeof(FutureAttachment))
                    {
                        tempAttachments.Add((FutureAttachment)shallowCopiedAttachment);
                    }
                    else
                    {
                        tempAttachments.Add((AddedAttachment)shallowCopiedAttachment);
                    }
                }
                attachments.Clear();
                for (int i = 0; i < tempAttachments.Count; i++)
                {
                    tempAttachments[i].SequentialNumber = i + 1;
                    attachments.Add(tempAttachments[i]);
                }
                // Clearing resets the list box selection, so the saved index is restored.
                listBox_attachments.SelectedIndex = savedSelectedIndex;
            }
        }

        private void button_moveUp_Click(object sender, EventArgs e)
        {
            MoveSelectedLine(listBox_attachments.SelectedIndex, -1);
        }
    }
}
