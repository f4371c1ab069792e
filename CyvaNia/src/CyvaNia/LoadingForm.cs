/*
 * Shows a small progress window while a print job's pages are converted and recognized, then hands
 * the result to the main user interface. The constructor wires three background workers and starts
 * a thread that fetches the order time from a SOAP service. Showing the form starts the processing
 * worker. When it completes, one of two workers runs: the success worker offers to save newly seen
 * return addresses and then opens UserInterfaceForm, and the error worker reports the problem and
 * ends the process. Progress arrives both from ProgressInformer events on the worker thread and
 * from the workers' own reports, and both move the same bar. Closing the window at any point ends
 * the process.
 */
namespace CyvaNia
{
    using Renvirel;
    using Renvirel.Controls;
    using Renvirel.DirectoryStructure;
    using Renvirel.Document;
    using Renvirel.ExceptionManager;
    using Renvirel.Language;
    using Renvirel.Processing;
    using Renvirel.Settings;
    using Renvirel.TmpDirCleaning;
    using Renvirel.Utils;
    using CyvaNia.Forms;
    using CyvaNia.Launch;
    using CyvaNia.Processing;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    internal partial class LoadingForm : LaunchableForm
    {
        /// <summary>
        /// When true, the input is an existing PDF. Settings loading and PostScript conversion are
        /// skipped, and conversion progress is simulated page by page.
        /// </summary>
        private readonly bool startedFromBrowsePdfForm;
        /// <summary>
        /// Holds the last non-null text from ProgressReported; the label shows it at the next
        /// processing progress report.
        /// </summary>
        string actualProcessText = "";
        /// <summary>
        /// Points at Processing, which runs inside the processing worker's DoWork on a pool thread.
        /// </summary>
        private readonly DoWorkDelegate doWorkDelegate;
        private readonly FileModifierBackgroundWorker bgWorkerProcessing;
        private readonly BackgroundWorker bgWorkerFinishedSucessfully;
        private readonly BackgroundWorker bgWorkerFinishedWithError;
        /// <summary>
        /// The amount added to the bar on each processing progress report; it stays 0 until
        /// SetProgressBarStep is called.
        /// </summary>
        private int progressBarStep;
        /// <summary>
        /// Written by getValidDateThread and read only after that thread is joined in the success
        /// completion handler.
        /// </summary>
        private DateTime orderTime;
        readonly System.Threading.Thread getValidDateThread;
        /// <summary>
        /// Live only while Processing runs; it is set back to null at the end of that method.
        /// </summary>
        ProgressInformer progressInformer;

        public LoadingForm(bool startedFromBrowsePdfForm)
        {
            this.startedFromBrowsePdfForm = startedFromBrowsePdfForm;
            RenvirelDebugger.WriteEntryToDebugLog(@"----------------- START -----------------");

            InitializeComponent();

            RenvirelDebugger.WriteCheckpointToDebugLog(1);

            // progressBarStep is still 0 here, so this resets the bar from the designer's value of
            // 1 to 0.
            this.progressBar.Value = progressBarStep;

            bgWorkerProcessing = new FileModifierBackgroundWorker();
            bgWorkerProcessing.DoWork += BgWorkerProcessingDoWork;
            bgWorkerProcessing.ProgressChanged += BgWorkerProcessingProgressChanged;
            bgWorkerProcessing.RunWorkerCompleted += BgWorkerProcessingRunWorkerProcessingCompleted;
            bgWorkerProcessing.WorkerReportsProgress = true;
            bgWorkerProcessing.WorkerSupportsCancellation = true;
            doWorkDelegate = Processing;

            // Both finishing workers share BgWorkerFinishedProgressChanged, which sets the bar to
            // the reported value instead of stepping it.
            bgWorkerFinishedSucessfully = new BackgroundWorker()
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            bgWorkerFinishedSucessfully.DoWork += BgWorkerFinishedSucessfully_DoWork;
            bgWorkerFinishedSucessfully.ProgressChanged += BgWorkerFinishedProgressChanged;
            bgWorkerFinishedSucessfully.RunWorkerCompleted += BgWorkerFinishedSuccessfullyRunWorkerCompleted;

            bgWorkerFinishedWithError = new BackgroundWorker()
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            bgWorkerFinishedWithError.DoWork += BgWorkerFinishedWithError_DoWork;
            bgWorkerFinishedWithError.ProgressChanged += BgWorkerFinishedProgressChanged;
            bgWorkerFinishedWithError.RunWorkerCompleted += BgWorkerFinishedWithError_RunWorkerCompleted;

            RenvirelDebugger.WriteCheckpointToDebugLog(2);
            
            // Only the print path loads settings and repairs files; the browse path skips this
            // step.
            if (!startedFromBrowsePdfForm)
            {
                LoadSettingsAndRepairFilesIfNeeded();
            }
            
            LanguageSettings.ApplySettingsOnTheForm(this);

            RenvirelDebugger.WriteCheckpointToDebugLog(4);

            lb_process.InvokeControlAsync(s => s.Text = LanguageSettings.GetSimpleTextValueOfForm(Name, "collecting_printing_data"));

            // Fetches the order time in parallel with processing. If the service call throws, the
            // local time is stored and the error is logged. The no-connection handling then runs,
            // and the process exits with -1 once that handling returns.
            this.getValidDateThread = new Thread(() => {

                try
                {
                    orderTime = CommonObjects.VpSOAPClient.GetValidDateTime();
                }
                catch (Exception ex)
                {
                    orderTime = DateTime.Now;
                    ExceptionHandler.WriteHandledExceptionToLog(ex, "getValidDateTime");

                    Validity.HandleNoInternetConnection();
                    Environment.Exit(-1);
                }
            });

            this.getValidDateThread.Start();
            
        }

        public void SetProgressBarStep()
        {
            // Spreads 100 over three reports per page plus one. With 3 pages that is 100 / 10 = 10
            // per report; with 5 pages it is 100 / 16 = 6.25 before rounding.
            this.progressBarStep = MeasureTransfer.RoundFromFloat(100.0f / (3 * CommonObjects.PageCount + 1));
        }

        /// <summary>
        /// Keeps the leading run of ASCII letters, digits and ':' (codes 48-58) and stops at the
        /// first other character. "Ab1:x-y" gives "Ab1:x", and a string that starts with a space
        /// gives "".
        /// </summary>
        string TrimSpecialCharacters(string input)
        {
            string result = "";

            foreach (char chr in input)
            {
                int ascii = chr;

                if ((ascii >= 65 && ascii <= 90)
                    ||
                    (ascii >= 97 && ascii <= 122)
                    ||
                    (ascii >= 48 && ascii <= 58))
                {
                    result += chr;
                }
                else break;
            }

            return result;
        }

        private void LoadingForm_Shown(object sender, EventArgs e)
        {
            RenvirelDebugger.WriteCheckpointToDebugLog(14);
            // Toggling TopMost on and off pulls the window above the others once without leaving
            // it pinned on top.
            TopMost = true;
            Focus();
            BringToFront();
            TopMost = false;

            try
            {
                // If RunWorkerAsync throws ConcurentBackgrounWorkerIsRunningException, only a
                // warning is shown, processing does not start and the form stays open.
                bgWorkerProcessing.RunWorkerAsync();
            }
            catch (ConcurentBackgrounWorkerIsRunningException)
            {
                MultiLanguage.ShowGenerallyMessageBox("only_one_bgworker_can_run_one_time", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            RenvirelDebugger.WriteCheckpointToDebugLog(15);
        }

        void ProgressReported(object sender, ProcessingStateChangedEventArgs e)
        {
            // A null text keeps the previous label text. The value is forwarded, but
            // BgWorkerProcessingProgressChanged ignores it and advances by progressBarStep
            // instead.
            if (e.Text != null) actualProcessText = e.Text;
            bgWorkerProcessing.ReportProgress(e.Value);
        }

        void Processing()
        {
            try
            {
                // If building the informer from the stored page count throws, the count is re-read
                // from the input PDF and stored before a second attempt. A second failure
                // propagates to the worker's error path.
                progressInformer = new ProgressInformer(CommonObjects.PageCount);
            }
            catch (Exception)
            {
                CommonObjects.SetPageCount(PdfManager.GetPageCountOfPdf(TextDocumentHandler.GetPathToPdfFile(PdfFile.Input)));
                progressInformer = new ProgressInformer(CommonObjects.PageCount);
            }

            progressInformer.ProgressActionChanged += progressInformer_ProgressActionChanged;
            progressInformer.ProgressPercentageChanged += progressInformer_ProgressPercentageChanged;
            TextDocumentHandler.ProgressInformer = progressInformer;

            progressInformer.NewProgressAction(ProgressAction.ConvertPsToPdf);

            // The browse path has no PostScript to convert, so each page is marked processed to
            // advance the informer the way conversion would.
            if (!startedFromBrowsePdfForm)
                TextDocumentHandler.ConvertPostScriptToPdf();
            else
            {
                for (int i = 0; i < CommonObjects.PageCount; i++)
                    progressInformer.NewPageProcessed();
            }

            // Registers the input PDF as the original source before consignments are prepared from
            // it.
            CommonObjects.SourcePdfFiles.Add(new SourcePdfFile(TextDocumentHandler.GetPathToPdfFile(PdfFile.Input), SourcePdfFileType.Original));

            ConsignmentHandler.PrepareConsignmentToReRecognize(PdfFile.Input);
            
            progressInformer.NewProgressAction(ProgressAction.RecognizePages);
            ConsignmentHandler.RecognizeConsignmentPages(progressInformer);
            ConsignmentHandler.MakeConsignmentsList();
            ConsignmentHandler.SetAddressPagesToForcedOfMergedMail();

            ConsignmentHandler.CheckReturnAddressBoxStates();
            ConsignmentHandler.CheckConsignmentReturnBoxState();


            // Unsubscribes the handlers so the informer stops updating this form once processing
            // is done.
            progressInformer.ProgressActionChanged -= progressInformer_ProgressActionChanged;
            progressInformer.ProgressPercentageChanged -= progressInformer_ProgressPercentageChanged;
            progressInformer = null;
        }

        void progressInformer_ProgressActionChanged(object sender, ProgressActionChangedEventArgs args)
        {
            // Actions with no case leave the key null, so the label keeps its current text.
            string actionLanguageKey = null;
            switch (args.Action)
            {
                case ProgressAction.ConvertPsToPdf:
                    actionLanguageKey = "preprocessing_pages";
                    break;
                case ProgressAction.MakePreviews:
                    actionLanguageKey = "make_previews";
                    break;
                case ProgressAction.RecognizePages:
                    actionLanguageKey = "recognize_consignments";
                    break;
            }

            if (actionLanguageKey != null)
            {
                lb_process.InvokeControlAsync(s => s.Text = GetSimpleText(actionLanguageKey));
            }
        }

        void progressInformer_ProgressPercentageChanged(object sender, ProgressPercentageChangedEventArgs args)
        {
            // These events are raised on the worker thread, so the bar is set through
            // InvokeControlAsync. A percentage outside the bar's 0-100 range makes the ProgressBar
            // setter throw.
            progressBar.InvokeControlAsync(s => s.Value = args.Percentage);
        }
        
        void BgWorkerProcessingDoWork(object sender, DoWorkEventArgs e)
        {
            RenvirelDebugger.WriteCheckpointToDebugLog(16);
            // Runs the whole pipeline synchronously, and cancellation is checked only after it
            // returns. A CancelAsync mid-run therefore marks the result cancelled but does not
            // interrupt the steps still running.
            doWorkDelegate();

            if (bgWorkerProcessing.CancellationPending)
                e.Cancel = true;
        }

        void BgWorkerProcessingProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Caps the bar at 100. At 95 with a step of 10, the bar goes to 100 instead of 105,
            // which the setter would reject.
            if (progressBar.Value + progressBarStep <= 100)
                progressBar.Value += progressBarStep;
            else
                progressBar.Value = 100;

            lb_process.Text = actualProcessText;
            // Pumps pending messages so the label and bar repaint while reports keep arriving.
            Application.DoEvents();
        }

        void BgWorkerProcessingRunWorkerProcessingCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RenvirelDebugger.WriteCheckpointToDebugLog(25);

            // Sends both cancellation and failure to the error worker, packing the error and the
            // cancel flag into a new RunWorkerCompletedEventArgs passed as its argument.
            if (e.Cancelled || e.Error != null)
            {
                bgWorkerFinishedWithError.RunWorkerAsync(new RunWorkerCompletedEventArgs(null, e.Error, e.Cancelled));
            }
            else
                this.bgWorkerFinishedSucessfully.RunWorkerAsync();
        }

        private void BgWorkerFinishedWithError_DoWork(object sender, DoWorkEventArgs e)
        {
            RunWorkerCompletedEventArgs args = (RunWorkerCompletedEventArgs)e.Argument;

            if (args.Cancelled)
            {
                // After cancellation, a Ghostscript process that is still running is killed and
                // its handle released.
                if (TextDocumentHandler.GhostScriptProcess.HasExited == false)
                {
                    TextDocumentHandler.GhostScriptProcess.Kill();
                    TextDocumentHandler.GhostScriptProcess.Close();
                }
                RenvirelDebugger.WriteCheckpointToDebugLog(26);
            }
            else if (args.Error != null)
            {
                RenvirelDebugger.WriteCheckpointToDebugLog(27);

                // Rethrowing OutOfMemoryException inside DoWork skips the message and the log. The
                // worker captures the exception, and its completion handler still exits the
                // process.
                if (args.Error.GetType() == typeof(OutOfMemoryException))
                {
                    throw args.Error;
                }

                // Other errors are shown with their full text appended to the localized message,
                // and are then logged.
                TopMostMessageBox.Show(LanguageSettings.GetSimpleTextValueOfForm(Name, @"error_occured_processing") + args.Error);
                ExceptionHandler.WriteHandledExceptionToLog(args.Error, "Loadingform runworkercompleted: e.Error is not null");
            }
        }

        private void BgWorkerFinishedWithError_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after either branch, including a rethrown error, so every cancel or failure
            // ends the process with code -1.
            Environment.Exit(-1);
        }

        private void BgWorkerFinishedSucessfully_DoWork(object sender, DoWorkEventArgs e)
        {
            RenvirelDebugger.WriteCheckpointToDebugLog(28);
            // Reporting 96 marks the start of the address step; 100 follows when the step ends.
            bgWorkerFinishedSucessfully.ReportProgress(96);

            ProgressReporter.ProgressReported -= ProgressReported;
            RenvirelDebugger.WriteCheckpointToDebugLog(29);

            List<List<string>> newAddressLines = new List<List<string>>();
            // Collects return addresses that are non-empty and valid and are not already stored in
            // settings or earlier in this list. Addresses are compared line by line, so the same
            // address on several pages is offered once.
            foreach (ConsignmentPage page in CommonObjects.AddressPages)
            {
                if (page.ReturnAddressBox.TrimmedActualContent != "" && page.ReturnAddressBox.ContainsAddress() && page.ReturnAddressBox.Data.IsValidAddress)
                {
                    List<string> returnAddress = page.ReturnAddressBox.GetAddressLines();
                    if (!PrivatePersonalSettings.Addresses.Any(pair => pair.Value.SequenceEqual(returnAddress)) && !newAddressLines.Any(address => address.SequenceEqual(returnAddress)))
                    {
                        newAddressLines.Add(returnAddress);
                    }
                }
            }
            RenvirelDebugger.WriteCheckpointToDebugLog(30);

            // The question is asked only when at least one new address exists. The settings are
            // saved further down whether the answer is Yes or No.
            if (newAddressLines.Count > 0)
            {
                if (MultiLanguage.ShowMessageBox(this, "saving_sender_address", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    RenvirelDebugger.WriteCheckpointToDebugLog(31);
                    foreach (List<string> newAddress in newAddressLines)
                    {
                        // Finds keys equal to the first address line, or equal to it followed by
                        // "-" and a number. The length check stops Substring from throwing on
                        // shorter keys.
                        List<string> addressKeys = PrivatePersonalSettings.Addresses.Keys.ToList().FindAll(addressKey => addressKey.Length >= newAddress[0].Length &&
                                                                                                            addressKey.Substring(0, newAddress[0].Length) == newAddress[0] &&
                                                                                                            System.Text.RegularExpressions.Regex.IsMatch(addressKey, @"^" + System.Text.RegularExpressions.Regex.Escape(newAddress[0]) + @"(\-[0-9]+)?$"));
                        // Shorter keys first, so "Acme-9" comes before "Acme-10".
                        addressKeys.Sort((a, b) => a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b));
                        // Chooses the new key. With no matching key, the bare first line is used;
                        // with only the bare key, the suffix is 1; otherwise the suffix is one
                        // more than that of the last sorted key. For example, keys "Home",
                        // "Home-2" and "Home-10" give "Home-11".
                        int number = 0;
                        if (addressKeys.Count > 0 && addressKeys.Last().Length > newAddress[0].Length)
                        {
                            number = int.Parse(addressKeys.Last().Substring(newAddress[0].Length + 1)) + 1;
                        }
                        else if (addressKeys.Count > 0)
                        {
                            number = 1;
                        }
                        PrivatePersonalSettings.Addresses.Add(newAddress[0] + (number == 0 ? "" : "-" + number), newAddress);

                        // The first address ever stored becomes the default. That is the first key
                        // Addresses enumerates, and it is saved at once.
                        if (PrivatePersonalSettings.DefaultAddress == "")
                        {
                            PrivatePersonalSettings.DefaultAddress = PrivatePersonalSettings.Addresses.Keys.ToList()[0];
                            PrivatePersonalSettings.SaveSettingsToXml();
                        }
                    }
                }
                RenvirelDebugger.WriteCheckpointToDebugLog(32);

                PrivatePersonalSettings.SaveSettingsToXml();

                RenvirelDebugger.WriteCheckpointToDebugLog(33);
            }

            RenvirelDebugger.WriteCheckpointToDebugLog(34);
            bgWorkerFinishedSucessfully.ReportProgress(100);
        }

        private void BgWorkerFinishedSuccessfullyRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar.Value = 100;
            progressBar.Refresh();
            RenvirelDebugger.WriteCheckpointToDebugLog(35);

            // Waits for the order time, because the user interface is built with it.
            this.getValidDateThread.Join();

            RenvirelDebugger.WriteCheckpointToDebugLog(36);
            var form = new UserInterfaceForm(orderTime);
            RenvirelDebugger.WriteCheckpointToDebugLog(37);
            // The form is hidden rather than closed, because closing would run
            // LoadingForm_FormClosing and exit the process. It also stays as the owner of the new
            // form.
            Hide();
            form.Show(this);
        }

        private void BgWorkerFinishedProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
            progressBar.Refresh();
        }

        private void LoadingForm_MouseEnter(object sender, EventArgs e)
        {
        }

        private void LoadingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing mid-processing cancels the worker and kills Ghostscript before the process
            // exits. Ghostscript may not have started yet, or may have finished already; then
            // there is nothing to kill.
            if (bgWorkerProcessing.IsBusy)
            {
                bgWorkerProcessing.CancelAsync();
                if (TextDocumentHandler.GhostScriptProcess != null)
                {
                    try
                    {
                        TextDocumentHandler.GhostScriptProcess.Kill();
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }

            // Every close, whether mid-processing or not, shows the cancelled notice and ends the
            // process with code 0.
            TopMostMessageBox.Show(LanguageSettings.GetSimpleTextValueOfForm(Name, "processing_is_cancelled"));

            Environment.Exit(0);
        }
    }
}
