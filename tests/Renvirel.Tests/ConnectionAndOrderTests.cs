extern alias CyvaNiaExe;

using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CyvaNiaExe::CyvaNia;
using CyvaNiaExe::CyvaNia.Launch;
using CyvaNiaExe::Renvirel.Document;
using CyvaNiaExe::Renvirel.Net;
using CyvaNiaExe::Renvirel.Settings;
using Renvirel.Controls;
using Renvirel.DirectoryStructure;
using Renvirel.ExceptionManager;
using Renvirel.Settings;
using Xunit;

namespace Renvirel.Tests
{
    /// <summary>
    /// Answers every message box the program shows, as a user pressing its default button, and
    /// keeps their texts; it runs for all the tests, so no message box waits for a user.
    /// </summary>
    internal sealed class MessageBoxAnswerer : IDisposable
    {
        /// <summary>
        /// Shared by every instance and written from the boxes' UI threads, so each access takes
        /// its lock.
        /// </summary>
        private static readonly List<string> answered = new List<string>();
        /// <summary>
        /// Fires first after 200 ms and then every 200 ms, on a thread-pool thread, not on the
        /// boxes' UI thread.
        /// </summary>
        private static readonly System.Threading.Timer timer = new System.Threading.Timer(state => AnswerOpenMessageBoxes(), null, 200, 200);

        public List<string> Messages
        {
            // A copy taken under the lock, so a test can search it while the timer keeps adding
            // texts.
            get { lock (answered) return answered.ToList(); }
        }

        /// <summary>
        /// While set, the boxes are answered with their cancel button ("Nem"), as a user declining.
        /// </summary>
        public static bool Declines;

        /// <summary>
        /// Keeps the texts answered from now on.
        /// </summary>
        public MessageBoxAnswerer()
        {
            // The list is static, so this empties it for every instance: Messages then holds only
            // the boxes answered since the latest answerer was made.
            lock (answered)
                answered.Clear();
        }

        private static void AnswerOpenMessageBoxes()
        {
            // ToList takes a snapshot of the open forms, so boxes that close during the loop do
            // not disturb the enumeration.
            foreach (AssistantForm box in Application.OpenForms.OfType<AssistantForm>().Where(f => f.Visible).ToList())
            {
                // The box is read and clicked on its own UI thread, which BeginInvoke posts to
                // without waiting; the timer thread never touches the controls itself.
                box.BeginInvoke((MethodInvoker)delegate
                {
                    lock (answered)
                        answered.Add(((Label)typeof(AssistantForm).GetField("label_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box)).Text);
                    ((Button)(Declines ? box.CancelButton : box.AcceptButton)).PerformClick();
                });
            }
        }

        /// <summary>
        /// Nothing to release: a using block only marks the span whose texts a test reads.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ConnectionAndOrderTests
    {
        private readonly UserInterfaceForm form;

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before each one.
        /// </summary>
        public ConnectionAndOrderTests()
        {
            Installed.Load();
            Installed.StartServer();
            form = CyvaNiaJobTests.PrintSample();
            // Company 1234 and user teszt, which Connect joins into the user id "1234#teszt".
            PersonalSettings.ModifySettings("1234", "teszt", "hu");
            // The flags are static, so they are reset here and not carried over from the previous
            // test.
            CommonObjects.IsAuthenticated = false;
            CommonObjects.IsUploadedOnce = false;
            CommonObjects.HasInternetConnection = true;
        }

        private static string Text(string formName, string name)
        {
            return Renvirel.Language.LanguageSettings.GetMessageBoxStuctsOfForm(formName)[name].Message;
        }

        private void Connect(string password)
        {
            UserInterfaceForm.RunAuthentication(new AuthenticationForm(false, AuthenticationKind.PreAuthentication, "1234#teszt", password), form);
            // Then an authentication with the key the pre-authentication stored; no password is
            // passed.
            form.Connect(true, AuthenticationKind.Authentication, null);
        }

        [Fact]
        public void TestConnectionStoresAKeyAndAuthenticationLoadsBalanceAndPriceList()
        {
            using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
            {
                Connect("titok");

                Assert.Contains(Text("AuthenticationForm", "test_connection_successful"), answerer.Messages);
            }
            Assert.Equal(64, PrivatePersonalSettings.Hash.Length);
            Assert.True(CommonObjects.IsAuthenticated);
            Assert.Equal(25000, CommonObjects.Balance);
            Assert.EndsWith("/dav/queue/1234", WebDavClient.UrlConsignments);
            Assert.True(PriceListSettings.IsLoaded);
            // One consignment of two pages in Hungary: address page and one other page.
            Assert.Equal(245 + 35, CommonObjects.TotalCost);
        }

        [Fact]
        public void AWrongPasswordStoresNoKeyAndAnUnknownKeyAsksForAFullAuthentication()
        {
            PrivatePersonalSettings.Hash = new string('a', 64);
            using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
            {
                UserInterfaceForm.RunAuthentication(new AuthenticationForm(false, AuthenticationKind.PreAuthentication, "1234#teszt", "rossz"), form);
                Assert.Contains(Text("AuthenticationForm", "test_connection_failure"), answerer.Messages);
                Assert.Equal(new string('a', 64), PrivatePersonalSettings.Hash);

                // The service does not know the key: a full authentication with the password follows.
                form.Connect(false, AuthenticationKind.Authentication, "titok");
                Assert.Contains(Text("AuthenticationForm", "connecting_successful"), answerer.Messages);
            }
            Assert.True(CommonObjects.IsAuthenticated);
            // The full authentication issued a new key in place of the unknown one.
            Assert.NotEqual(new string('a', 64), PrivatePersonalSettings.Hash);
        }

        /// <summary>
        /// Points the web service client of the job at another address.
        /// </summary>
        private static void PointClientAt(string url)
        {
            // A new generated client whose endpoint address is replaced; the rest of its
            // configuration is kept.
            CyvaNiaExe::CyvaNia.VpServiceProduction.VpPortClient client = new CyvaNiaExe::CyvaNia.VpServiceProduction.VpPortClient();
            client.Endpoint.Address = new System.ServiceModel.EndpointAddress(url);
            CommonObjects.VpSOAPClient = new WebServiceClientProduction();
            // The private field vpc of a fresh WebServiceClientProduction receives that client,
            // and the job's static client is replaced by it.
            typeof(WebServiceClientProduction).GetField("vpc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(CommonObjects.VpSOAPClient, client);
        }

        [Fact]
        public void AServerThatDoesNotAnswerIsReportedAsNoConnection()
        {
            // Connected first, as a user whose service then goes away.
            Connect("titok");
            // The web service client of the job, pointed at a port where nothing listens.
            WebServiceClient connected = CommonObjects.VpSOAPClient;
            // Port 9 on the loopback address.
            PointClientAt("http://127.0.0.1:9/VpService");
            try
            {
                using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
                {
                    form.Connect(false, AuthenticationKind.Authentication, "titok");
                    // The call's failure is reported through a box, so the test waits until the
                    // answerer has caught one before checking its text.
                    CyvaNiaJobTests.WaitFor(() => answerer.Messages.Count > 0, 10);
                    Assert.Contains(Text("Generally", "connecting_to_renvirel_failed"), answerer.Messages);
                }
                Assert.False(CommonObjects.HasInternetConnection);
                Assert.False(CommonObjects.IsAuthenticated);

                // A full authentication that finds no service closes its window too.
                using (new MessageBoxAnswerer())
                    form.Connect(false, AuthenticationKind.FullAuthentication, "titok");
                // Passes once no visible authentication window is left.
                CyvaNiaJobTests.WaitFor(() => !Application.OpenForms.OfType<AuthenticationForm>().Any(f => f.Visible), 10);
            }
            finally
            {
                CommonObjects.VpSOAPClient = connected;
            }
        }

        [Fact]
        public void AnAuthenticationTheServiceFailsToAnswerIsReported()
        {
            // A server that reads each request and closes the connection without answering it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, which LocalEndpoint gives once Start has
            // run.
            listener.Start();
            // A background thread, so a test run can end even while it blocks in AcceptTcpClient.
            new Thread(() =>
            {
                try
                {
                    // Each connection is read once, up to 65536 bytes, and closed by its using
                    // block without a reply; the SocketException thrown after Stop ends the loop.
                    while (true)
                        using (TcpClient connection = listener.AcceptTcpClient())
                            connection.GetStream().Read(new byte[65536], 0, 65536);
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
            WebServiceClient connected = CommonObjects.VpSOAPClient;
            PointClientAt("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/VpService");
            try
            {
                using (MessageBoxAnswerer answerer = new MessageBoxAnswerer())
                {
                    form.Connect(false, AuthenticationKind.Authentication, "titok");
                    // The expected text is authentication_error, not the no-connection text of the
                    // test above: the connection was accepted but got no answer.
                    CyvaNiaJobTests.WaitFor(() => answerer.Messages.Contains(Text("AuthenticationForm", "authentication_error")), 10);
                }
                Assert.False(CommonObjects.IsAuthenticated);
            }
            finally
            {
                // Stopping the listener also ends the accept thread.
                listener.Stop();
                CommonObjects.VpSOAPClient = connected;
            }
        }

        [Fact]
        public void ATariffWithDecimalPricesIsReadAlikeUnderAHungarianCulture()
        {
            string tariff = Path.Combine(Installed.ServerData, "dav", "pricelist", "tariff.xml");
            string shipped = File.ReadAllText(tariff);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under hu-HU the decimal separator is a comma, so a culture-sensitive parse would
                // not read 35.5 as thirty-five and a half; the assertion expects 245 + 35.5 =
                // 280.5.
                File.WriteAllText(tariff, shipped.Replace("<other_page>35</other_page>", "<other_page>35.5</other_page>"));
                Thread.CurrentThread.CurrentCulture = new CultureInfo("hu-HU");
                using (new MessageBoxAnswerer())
                    Connect("titok");

                Assert.Equal(245 + 35.5, CommonObjects.TotalCost);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                // Writes back the file as shipped for the tests that follow.
                File.WriteAllText(tariff, shipped);
            }
        }

        [Fact]
        public void CallsFromAWindowsThreadDoNotStall()
        {
            // The program's client called from a window's timer, as the main window's checks call it;
            // a stalled call waits for the send timeout, shortened here from a minute.
            CyvaNiaExe::CyvaNia.VpServiceProduction.VpPortClient client = new CyvaNiaExe::CyvaNia.VpServiceProduction.VpPortClient();
            // A stalled call fails after 5 seconds with an exception, which the tick records.
            client.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(5);
            Form window = new Form();
            // A Windows Forms timer ticks on the thread that runs the message loop, here the test
            // thread inside Application.Run.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
            int calls = 0;
            Exception failure = null;
            timer.Tick += (sender, e) =>
            {
                try { client.getValidDateTime(); }
                catch (Exception ex) { failure = ex; }
                // Stops at the first failure or after 100 calls; closing the window makes
                // Application.Run return.
                if (failure != null || ++calls == 100) { timer.Stop(); window.Close(); }
            };
            timer.Start();
            Application.Run(window);

            // failure is written in the ticks and read here on the same thread, so no locking is
            // needed.
            Assert.Null(failure);
        }

        [Fact]
        public void TheErrorsOfTheOrderKeepSendOff()
        {
            using (new MessageBoxAnswerer())
                Connect("titok");
            // 100 is below the sample's cost of 245 + 35 = 280, which brings the lack-of-funds
            // error.
            CommonObjects.Balance = 100;
            form.SetStateAndSendButtonByVerifyConsignments();

            Assert.Contains(Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("dont_have_needed_amount"), CommonObjects.Errors);
            CyvaNiaJobTests.WaitFor(() => true);
            // button_send is a private field of the main window, read by reflection.
            Assert.False(((Button)typeof(UserInterfaceForm).GetField("button_send", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Enabled);
        }

        [Fact]
        public void ASentDocumentIsAcceptedByItsChecksumsAndSentOnce()
        {
            using (new MessageBoxAnswerer())
                Connect("titok");

            form.SendConsignment();

            Assert.True(CommonObjects.IsUploadedOnce);
            string queue = Path.Combine(Installed.ServerData, "dav", "queue", "1234");
            Assert.Equal(2, Directory.GetFiles(queue, "VP-*").Length);
            Assert.Single(File.ReadAllLines(Path.Combine(queue, "checked.txt")));

            XmlDocument polling = new XmlDocument();
            polling.Load(LocalStructure.GetPathToCurrent_TempOutputDirectory() + @"\polling.xml");
            Assert.Equal("1234:teszt", polling.SelectSingleNode("/order/user/login").InnerText);
            Assert.Equal("unique", polling.SelectSingleNode("/order/addresses/@type").Value);
            Assert.Equal("Minta Kft.", polling.SelectSingleNode("/order/return_sender/sender/address_line").InnerText);

            // Checking again after the upload fails, and the already-uploaded error keeps a second
            // send off.
            Assert.False(CyvaNiaExe::Renvirel.Processing.Validity.VerifyConsignmentsAndConnectionState());
            Assert.Contains(Renvirel.Language.LanguageSettings.GetSimpleTextValueOfGenerallyForm("document_already_uploaded"), CommonObjects.Errors);
        }

        [Fact]
        public void TheEnvelopeFollowsTheLongestConsignment()
        {
            // Ten pages still fit a C5_6 envelope.
            Assert.True(new ConsignmentRuleVerifier(10, EnvelopType.C5_6).IsEnvelopTypeRight);
            // Eleven pages do not fit a C5_6 envelope.
            Assert.False(new ConsignmentRuleVerifier(11, EnvelopType.C5_6).IsEnvelopTypeRight);
            Assert.True(new ConsignmentRuleVerifier(3, EnvelopType.C_4).IsEnvelopTypeRight);
            // For eleven pages the smallest envelope that fits is C_4.
            Assert.Equal(EnvelopType.C_4, new ConsignmentRuleVerifier(11, EnvelopType.C5_6).GetMinimumNeededEnvelopType());
        }

        /// <summary>
        /// The crash handler as the program hooks it (its window and the end of the program left
        /// out): the exception is logged and the log sent to the service.
        /// </summary>
        private static void Crash(Exception ex)
        {
            ExceptionHandlerForm handler = new ExceptionHandlerForm();
            new BrowseLauncher(false, handler).PrepareToLaunch();
            // Detaching the two events keeps this handler from answering later unhandled
            // exceptions of the test process.
            AppDomain.CurrentDomain.UnhandledException -= handler.CurrentDomain_UnhandledException;
            Application.ThreadException -= handler.UnhandledThreadExceptionHandler;
            // WriteAndUploadExceptionLog is private; an exception it throws reaches the test
            // wrapped in a TargetInvocationException.
            typeof(ExceptionHandlerForm).GetMethod("WriteAndUploadExceptionLog", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(handler, new object[] { ex });
        }

        private static string[] SentLogs()
        {
            string folder = Path.Combine(Installed.ServerData, "dav", "public", "exceptions");
            // Until a first log arrives the folder may not exist, which counts as no logs.
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        [Fact]
        public void ACrashIsLoggedAndTheLogSentToTheService()
        {
            using (new MessageBoxAnswerer())
                Connect("titok");
            int sent = SentLogs().Length;

            Crash(new InvalidOperationException("forced crash"));

            // After a successful upload the local log file is gone, and the folder holds exactly
            // one log more.
            Assert.False(ExceptionLogWriter.ExistsExceptionLogFile());
            Assert.Equal(sent + 1, SentLogs().Length);
            Assert.Contains(SentLogs(), log => File.ReadAllText(log).Contains("forced crash"));
        }

        [Fact]
        public void ALogThatIsRefusedOrMissingStaysOnThisMachine()
        {
            using (new MessageBoxAnswerer())
                Connect("titok");
            // A key the service does not know: the upload is refused.
            int sent = SentLogs().Length;
            PrivatePersonalSettings.Hash = new string('a', 64);
            WebDavClient.MakeManager();
            Crash(new InvalidOperationException("refused crash"));

            // The refused log stays in the local log file, and no log reaches the folder.
            Assert.Contains("refused crash", File.ReadAllText(ExceptionLogWriter.ExceptionLogFile));
            Assert.Equal(sent, SentLogs().Length);

            ExceptionLogWriter.RemoveExceptionlogFile();
            // With the local log removed, an upload finds nothing to send and throws NetException.
            Assert.Throws<Renvirel.Net.NetException>(() => ExceptionHandlerForm.UploadExceptionLog());
        }
    }
}
