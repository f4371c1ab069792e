/*
 * Exercises the page editing windows of CyvaNia's main window on a fresh run of the sample print
 * job. The constructor runs the job through PrintSample. Each test opens a window owned by
 * CommonObjects.UiForm, fills its private controls and calls its private click handlers by
 * reflection through Field and Click. It then checks CommonObjects and the words of the rebuilt
 * output PDF, read by TextOfPage. NewPdf makes attachment files with iTextSharp. Expected message
 * texts come from LanguageSettings through Message and are looked for in a MessageBoxAnswerer's
 * Messages. Its static Declines flag, while set, declines the questions.
 */
extern alias CyvaNiaExe;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyvaNiaExe::CyvaNia;
using CyvaNiaExe::Renvirel.Document;
using CyvaNiaExe::Renvirel.Processing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Renvirel.Controls;
using Renvirel.DirectoryStructure;
using Xunit;

namespace Renvirel.Tests
{
    /// <summary>
    /// The page editing jobs of the main window: one page, the attachments and a separate
    /// address page.
    /// </summary>
    public class PageEditingTests
    {
        /// <summary>
        /// These lines are written over the sample's recipient. They are expected back both in the
        /// address box and on page 1 of the output PDF.
        /// </summary>
        private static readonly string[] NewRecipient = { "Nagy Peter", "Debrecen", "Piac utca 5.", "4024" };
        private readonly UserInterfaceForm form;

        public PageEditingTests()
        {
            Installed.Load();
            Installed.StartServer();
            // PrintSample resets the shared job state, so every test starts from the two-page
            // sample with its one address page.
            form = CyvaNiaJobTests.PrintSample();
        }

        private static object Field(object owner, string name)
        {
            // Looks up an instance field of the object's runtime type, public or not. Private
            // fields declared on a base class are not found this way, and a wrong name throws on
            // the null FieldInfo.
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static void Click(Form dialog, string handler)
        {
            // Runs a private event handler synchronously on the test thread, with a null sender
            // and empty arguments, as a button click would.
            dialog.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        private static string Message(string formName, string name)
        {
            // Returns the text of a named message box of a form in the loaded language, so the
            // asserts do not depend on the language.
            return Renvirel.Language.LanguageSettings.GetMessageBoxStuctsOfForm(formName)[name].Message;
        }

        /// <summary>
        /// A one-page PDF of the given size with a line of text, or two pages with a second size.
        /// </summary>
        private static string NewPdf(iTextSharp.text.Rectangle size, string password = null, iTextSharp.text.Rectangle secondPage = null)
        {
            string pdf = Path.Combine(Installed.NewFolder(), "attachment.pdf");
            using (FileStream stream = new FileStream(pdf, FileMode.Create))
            {
                Document document = new Document(size);
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                // Encryption has to be set before the document is opened. The user password is the
                // given one and the owner password is fixed; printing is allowed and 128-bit
                // standard encryption is used.
                if (password != null)
                    writer.SetEncryption(System.Text.Encoding.Default.GetBytes(password), System.Text.Encoding.Default.GetBytes("owner"), PdfWriter.AllowPrinting, PdfWriter.STANDARD_ENCRYPTION_128);
                document.Open();
                document.Add(new Paragraph("Arajanlat"));
                if (secondPage != null)
                {
                    // The new size applies to the page that NewPage starts, so the first page
                    // keeps the first size.
                    document.SetPageSize(secondPage);
                    document.NewPage();
                    document.Add(new Paragraph("Melleklet"));
                }
                document.Close();
            }
            return pdf;
        }

        /// <summary>
        /// Puts the PDFs in the attachments window's list, as its add button does, and applies.
        /// </summary>
        private static void ApplyAttachments(params string[] pdfs)
        {
            // Each path is wrapped as an attachment-type source file.
            ApplyAttachments(pdfs.Select(pdf => new SourcePdfFile(pdf, SourcePdfFileType.Attachment)).ToArray());
        }

        private static void ApplyAttachments(SourcePdfFile[] pdfs, string moveUp = null)
        {
            Form attachmentsForm = new AttachmentsForm();
            attachmentsForm.Show(CommonObjects.UiForm);
            // The window's private binding list. Each new entry is numbered one past the entries
            // already listed: 1, 2 and so on in an empty list.
            var attachments = (System.ComponentModel.BindingList<IAttachable>)Field(attachmentsForm, "attachments");
            foreach (SourcePdfFile pdf in pdfs)
                attachments.Add(new FutureAttachment(pdf, attachments.Count + 1));
            ListBox list = (ListBox)Field(attachmentsForm, "listBox_attachments");
            if (moveUp != null)
            {
                // FindIndex picks the entry whose file name equals moveUp, and the move-up handler
                // then moves it one place up before applying.
                list.SelectedIndex = attachments.ToList().FindIndex(a => a.FileName == moveUp);
                Click(attachmentsForm, "button_moveUp_Click");
            }
            Click(attachmentsForm, "button_apply_Click");
            // The wait ends once the window has been disposed after the apply handler.
            CyvaNiaJobTests.WaitFor(() => attachmentsForm.IsDisposed);
        }

        private static Form NewAddressPageForm(params string[] lines)
        {
            Form addressForm = new AddAddressPageForm();
            addressForm.Show(CommonObjects.UiForm);
            TextBox[] lineBoxes = (TextBox[])Field(addressForm, "lineBoxes");
            // Only as many line boxes are filled as lines are given; the other boxes keep their
            // text.
            for (int i = 0; i < lines.Length; i++)
                lineBoxes[i].Text = lines[i];
            return addressForm;
        }

        private static string TextOfPage(string pdf, int page)
        {
            using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(pdf))
                return string.Join(" ", document.GetPage(page).GetWords().Select(w => w.Text));
        }

        [Fact]
        public void AnOverwrittenRecipientAddressIsReadBackFromTheRebuiltConsignment()
        {
            using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
            {
                Form letterForm = new LetterForm(TextDocumentHandler.GetOriginalSizePreview(1), CommonObjects.ConsignmentPages[0]);
                letterForm.Show(form);
                AddressPosition main = (AddressPosition)Field(letterForm, "mainPosition");
                // The position gets the new lines and is marked for overwrite, as a user would do
                // before clicking the overwrite button.
                main.Panel.RichTextBox.Text = string.Join("\n", NewRecipient);
                main.AddressPositonStatusType = AddressPositionStatusType.SignedToOverWrite;
                Click(letterForm, "button_overWrite_Click");
                // The wait ends when the modifying_finished message has been shown; the asserts
                // below then read the address back.
                CyvaNiaJobTests.WaitFor(() => answerer.Messages.Contains(Message("LetterForm", "modifying_finished")));
            }
            Assert.Equal(NewRecipient, CommonObjects.AddressPages.Single().MainAddressBox.GetAddressLines());
            // Page 1 of the output carries the new recipient as text.
            Assert.Contains("Nagy Peter Debrecen Piac utca 5. 4024", TextOfPage(LocalStructure.PathToOutputPdf, 1));
        }

        [Fact]
        public void TheLetterWindowUndoesACancelledForceDrawsItsBorderAroundItselfAndAsksOnceForAPageType()
        {
            Form letterForm = new LetterForm(TextDocumentHandler.GetOriginalSizePreview(1), CommonObjects.ConsignmentPages[0]);
            letterForm.Show(form);
            AddressPosition main = (AddressPosition)Field(letterForm, "mainPosition");
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            // The position is forced and then cancelled by calling its private mouse-click
            // handlers directly.
            typeof(AddressPosition).GetMethod("addressPositionPanel_ForcedButton_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, click });
            typeof(AddressPosition).GetMethod("addressPositionPanel_CancelButton_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, click });
            Assert.False(main.IsForced);

            // A paint of only a part of the box, as when another window moved over it.
            using (Bitmap painted = new Bitmap(main.PictureBox.Width, main.PictureBox.Height))
            using (Graphics graphics = Graphics.FromImage(painted))
            {
                // The clip covers x 20 to 60 and y 20 to 40. Pixel (20, 30) lies inside the clip,
                // off the border, and must not be border-coloured. Pixel (0, 30) lies on the left
                // edge outside the clip and must still be border-coloured.
                main.PictureBox.GetType().GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main.PictureBox, new object[] { new PaintEventArgs(graphics, new System.Drawing.Rectangle(20, 20, 40, 20)) });
                Assert.NotEqual(main.PictureBox.BorderColor.ToArgb(), painted.GetPixel(20, 30).ToArgb());
                Assert.Equal(main.PictureBox.BorderColor.ToArgb(), painted.GetPixel(0, 30).ToArgb());
            }

            // Declined once, then changed again: one question each time.
            RadioButton otherPage = (RadioButton)Field(letterForm, "radioButton_otherPage");
            // Only the second question is expected: once for the declined change and once for the
            // repeated one.
            string[] questions = { Message("LetterForm", "sure_page_addresspage"), Message("LetterForm", "sure_page_not_addresspage") };
            using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
            {
                // Declines is static, so it is reset in finally; otherwise it would stay set after
                // this block even if an exception left it early.
                MessageBoxAnswerer.Declines = true;
                try
                {
                    otherPage.Checked = true;
                }
                finally
                {
                    MessageBoxAnswerer.Declines = false;
                }
                // The change is repeated with the questions no longer declined.
                otherPage.Checked = true;

                // Where keeps just these two questions from all messages, in the order they were
                // shown.
                Assert.Equal(new[] { questions[1], questions[1] }, answerer.Messages.Where(questions.Contains));
            }
            // Once the repeated change is accepted, the first page is no longer an address page.
            Assert.False(CommonObjects.ConsignmentPages[0].IsAddressPage());
        }

        [Fact]
        public void AnAttachmentIsMergedAfterTheLetter()
        {
            using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
            {
                ApplyAttachments(NewPdf(PageSize.A4));

                Assert.Contains(Message("AttachmentsForm", "attachments_modifying_finished"), answerer.Messages);
            }
            Assert.Equal(SourcePdfFileType.Attachment, CommonObjects.SourcePdfFiles.Last().SourceType);
            // The sample's two pages plus the one-page attachment give three, and the attachment's
            // text is on page 3 of the output.
            Assert.Equal(3, CommonObjects.Consignments.Single().PageCount);
            Assert.Contains("Arajanlat", TextOfPage(LocalStructure.PathToOutputPdf, 3));
        }

        [Fact]
        public void APasswordProtectedAttachmentIsMergedAlsoAfterBeingMoved()
        {
            string locked = NewPdf(PageSize.A4, "jelszo");
            // The file must be detected as password-protected before it is listed with its read
            // password.
            Assert.True(CyvaNiaExe::Renvirel.Processing.PdfManager.IsPasswordProtected(locked));
            // As the add button keeps it once the password was given.
            SourcePdfFile lockedFile = new SourcePdfFile(locked, SourcePdfFileType.Attachment, 1) { ReadPassword = "jelszo" };
            using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
            {
                // The locked file is listed second and then moved up, so it ends up first among
                // the attachments.
                ApplyAttachments(new[] { new SourcePdfFile(NewPdf(PageSize.A4), SourcePdfFileType.Attachment), lockedFile }, locked);

                Assert.Contains(Message("AttachmentsForm", "attachments_modifying_finished"), answerer.Messages);
            }
            // Index 0 is the letter, so the moved file is the first attachment.
            Assert.Equal(locked, CommonObjects.SourcePdfFiles[1].FileName);
            // Two letter pages plus two one-page attachments give four.
            Assert.Equal(4, CommonObjects.ConsignmentPages.Count);
        }

        [Fact]
        public void OnlyA4PagesAreAttached()
        {
            using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
            {
                // Its first page is A4, its second is not.
                string letterSize = NewPdf(PageSize.A4, null, PageSize.Letter);
                ApplyAttachments(NewPdf(PageSize.A4), letterSize);

                // The message is formatted with page 2 and the file's path.
                Assert.Contains(string.Format(Message("AttachmentsForm", "only_a4_portrait"), 2, letterSize), answerer.Messages);
            }
            // Neither attachment is applied, not even the all-A4 one: only the letter's source
            // file and its two pages remain.
            Assert.Single(CommonObjects.SourcePdfFiles);
            Assert.Equal(2, CommonObjects.ConsignmentPages.Count);
        }

        [Fact]
        public void TheSavedSenderOnEveryAddressPageIsValidAndKeptThroughAnAttachment()
        {
            // The sample letter without its sender.
            string job = Path.Combine(Installed.NewFolder(), "letter.ps");
            // The lines starting with that prefix are dropped, and the job then reports a wrong
            // address on page 1.
            File.WriteAllLines(job, File.ReadAllLines(Path.Combine(Installed.RepositoryRoot, "CyvaNia", "samples", "letter.ps")).Where(line => !line.StartsWith("50 7")));
            UserInterfaceForm letter = CyvaNiaJobTests.Print(job);
            string wrongAddress = string.Format(Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("wrong_address_at_page"), 1);
            Assert.Contains(wrongAddress, CommonObjects.Errors);

            // Inserting the saved sender must clear both the page-1 error and the missing-sender
            // error.
            Click(letter, "button_insertSenderAddress_Click");

            Assert.DoesNotContain(wrongAddress, CommonObjects.Errors);
            Assert.DoesNotContain(Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("dont_given_sender_address"), CommonObjects.Errors);
            using (new MessageBoxAnswerer())
                ApplyAttachments(NewPdf(PageSize.A4));
            // The saved sender must still appear on page 1 of the output after the attachment has
            // rebuilt it.
            Assert.Contains("Minta Kft. Szeged Kossuth Lajos utca 1. 6720", TextOfPage(LocalStructure.PathToOutputPdf, 1));
        }

        [Fact]
        public void AnAddressPageIsInsertedFirstAndItsAddressIsOfferedAgain()
        {
            // Without the address book file, the search below can only find the address added
            // here.
            File.Delete(LocalStructure.GetPathToRecipientAddressRepoFile());
            string[] recipient = { "Szabo Anna", "Budapest", "Kossuth ter 2.", "1011" };
            using (new MessageBoxAnswerer())
            {
                Form addressForm = NewAddressPageForm(recipient);
                Click(addressForm, "button_add_Click");
                // The window signals a successful add through DialogResult.OK.
                CyvaNiaJobTests.WaitFor(() => addressForm.DialogResult == DialogResult.OK);
            }
            // The inserted page comes first among the source files and adds one page to the
            // sample's two.
            Assert.Equal(SourcePdfFileType.DifferentAddressPage, CommonObjects.SourcePdfFiles[0].SourceType);
            Assert.Equal(3, CommonObjects.ConsignmentPages.Count);
            // It is then the only address page, numbered 1.
            Assert.Equal(1, CommonObjects.AddressPages.Single().PageNumber);
            Assert.Equal(recipient, CommonObjects.AddressPages[0].MainAddressBox.GetAddressLines());

            // The address book offers the address again; choosing it fills the lines.
            Form nextForm = NewAddressPageForm();
            ((TextBox)Field(nextForm, "textBox_search")).Text = "szabo kossuth";
            ListBox found = (ListBox)Field(nextForm, "listBox_addresses");
            // Lowercase search words match the capitalized name and street. The hit is shown as
            // the four lines joined with a comma and a space.
            Assert.Equal(new object[] { "Szabo Anna, Budapest, Kossuth ter 2., 1011" }, found.Items.Cast<object>());
            found.SelectedIndex = 0;
            // Selecting the hit fills the first four line boxes in order.
            Assert.Equal(recipient, ((TextBox[])Field(nextForm, "lineBoxes")).Take(4).Select(t => t.Text));

            // The five-line layout of a highlighted postcode is offered again after the European one.
            ComboBox addressType = (ComboBox)Field(nextForm, "comboBox_addressType");
            // Switching to index 3 and back to 2 must enable the five-line choice again.
            addressType.SelectedIndex = 3;
            addressType.SelectedIndex = 2;
            Assert.True(((RadioButton)Field(nextForm, "radioButton_5Line")).Enabled);
        }

        [Fact]
        public void AnAddressWithAnEmptyLineMakesNoAddressPage()
        {
            using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
            {
                // The third line is left empty.
                Click(NewAddressPageForm("Szabo Anna", "Budapest", "", "1011"), "button_add_Click");
                CyvaNiaJobTests.WaitFor(() => answerer.Messages.Contains(Message("AddAddressPageForm", "address_lines_must_non_empty")));
            }
            // No address page is inserted, and the letter remains the only source file.
            Assert.False(CommonObjects.IsInsertedDifferentAddressPage);
            Assert.Single(CommonObjects.SourcePdfFiles);
        }
    }
}
