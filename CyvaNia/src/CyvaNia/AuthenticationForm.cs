using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renvirel;
using Renvirel.DirectoryStructure;
using Renvirel.Language;
using Renvirel.Net;
using Renvirel.Processing;
using Renvirel.Settings;
using Renvirel.Utils;
using System.Threading;

namespace CyvaNia {
    /// <summary>
    /// A <see cref="MultiLanguageForm"/> class, that's responsible for client authentication,
    /// pre-authentication, and PPS information syncing.
    /// </summary>
    internal partial class AuthenticationForm : MultiLanguageForm {
        /// <summary>
        /// Whether the success message is suppressed.
        /// </summary>
        private bool isQuiet;

        /// <summary>
        /// The kind of authentication this form does.
        /// </summary>
        private AuthenticationKind authKind;

        /// <summary>
        /// The login name used for authentication.
        /// </summary>
        private string loginName;

        /// <summary>
        /// The password used for pre-authentication.
        /// </summary>
        private string password;

        /// <summary>
        /// The authentication hash key field. It gets a new value, when preauthentication was called -
        /// whether directly by the user or it's just the first stage of full authentication.
        /// </summary>
        private string authenticationKey = PREAUTH_DEFAULT;

        /// <summary>
        /// The login information - used only for authentication - mapped from a webrequest.
        /// </summary>
        private Dictionary<string, string> loginInformation = new Dictionary<string, string>();

        #region Constructor

        /// <summary>
        /// Creates the form and sets its title by the kind of authentication.
        /// </summary>
        /// <param name="isQuiet">Whether the success message is suppressed</param>
        /// <param name="authKind">The kind of authentication</param>
        /// <param name="loginName">The login name</param>
        /// <param name="password">The password</param>
        public AuthenticationForm(bool isQuiet, AuthenticationKind authKind, string loginName, string password) {
            InitializeComponent();
            this.isQuiet = isQuiet;
            this.authKind = authKind;
            this.loginName = loginName;
            this.password = password;

            // Any other kind of authentication keeps the title set by the designer.
            if (authKind == AuthenticationKind.Authentication || authKind == AuthenticationKind.FullAuthentication)
                Text = GetSimpleText("connecting");
            else if (authKind == AuthenticationKind.PreAuthentication)
                Text = GetSimpleText("test_connecting");
        }

        #endregion Constructor

        #region Private methods

        #region Authentication logic

        /// <summary>
        /// Does a preauthentication and sets the r-key information.
        /// </summary>
        private void PreAuthenticateAndSetAuthenticationKey() {
            try {
                // The call runs inside the try, so when an exception occurs the field keeps its
                // previous value, which is PREAUTH_DEFAULT on a new form.
                authenticationKey = CommonObjects.VpSOAPClient.PreAuthetication(loginName, password,
                                                                                PrivatePersonalSettings.
                                                                                    ApplicationID);
            } catch(NoInternetConnection) {
                // Its message box is shown on the form's thread, as MultiLanguage.ShowMessageBox does.
                Invoke((MethodInvoker)Validity.HandleNoInternetConnection);
            } catch(WebServiceSecurityNegotationException) {
                ShowMessageBox("auth_ssl_security_problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch(RenvirelException) {
                ShowMessageBox("authentication_error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does an authentication, and sets login information sheet.
        /// </summary>
        private void AuthenticateAndSetLoginInformation() {
            // Emptied first, so a failed call never leaves an earlier answer to be read as its own.
            loginInformation.Clear();
            try {
                // A failure from the service is shown here, as in pre-authentication.
                loginInformation = CommonObjects.VpSOAPClient.Authentication(loginName,
                                                                             PrivatePersonalSettings.Hash,
                                                                             PrivatePersonalSettings.ApplicationID);
            } catch (NoInternetConnection) {
                Invoke((MethodInvoker)Validity.HandleNoInternetConnection);
            } catch(WebServiceSecurityNegotationException) {
                ShowMessageBox("auth_ssl_security_problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch(RenvirelException) {
                ShowMessageBox("authentication_error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the r-key to PPS.
        /// </summary>
        private void StoreKeyToPrivatePersonalSettings() {
            PrivatePersonalSettings.Hash = authenticationKey;
            // The key is written to the XML file at once, so a later failure does not roll it
            // back.
            PrivatePersonalSettings.SaveSettingsToXml();
        }

        #endregion Authentication logic

        #region Close and hide this form operation

        /// <summary>
        /// Hides itself on the form thread, if it is not the one, that invokes it.
        /// </summary>
        private void InvokeIfRequired_Hide() {
            // The authentication methods run on a worker thread started in
            // AuthenticationForm_Shown, so the form must be hidden and closed through Invoke on
            // the thread that created it.
            if (InvokeRequired) {
                Invoke((MethodInvoker)(delegate {
                    Hide();
                }));
            } else {
                Hide();
            }
        }

        /// <summary>
        /// Closes itself on the form thread, if it is not the on, that invokes it.
        /// </summary>
        private void InvokeIfRequired_Close() {
            if (InvokeRequired) {
                Invoke((MethodInvoker)(Close));
            } else {
                Close();
            }
        }

        #endregion Closing and hiding this form operations

        #region On authentication/full authentication successful logic

        /// <summary>
        /// Sets both WebDav paths for exceptions and consignments and the pricelist.
        /// </summary>
        private void SetWebDavRemotePathes() {
            WebDavClient.UrlExceptionlogs = RemoteStructure.CurrentEnvironmentServerUrl + "/dav/public/exceptions";

            // The "queue" and "pricelist" keys must be present on every successful response, or
            // the indexer throws.
            WebDavClient.UrlConsignments = loginInformation["queue"];
            WebDavClient.UrlPriceList = loginInformation["pricelist"];
        }

        /// <summary>
        /// Sets the current balance both to CommonObjcts.Balance and the visual element.
        /// </summary>
        /// <param name="currentBalance">The current balance</param>
        private void SetBalance(double currentBalance) {
            CommonObjects.Balance = currentBalance;
            CommonObjects.UiForm.SetCurrentBalance(currentBalance);
        }

        /// <summary>
        /// Display the balance -used on both full and normal authentication-, and handles the error case,
        /// in which the balance equals to 0 and the named error string is "Error: account_prefix".
        /// </summary>
        private void DisplayBalance() {
            SetBalance(loginInformation["balance"]=="Error: account_prefix"?0:Convert.ToDouble(loginInformation["balance"]));
            // This runs on the worker thread, not the form thread, so it pumps the messages of
            // whatever thread is running it.
            Application.DoEvents();
        }

        #endregion On authentication/full authentication logic

        #region Authentication logic with simple, error and success info relativly

        /// <summary>
        /// Does a pre-authentication with visual + success/failure informations. (Non-silent.)
        /// </summary>
        private void TryPreAuthenticate() {
            PreAuthenticateAndSetAuthenticationKey();
            // The form is hidden before the message box so that the marquee dialog does not sit
            // above the result.
            InvokeIfRequired_Hide();

            if (authenticationKey == PREAUTH_ERROR || authenticationKey == PREAUTH_DEFAULT)
                ShowMessageBox("test_connection_failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else {
                StoreKeyToPrivatePersonalSettings();
                // The manager is built only after the new key is stored in PPS, so it is created
                // after the settings change.
                WebDavClient.MakeManager();
                ShowMessageBox("test_connection_successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            InvokeIfRequired_Close();
        }

        /// <summary>
        /// The logic of authentication.
        /// </summary>
        private void TryAuthenticate() {
            AuthenticateAndSetLoginInformation();
            InvokeIfRequired_Hide();
            // The dictionary stays empty when authentication threw; the failure was already
            // shown, so the form just closes.
            if (loginInformation.Count == 0) {
                InvokeIfRequired_Close();
                return;
            }
            if (loginInformation["error"] == "0") {
                // The service asks for a new key, so the flow switches to full authentication,
                // which pre-authenticates again, stores the new key and authenticates once more.
                // The Hide and Close below then run a second time on a form that full
                // authentication has already closed.
                if (loginInformation["require_key"] != REQUIRE_NEW_AUTH_KEY) {
                    CommonObjects.IsAuthenticated = true;
                    CommonObjects.ConnectionErrorCode = "";
                    SetWebDavRemotePathes();
                    DisplayBalance();
                    if (!isQuiet)
                        ShowMessageBox("connecting_successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else
                    TryFullAuthenticate();
            } else {
                CommonObjects.IsAuthenticated = false;
                CommonObjects.ConnectionErrorCode = loginInformation["error_code"];
                // The error code from the service is passed into the localized message as a format
                // argument.
                ShowMessageBox("connecting_failed_error_code", MessageBoxButtons.OK, MessageBoxIcon.Error,
                               loginInformation["error_code"]);
            }

            // This runs whatever the result was, so the main form's state and send button always
            // follow IsAuthenticated.
            CommonObjects.UiForm.SetStateAndSendButtonByVerifyConsignments();

            InvokeIfRequired_Close();
        }

        /// <summary>
        /// Same as with <see cref="TryAuthenticate"/>.
        /// </summary>
        private void TryFullAuthenticate() {
            PreAuthenticateAndSetAuthenticationKey();
            // A lost connection is reported by Validity.HandleNoInternetConnection; the form then
            // closes without authenticating.
            if (!CommonObjects.HasInternetConnection) {
                InvokeIfRequired_Close();
                return;
            }

            // The new key has to be saved to PPS before authenticating, because
            // AuthenticateAndSetLoginInformation sends PrivatePersonalSettings.Hash and not this
            // field.
            if (authenticationKey != PREAUTH_ERROR && authenticationKey != PREAUTH_DEFAULT) {
                StoreKeyToPrivatePersonalSettings();
                WebDavClient.MakeManager();
                AuthenticateAndSetLoginInformation();
                InvokeIfRequired_Hide();
                // As in TryAuthenticate: a failed call was already shown, so the form just closes.
                if (loginInformation.Count == 0) {
                    InvokeIfRequired_Close();
                    return;
                }
                if (loginInformation["error"] == "0") {
                    CommonObjects.IsAuthenticated = true;
                    CommonObjects.ConnectionErrorCode = "";
                    SetWebDavRemotePathes();
                    DisplayBalance();
                    if (!isQuiet)
                        ShowMessageBox("connecting_successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else {
                    CommonObjects.IsAuthenticated = false;
                    CommonObjects.ConnectionErrorCode = loginInformation["error_code"];
                    ShowMessageBox("connecting_failed_error_code", MessageBoxButtons.OK, MessageBoxIcon.Error,
                                   loginInformation["error_code"]);
                }
            } else {
                CommonObjects.IsAuthenticated = false;
                // On this path no authentication call was made, so this is the first Hide here,
                // and the message box appears without the dialog in front of it.
                InvokeIfRequired_Hide();
                ShowMessageBox("connecting_failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            CommonObjects.UiForm.SetStateAndSendButtonByVerifyConsignments();

            InvokeIfRequired_Close();
        }

        #endregion Authentication logic with simple, error and success info relativly

        #region Control events

        /// <summary>
        /// Event, that triggers the right thread.
        /// </summary>
        private void AuthenticationForm_Shown(object sender, EventArgs e) {
            // With no connection, no worker thread is started and the dialog closes at once,
            // without a message.
            if (CommonObjects.HasInternetConnection) {
                Thread authThread;

                switch (authKind) {
                    case AuthenticationKind.Authentication:
                        authThread = new Thread(TryAuthenticate);
                        break;
                    case AuthenticationKind.PreAuthentication:
                        authThread = new Thread(TryPreAuthenticate);
                        break;
                    // FullAuthentication, and any other value that is not listed, runs the full
                    // two-stage flow.
                    default:
                        authThread = new Thread(TryFullAuthenticate);
                        break;
                }

                // The thread is a foreground thread, so it keeps the process alive until it
                // finishes, even after the main form has closed.
                authThread.Start();
            } else
                Close();
        }

        #endregion Control events

        #endregion Private methods

        #region Constants

        /// <summary>
        /// Pre-authentication's default return value.
        /// </summary>
        private const string PREAUTH_DEFAULT = "0";

        /// <summary>
        /// Pre-authentication's error return value.
        /// </summary>
        private const string PREAUTH_ERROR = "-1";

        /// <summary>
        /// Identifies that there is no error during the authentication.
        /// </summary>
        private const string AUTH_NO_ERROR = "0";

        /// <summary>
        /// Identifies that we need a new authentication key (so we must to do a full authentication,
        /// instead of a simple one).
        /// </summary>
        private const string REQUIRE_NEW_AUTH_KEY = "1";

        #endregion
    }
}
