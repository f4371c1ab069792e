extern alias CyvaNiaExe;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyvaNiaExe::CyvaNia;
using CyvaNiaExe::Renvirel.Document;
using CyvaNiaExe::Renvirel.Processing;
using Renvirel.Controls;
using Renvirel.DirectoryStructure;
using UglyToad.PdfPig;
using Xunit;

namespace Renvirel.Tests
{
    /// <summary>
    /// The page editing jobs of the main window: one page, the attachments and a separate
    /// address page.
    /// </summary>
    public class PageEditingTests
    {
        private static readonly string[] NewRecipient = { "Nagy Peter", "Debrecen", "Piac utca 5.", "4024" };
        private readonly UserInterfaceForm form;

        public PageEditingTests()
        {
            Installed.Load();
            Installed.StartServer();
            form = CyvaNiaJobTests.PrintSample();
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static void Click(Form dialog, string handler)
        {
            dialog.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        private static string Message(string formName, string name)
        {
            return Renvirel.Language.LanguageSettings.GetMessageBoxStuctsOfForm(formName)[name].Message;
        }

        private static string TextOfPage(string pdf, int page)
        {
            using (PdfDocument document = PdfDocument.Open(pdf))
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
                main.Panel.RichTextBox.Text = string.Join("\n", NewRecipient);
                main.AddressPositonStatusType = AddressPositionStatusType.SignedToOverWrite;
                Click(letterForm, "button_overWrite_Click");
                CyvaNiaJobTests.WaitFor(() => answerer.Messages.Any());

                Assert.True(answerer.Messages.SequenceEqual(new[] { Message("LetterForm", "modifying_finished") }), string.Join("\n", answerer.Messages));
            }
            Assert.Equal(NewRecipient, CommonObjects.AddressPages.Single().MainAddressBox.GetAddressLines());
            Assert.Contains("Nagy Peter Debrecen Piac utca 5. 4024", TextOfPage(LocalStructure.PathToOutputPdf, 1));
        }
    }
}
