/*
 * Shows the main and return address areas of one consignment page so the user can mark them as
 * forced or to be overwritten, and can switch whether the page counts as an address page.
 * InitializeForm builds fresh controls, crops both address regions from the page preview into
 * picture boxes, and wraps each area's picture box, panel and group box in an AddressPosition
 * whose StatusChanged events switch the Overwrite button on or off. Clicking Overwrite passes both
 * sets of address lines to a background worker, whose DoWork runs Overwrite through a delegate to
 * edit the consignment PDF. When the worker completes, or after a confirmed page type change, the
 * main UI form is refreshed and this form rebuilds itself through InitializeForm.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renvirel;
using Renvirel.Document;
using Renvirel.Language;
using Renvirel.Processing;
using Renvirel.Utils;
using CyvaNia.Processing;
using System.ComponentModel;
using Renvirel.Settings;

namespace CyvaNia
{
    internal partial class LetterForm : MultiLanguageForm
    {
        /// <summary>
        /// Holds a clone of the preview passed to InitializeForm; the cropping below reads the
        /// parameter, not this copy.
        /// </summary>
        private Bitmap pagePreview;
        /// <summary>
        /// The page being edited; it is replaced each time InitializeForm runs, so handlers always
        /// read the current page.
        /// </summary>
        private ConsignmentPage consignmetPage;
        /// <summary>
        /// Recreated on every InitializeForm together with the controls it wraps, so events are
        /// attached to the new objects each time.
        /// </summary>
        private AddressPosition mainPosition;
        private AddressPosition returnPosition;
        /// <summary>
        /// Baseline that both StatusChanged and Overwrite compare against; a box counts as changed
        /// only when its status differs from Original.
        /// </summary>
        private Dictionary<AddressBoxType, AddressPositionStatusType> originalStatuses
            = new Dictionary<AddressBoxType, AddressPositionStatusType>()
        {
            { AddressBoxType.Main, AddressPositionStatusType.Original },
            { AddressBoxType.Return , AddressPositionStatusType.Original }
        };
        /// <summary>
        /// Set to Overwrite in the constructor and invoked from bgWorker_DoWork, so the PDF editing
        /// runs on the worker's thread.
        /// </summary>
        private LetterDoWorkDelegate doWorkDelegate;
        private FileModifierBackgroundWorker bgWorker;

        /// <summary>
        /// Takes the main address lines first and the return lines second, the same order in which
        /// button_overWrite_Click packs them.
        /// </summary>
        private delegate void LetterDoWorkDelegate(List<string> mainAddress, List<string> returnAddress);

        /// <summary>
        /// InitializeForm runs first so the form and its controls exist; the worker is built after
        /// it.
        /// </summary>
        public LetterForm(Bitmap pagePreview, ConsignmentPage page)
        {
            InitializeForm(pagePreview, page);

            // Created only here and not in InitializeForm, so rebuilding the form later neither
            // makes a second worker nor subscribes its handlers twice.
            bgWorker = new FileModifierBackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            bgWorker.WorkerReportsProgress = true;
            this.doWorkDelegate = Overwrite;
        }

        /// <summary>
        /// Called from the constructor and again after every completed change, so each call clears
        /// the form and builds a fresh set of controls from InitializeComponent.
        /// </summary>
        private void InitializeForm(Bitmap pagePreview, ConsignmentPage page)
        {
            consignmetPage = page;
            this.pagePreview = (Bitmap)pagePreview.Clone();
            this.Controls.Clear();
            InitializeComponent();

            // The page type handler is attached only after the initial Checked state is set below,
            // so that assignment cannot open the confirmation dialog; removing a handler that is
            // not attached has no effect.
            this.radioButton_addressPage.CheckedChanged
                -= new EventHandler(radioButton_addressPage_CheckedChanged);

            // 10 mm padding on the right edge of the address boxes
            int paddingInPixel = MeasureTransfer.MilimeterToPixel(10 , ApplicationSettings.ImageResolution);

            // Crops the main address region with its right edge pulled in by the padding, then
            // scales the crop to the picture box size (283 by 142 pixels as designed).
            addressPositonPictureBox_main.Image = BitmapManager.ReSize( BitmapManager.CropRangeFromBitmap( pagePreview,
                                                                                     LetterWindow.MainAddressBoxPX_ULx,
                                                                                     LetterWindow.MainAddressBoxPX_LRx - paddingInPixel,
                                                                                     LetterWindow.MainAddressBoxPX_ULy,
                                                                                     LetterWindow.MainAddressBoxPX_LRy),
                                                                                     addressPositonPictureBox_main.Width,
                                                                                     addressPositonPictureBox_main.Height);

            // Same crop and scaling for the return address region, scaled to the smaller return
            // picture box (283 by 79 pixels as designed).
            addressPositonPictureBox_return.Image = BitmapManager.ReSize( BitmapManager.CropRangeFromBitmap( pagePreview,
                                                                                     LetterWindow.ReturnAddressBoxPX_ULx,
                                                                                     LetterWindow.ReturnAddressBoxPX_LRx - paddingInPixel,
                                                                                     LetterWindow.ReturnAddressBoxPX_ULy,
                                                                                     LetterWindow.ReturnAddressBoxPX_LRy),
                                                                                     addressPositonPictureBox_return.Width,
                                                                                     addressPositonPictureBox_return.Height);

            AddressBox mainAddressBox = consignmetPage.MainAddressBox;
            AddressBox returnAddressBox = consignmetPage.ReturnAddressBox;

            // With more than one consignment, the main position is built with an extra false
            // argument; otherwise the constructor's default is used.
            if (CommonObjects.Consignments.Count > 1)
            {
                mainPosition = new AddressPosition(AddressBoxType.Main , addressPositonPictureBox_main , addressPositionPanel_main , addressPositionGroupBox_main, mainAddressBox , false);
            }
            else
            {
                mainPosition = new AddressPosition(AddressBoxType.Main , addressPositonPictureBox_main , addressPositionPanel_main , addressPositionGroupBox_main, mainAddressBox);
            }

            returnPosition = new AddressPosition(AddressBoxType.Return , addressPositonPictureBox_return , addressPositionPanel_return , addressPositionGroupBox_return, returnAddressBox);

            // Both positions share one handler, so a change in either one re-checks both against
            // the baseline.
            mainPosition.StatusChanged += new StatusChangedEventHandler(StatusChanged);
            returnPosition.StatusChanged += new StatusChangedEventHandler(StatusChanged);

            // Clicking an address picture sets the No cursor on the letter panel; a click on the
            // panel itself or a cancel restores it.
            mainPosition.PictureBox.MouseClick += new MouseEventHandler(PictureBox_MouseClick);
            returnPosition.PictureBox.MouseClick += new MouseEventHandler(PictureBox_MouseClick);

            mainPosition.Panel.CancelButton.MouseClick += new MouseEventHandler(AddressPositionPanel_CancelButtonClick);
            returnPosition.Panel.CancelButton.MouseClick += new MouseEventHandler(AddressPositionPanel_CancelButtonClick);

            // The starting radio state comes from the page itself and is set while the handler is
            // detached.
            if (consignmetPage.IsAddressPage())
            {
                this.radioButton_addressPage.Checked = true;
            }
            else
            {
                this.radioButton_otherPage.Checked = true;
            }

            // When a different address page has been inserted, the user cannot change the page
            // type from this form.
            if (CommonObjects.IsInsertedDifferentAddressPage)
            {
                this.radioButton_addressPage.Enabled = false;
                this.radioButton_otherPage.Enabled = false;
            }

            // Only the address page button gets the handler; because both buttons share one group
            // box, selecting either one changes this button's Checked state and raises the event.
            this.radioButton_addressPage.CheckedChanged
                += new EventHandler(radioButton_addressPage_CheckedChanged);

            // Runs after InitializeComponent because the designer has just reset every control
            // text to its default.
            LanguageSettings.ApplySettingsOnTheForm(this);
        }


        private void PictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            panel_letter.Cursor = Cursors.No;
        }

        private void pictureBox_letter_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void LetterForm_Load(object sender, EventArgs e)
        {

        }

        private void LetterForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// A click on the empty letter area hides each edit panel that is neither forced nor marked
        /// to be saved, then restores the cursor.
        /// </summary>
        private void panel_letter_MouseClick(object sender, MouseEventArgs e)
        {

            if (!mainPosition.IsForced && !mainPosition.IsSignedToSave)
            {
                mainPosition.Panel.SendToBack();
                mainPosition.Panel.Visible = false;
            }

            if (!returnPosition.IsForced && !returnPosition.IsSignedToSave)
            {
                returnPosition.Panel.SendToBack();
                returnPosition.Panel.Visible = false;
            }

            panel_letter.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The default cursor comes back only when neither position is still being edited.
        /// </summary>
        private void AddressPositionPanel_CancelButtonClick(object sender, EventArgs e)
        {
            if (!mainPosition.IsEdited && !returnPosition.IsEdited)
            {
                panel_letter.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Example: main set to Forced while return stays Original enables Overwrite; once both are
        /// back to Original it is disabled again.
        /// </summary>
        private void StatusChanged(object sender, StatusChangedEventArgs e)
        {
            if ( (mainPosition.AddressPositonStatusType != originalStatuses[AddressBoxType.Main]) ||
                 (returnPosition.AddressPositonStatusType != originalStatuses[AddressBoxType.Return]) )
            {
                button_overWrite.Enabled = true;
            }
            else
            {
                button_overWrite.Enabled = false;
            }
        }

        /// <summary>
        /// Disabled at once so a second click cannot queue more work; it comes back on only through
        /// the address line error below or a later status change.
        /// </summary>
        private void button_overWrite_Click(object sender, EventArgs e)
        {
            button_overWrite.Enabled = false;

            try
            {
                // While the worker is busy the click does nothing, and the button stays disabled.
                if (!bgWorker.IsBusy)
                {
                    try
                    {
                        // Main lines go at index 0 and return lines at index 1, matching how
                        // bgWorker_DoWork unpacks them; the lines are gathered here on the UI
                        // thread, so errors from gathering them reach the outer catch.
                        bgWorker.RunWorkerAsync(new List<string>[] { mainPosition.GetAddressLinesWithConstrains(),
                                                           returnPosition.GetAddressLines()});
                    }
                    catch (ConcurentBackgrounWorkerIsRunningException)
                    {
                        Renvirel.Language.MultiLanguage.ShowGenerallyMessageBox("only_one_bgworker_can_run_one_time", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                }
            }
            catch (RenvirelException ex)
            {
                // Matched by exact message text, so a change to that text in the thrown exception
                // would send it to the rethrow branch instead.
                if (ex.Message == "AddressLines must are non empty and contains more than one line.")
                {
                    ShowMessageBox("address_lines_must_non_empty",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Nothing was written, so the corrected address can be sent again.
                    button_overWrite.Enabled = true;
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It marks the page as a forced address page, makes sure the
        /// consignment PDF exists, applies each changed box, and then rebuilds the consignments.
        /// </summary>
        private void Overwrite(List<string> mainAddressLines, List<string> returnAddressLines)
        {
            using (var dialog = new ProcessingProgressBar())
            {
                if (!consignmetPage.IsAddressPage())
                {
                    consignmetPage.IsForcedAddressPage = true;
                }

                // The input PDF is copied only when no consignment PDF exists yet, so edits
                // already written to it are kept.
                if (!File.Exists(TextDocumentHandler.GetPathToPdfFile(PdfFile.Consignment)))
                {
                    File.Copy(TextDocumentHandler.GetPathToPdfFile(PdfFile.Input), TextDocumentHandler.GetPathToPdfFile(PdfFile.Consignment), true);
                }


                // Only a box whose status differs from the baseline is touched: Forced only sets a
                // flag, while SignedToOverWrite writes new lines into the PDF.
                if (mainPosition.AddressPositonStatusType !=
                    originalStatuses[AddressBoxType.Main])
                {
                    if (mainPosition.AddressPositonStatusType == AddressPositionStatusType.Forced)
                    {
                        mainPosition.AddressBox.IsForced = true;
                    }
                    else if (mainPosition.AddressPositonStatusType == AddressPositionStatusType.SignedToOverWrite)
                    {
                        try
                        {
                            // The existing box content is overlaid only when it has non-white
                            // pixels; the new address is written in either case.
                            if (mainPosition.AddressBox.ContainsNonWhitePixel)
                            {
                                TextDocumentHandler.OverLayMainBoxOnOutputPdf(consignmetPage.PageNumber);
                            }
                            TextDocumentHandler.AddMainAddress(TextDocumentHandler.GetPathToPdfFile(PdfFile.Consignment), consignmetPage.PageNumber, mainAddressLines);
                        }
                        catch (RenvirelException ex)
                        {
                            // Returning here also skips the return box and the rebuild, although
                            // the page flag and PDF copy above may already be done.
                            if (ex.Message == "AddressLines must are non empty and contains more than one line.")
                            {
                                ShowMessageBox("wrong_recipient", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            throw ex;
                        }
                        // Recorded only after the write succeeded; for example, the lines "A", "B"
                        // and "C" are stored as "A\nB\nC".
                        mainPosition.AddressBox.IsOverLayed = true;
                        mainPosition.AddressBox.TopMostContent = mainAddressLines.Aggregate((a, b) => a + "\n" + b);
                    }
                }

                if (returnPosition.AddressPositonStatusType != 
                    originalStatuses[AddressBoxType.Return])
                {
                    if (returnPosition.AddressPositonStatusType == AddressPositionStatusType.Forced)
                    {
                        returnPosition.AddressBox.IsForced = true;
                    }
                    else if (returnPosition.AddressPositonStatusType == AddressPositionStatusType.SignedToOverWrite)
                    {
                        // Unlike the main box, this overlay sits outside the try, so any exception
                        // it throws is not filtered and reaches the completion handler as an
                        // error.
                        if (returnPosition.AddressBox.ContainsNonWhitePixel)
                        {
                            TextDocumentHandler.OverLayReturnBoxOnOutputPdf(consignmetPage.PageNumber);
                        }

                        try
                        {
                            TextDocumentHandler.AddReturnAddress(TextDocumentHandler.GetPathToPdfFile(PdfFile.Consignment), consignmetPage.PageNumber, returnAddressLines);
                        }
                        catch (RenvirelException ex)
                        {
                            // The return box expects a different message text than the main box
                            // does.
                            if (ex.Message == "AddressLines must are non empty.")
                            {
                                ShowMessageBox("wrong_sender", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            throw ex;
                        }
                        returnPosition.AddressBox.IsOverLayed = true;
                        returnPosition.AddressBox.TopMostContent = returnAddressLines.Aggregate((a, b) => a + "\n" + b);
                    }
                }
                // Runs only if neither box returned early above.
                ConsignmentHandler.RebuildAndRecognizeConsignment();
                ConsignmentHandler.MakeConsignmentsList();
            }
        }

        /// <summary>
        /// The argument is the two-element array built in button_overWrite_Click.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<String>[] Arguments = (List<String>[])e.Argument;

            this.doWorkDelegate.Invoke(Arguments[0], Arguments[1]);
        }

        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// An error shows a message and stops without refreshing. An early return inside Overwrite
        /// leaves no error, so the refresh still runs then.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ( !e.Cancelled )
            {
                if (e.Error != null)
                {
                    ShowMessageBox("modifying_unexpected_error",  MessageBoxButtons.OK, MessageBoxIcon.Warning , e.Error);
                    return;
                }
                
                Validity.VerifyConsignmentsAndConnectionState();
                ActualizeInformationInUiForm();

                // The page is looked up again at PageNumber - 1 because the list is zero-based;
                // page 3 is at index 2.
                InitializeForm(
                    TextDocumentHandler.GetOriginalSizePreview(consignmetPage.PageNumber),
                    CommonObjects.ConsignmentPages[consignmetPage.PageNumber - 1]);

                ShowMessageBox("modifying_finished",  MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Brings the main window up to date with this page: its display, total cost, envelope type
        /// and send button state, in that order.
        /// </summary>
        private void ActualizeInformationInUiForm()
        {
            CommonObjects.UiForm.DisplayPageByConclusion(this.consignmetPage.PageNumber - 1);
            CommonObjects.UiForm.CalculateTotalCost();
            CommonObjects.UiForm.CheckAndCalculateEnvelopType();
            CommonObjects.UiForm.SetStateAndSendButtonByVerifyConsignments();
        }

        /// <summary>
        /// Handles both directions, because the address page button's Checked state changes
        /// whenever either button is selected.
        /// </summary>
        private void radioButton_addressPage_CheckedChanged(object sender, EventArgs e)
        {
            int pageNumber = this.consignmetPage.PageNumber;
            int previewIndex = this.consignmetPage.PageNumber - 1;

            if (this.radioButton_addressPage.Checked)
            {
                if (ShowMessageBox("sure_page_addresspage", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == 
                    DialogResult.Yes)
                {
                    ConsignmentHandler.SetToAddressPage(pageNumber);
                    ConsignmentHandler.RecognizeConsignmentPages();
                }
                else
                {
                    // Detached before the revert so that setting Checked here does not re-enter
                    // this method and ask the question again.
                    this.radioButton_otherPage.CheckedChanged
                        -= new EventHandler(radioButton_addressPage_CheckedChanged);
                    this.radioButton_addressPage.CheckedChanged
                        -= new EventHandler(radioButton_addressPage_CheckedChanged);

                    // Selecting the other button clears the address page button, since both sit in
                    // the same group box.
                    this.radioButton_otherPage.Checked = true;

                    // Only the address page button gets it back, as in InitializeForm.
                    this.radioButton_addressPage.CheckedChanged
                        += new EventHandler(radioButton_addressPage_CheckedChanged);

                    return;
                }
            }
            else
            {
                if (ShowMessageBox("sure_page_not_addresspage", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == 
                    DialogResult.Yes)
                {
                    ConsignmentHandler.SetToOtherPage(pageNumber);
                }
                else
                {
                    // Same revert in the other direction: the handler is detached, the address
                    // page button is checked again, then the handler is reattached.
                    this.radioButton_otherPage.CheckedChanged
                        -= new EventHandler(radioButton_addressPage_CheckedChanged);
                    this.radioButton_addressPage.CheckedChanged
                        -= new EventHandler(radioButton_addressPage_CheckedChanged);

                    this.radioButton_addressPage.Checked = true;

                    this.radioButton_addressPage.CheckedChanged
                        += new EventHandler(radioButton_addressPage_CheckedChanged);

                    return;
                }
            }

            // Reached only after a confirmed change: the consignment list is rebuilt and verified,
            // the main window is refreshed, and this form is rebuilt from the new page.
            ConsignmentHandler.MakeConsignmentsList();
            Validity.VerifyConsignmentsAndConnectionState();

            ActualizeInformationInUiForm();

            InitializeForm(
                TextDocumentHandler.GetOriginalSizePreview(pageNumber),
                CommonObjects.ConsignmentPages[previewIndex]);

            // After the rebuild, both boxes are marked Forced on an address page and Ignored on
            // any other page.
            if (this.radioButton_addressPage.Checked)
            {
                this.mainPosition.AddressPositonStatusType
                = AddressPositionStatusType.Forced;
                this.returnPosition.AddressPositonStatusType
                    = AddressPositionStatusType.Forced;
            }
            else
            {
                this.mainPosition.AddressPositonStatusType
                = AddressPositionStatusType.Ignored;
                this.returnPosition.AddressPositonStatusType
                    = AddressPositionStatusType.Ignored;
            }

            // Disabled last, after the status assignments above, so the rebuilt form always starts
            // with Overwrite off.
            this.button_overWrite.Enabled = false;
        }

    }
}
