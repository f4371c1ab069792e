/*
 * Lets the user type an address or pick one from the recipient address book, stores it in the book
 * file, then builds an address page on a background worker and inserts it as the first source PDF
 * before the consignment is recognised again. The line description ties the labels, line boxes,
 * type list and 3/4/5 radio buttons together, and the checked radio button decides how many boxes
 * AddressLines reads. The search text filters the book into foundAddresses, whose order matches
 * the list box items. When the worker completes, the main form refreshes its pages and costs and
 * DialogResult becomes OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CyvaNia.Document.Address;
using CyvaNia.Processing;
using CyvaNia.Settings;
using Renvirel.Controls;
using Renvirel.DirectoryStructure;
using Renvirel.Document;
using Renvirel.Language;
using Renvirel.Processing;

namespace CyvaNia
{
    /// <summary>
    /// A separate address page: the typed recipient address is put on a new empty page that
    /// becomes the first page of the consignment. The address is kept in the recipient address
    /// book, which offers it again.
    /// </summary>
    internal partial class AddAddressPageForm : MultiLanguageForm
    {
        private MainAddressLineDescription lineDescription;
        /// <summary>
        /// The index in this array is the line number minus one; AddressLines and SetAddressLines
        /// both rely on that order.
        /// </summary>
        private TextBox[] lineBoxes;
        private RecipientAddressRepo addressRepo = new RecipientAddressRepo(LocalStructure.GetPathToRecipientAddressRepoFile());
        /// <summary>
        /// Kept in step with the list box items, so a selected index can be used directly as an
        /// index here.
        /// </summary>
        private List<Address> foundAddresses = new List<Address>();
        /// <summary>
        /// Another FileModifierBackgroundWorker running anywhere in the process makes
        /// RunWorkerAsync throw.
        /// </summary>
        private FileModifierBackgroundWorker bgWorker;

        public AddAddressPageForm()
        {
            InitializeComponent();
            // The address types come from the language file before the line description reads
            // the chosen one.
            LanguageSettings.ApplySettingsOnTheForm(this);
            lineDescription = new MainAddressLineDescription(label1, label2, label3, label4, label_extended,
                textBox_addressLine1, textBox_addressLine2, textBox_addressLine3, textBox_addressLine4, textBox_addressLine5,
                comboBox_addressType, radioButton_3Line, radioButton_4Line, radioButton_5Line);
            lineBoxes = new TextBox[] { textBox_addressLine1, textBox_addressLine2, textBox_addressLine3, textBox_addressLine4, textBox_addressLine5 };
            textBox_addressLine1.ClipboardPasting += textBox_addressLine1_ClipboardPasting;

            if (addressRepo.IsRepositoryFileExists)
            {
                addressRepo.Load();
            }
            ShowFoundAddresses();

            bgWorker = new FileModifierBackgroundWorker();
            bgWorker.DoWork += bgWorker_DoWork;
            bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// The lines of the shown line boxes, in order.
        /// </summary>
        private List<string> AddressLines
        {
            get
            {
                // If neither the 3 nor the 5 button is checked, four lines are read.
                int lineCount = radioButton_3Line.Checked ? 3 : (radioButton_5Line.Checked ? 5 : 4);
                // The lines are trimmed, so a line of only spaces becomes "" and fails the empty
                // check in button_add_Click.
                return lineBoxes.Take(lineCount).Select(t => t.Text.Trim()).ToList();
            }
        }

        private void SetAddressLines(IList<string> lines)
        {
            // A count of 3 or 5 switches the radio button only when that button is enabled; 4
            // always switches. Any other count, such as 2 or 6, keeps the current choice.
            if (lines.Count == 5 && radioButton_5Line.Enabled)
            {
                radioButton_5Line.Checked = true;
            }
            else if (lines.Count == 3 && radioButton_3Line.Enabled)
            {
                radioButton_3Line.Checked = true;
            }
            else if (lines.Count == 4)
            {
                radioButton_4Line.Checked = true;
            }
            lineDescription.ClearAddressLines();
            // AddressLines is read after the switch, so it gives the count now shown. For example,
            // 6 lines with 4 boxes shown fill four boxes, and 2 lines fill only the first two.
            int shownLineCount = Math.Min(lines.Count, AddressLines.Count);
            for (int i = 0; i < shownLineCount; i++)
            {
                lineBoxes[i].Text = lines[i];
            }
        }

        /// <summary>
        /// A multi-line address pasted into the first line is spread over the line boxes.
        /// </summary>
        private void textBox_addressLine1_ClipboardPasting(object sender, ClipboardEventArgs e)
        {
            // Empty lines are dropped, so blank lines between address lines do not shift them. A
            // single line falls through to the normal paste.
            string[] lines = e.ClipboardText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length < 2)
            {
                return;
            }
            SetAddressLines(lines);
            // The first line is pasted by the text box itself.
            textBox_addressLine1.Clear();
            // For "A\nB\nC", the boxes get A, B and C; box 1 is then cleared and the paste inserts
            // only "A", so A is not doubled.
            e.ClipboardText = lines[0];
        }

        #region Address book

        private void ShowFoundAddresses()
        {
            // Runs on every keystroke and rebuilds the whole list.
            foundAddresses = addressRepo.SearchForString(textBox_search.Text);
            listBox_addresses.Items.Clear();
            listBox_addresses.Items.AddRange(foundAddresses.Select(a => (object)String.Join(", ", a.Lines)).ToArray());
        }

        private void textBox_search_TextChanged(object sender, EventArgs e)
        {
            ShowFoundAddresses();
        }

        private void listBox_addresses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when the selection is lost, for example when ShowFoundAddresses
            // clears the items.
            if (listBox_addresses.SelectedIndex != -1)
            {
                SetAddressLines(foundAddresses[listBox_addresses.SelectedIndex].Lines);
            }
        }

        #endregion

        private void button_add_Click(object sender, EventArgs e)
        {
            List<string> lines = AddressLines;
            if (lines.Any(l => l == ""))
            {
                ShowMessageBox("address_lines_must_non_empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Address address = new Address(lines);
            // Equality compares the lines in order, so an address already in the book is not added
            // again.
            if (!addressRepo.Contains(address))
            {
                addressRepo.Add(address);
            }
            if (addressRepo.NeedToFlush)
            {
                addressRepo.Save();
            }

            // Disabled so a second click cannot start another run; it is enabled again only if the
            // start fails.
            button_add.Enabled = false;
            try
            {
                // The line list travels as the worker argument, and bgWorker_DoWork casts it back
                // to List<string>.
                bgWorker.RunWorkerAsync(lines);
            }
            catch (ConcurentBackgrounWorkerIsRunningException)
            {
                MultiLanguage.ShowGenerallyMessageBox("only_one_bgworker_can_run_one_time", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                button_add.Enabled = true;
            }
        }

        /// <summary>
        /// Makes the address page, puts it before the other source files and recognises the
        /// consignment again.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The progress window is shown on the UI thread while this runs on the worker thread;
            // the using block closes it even when a step throws.
            using (ProcessingProgressBar progressBar = new ProcessingProgressBar())
            {
                LocalStructure.CreateTempDifferentAddresspageDirectory();
                TextDocumentHandler.AddMainAddressToDifferentAddressPage((List<string>)e.Argument);
                // Inserting at index 0 makes the address page the first source file of the
                // consignment.
                CommonObjects.SourcePdfFiles.Insert(0, new SourcePdfFile(LocalStructure.GetPathToCurrent_TempDifferentAddresspageDirectory() + @"\addresspage.pdf",
                    SourcePdfFileType.DifferentAddressPage));
                CommonObjects.IsInsertedDifferentAddressPage = true;
                ConsignmentHandler.RebuildAndRecognizeConsignment();
            }
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the form closes without setting DialogResult to OK.
            if (e.Error != null)
            {
                ShowMessageBox("address_page_inserting_error", MessageBoxButtons.OK, MessageBoxIcon.Warning, e.Error);
                Close();
                return;
            }

            // These refresh calls run on the UI thread, after the consignment has been rebuilt.
            CommonObjects.UiForm.SetDefaultTrackbarValuesAndActualPageText();
            CommonObjects.UiForm.DisplayPageByConclusion(0);
            CommonObjects.UiForm.CalculateTotalCost();
            CommonObjects.UiForm.CheckAndCalculateEnvelopType();
            CommonObjects.UiForm.SetStateAndSendButtonByVerifyConsignments();
            DialogResult = DialogResult.OK;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
