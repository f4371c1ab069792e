/*
 * Records exceptions in an XML log file under the application data folder, and for caught errors
 * first shows a localized error box. ExceptionHandler is the entry point: each write makes sure
 * the file exists, reloads it into ExceptionLogWriter's single static XmlDocument, appends one
 * entry and saves it back, so the file on disk, not memory, holds the record between calls.
 * Entries go under unhandledexceptions or handledexception depending on the method used. Each
 * entry records type, message, target site, stack trace, inner exception and local time, plus
 * fields specific to the kind of exception.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using WebDav;
using System.Net;
using Renvirel.Language;
using Renvirel.Settings;

namespace Renvirel.ExceptionManager
{
    /// <summary>
    /// Base type for errors raised by the exception manager itself; the message-only constructor
    /// lets subclasses supply their own text.
    /// </summary>
    public class ExceptionManagerException : RenvirelException
    {
        private string errorCode = "xx";

        public ExceptionManagerException() : base("An ExceptionManager error occured.") { }
        public ExceptionManagerException(string message) : base(message) { }
    }

    public static class ExceptionHandler
    {
        /// <summary>
        /// Passes an empty argument array, so a stored message containing a placeholder such as {0}
        /// would make string.Format throw a FormatException.
        /// </summary>
        public static DialogResult HandlingCatchedException(Exception ex, Form form, string msbName, MessageBoxButtons buttons)
        {
            return HandlingCatchedException(ex, form, msbName, buttons, new object[] { });
        }

        public static DialogResult HandlingCatchedException(Exception ex, Form form, string msbName, MessageBoxButtons buttons, object[] arguments)
        {
            // The box is shown before logging, so the entry is written only after ShowMessageBox
            // returns; if looking up msbName throws, nothing is logged and that exception
            // propagates instead.
            DialogResult dlgRes = MultiLanguage.ShowMessageBox(form, msbName, buttons, MessageBoxIcon.Error, arguments);
            WriteUnhandledExceptionToLog(ex);
            return dlgRes;
        }

        /// <summary>
        /// HandlingCatchedException also goes through here, so exceptions it reports are filed
        /// under unhandledexceptions rather than handledexception.
        /// </summary>
        public static void WriteUnhandledExceptionToLog(Exception ex)
        {
            // A missing file is first created with the empty skeleton, so LoadExceptionLog finds
            // the expected structure instead of throwing ExceptionLogFileNotFound.
            if (!ExceptionLogWriter.ExistsExceptionLogFile())
            {
                ExceptionLogWriter.CreateEmptyExceptionLog();
            }
            // Reloading replaces whatever the shared document held, so an entry appended without a
            // later SaveExceptionLog is lost on the next write.
            ExceptionLogWriter.LoadExceptionLog();
            ExceptionLogWriter.WriteUnhandledExceptionToLog(ex);
            ExceptionLogWriter.SaveExceptionLog();
        }

        /// <summary>
        /// Follows the same create, load, append, save order as above, but files the entry under
        /// handledexception with the caller's description.
        /// </summary>
        public static void WriteHandledExceptionToLog(Exception ex, string description)
        {
            if (!ExceptionLogWriter.ExistsExceptionLogFile())
            {
                ExceptionLogWriter.CreateEmptyExceptionLog();
            }
            ExceptionLogWriter.LoadExceptionLog();
            ExceptionLogWriter.WriteHandledExceptionToLog(ex, description);
            ExceptionLogWriter.SaveExceptionLog();
        }
    }

    public static class ExceptionLogWriter
    {
        /// <summary>
        /// Shared by every method below, and appends act on whatever was last loaded or created, so
        /// LoadExceptionLog or CreateEmptyExceptionLog must run first. XmlResolver is null, so no
        /// external resources are resolved while loading.
        /// </summary>
        static XmlDocument exLog = new XmlDocument() { XmlResolver = null };

        /// <summary>
        /// Set at type initialization from AppDataRoot with a backslash separator; assigning it
        /// later redirects every following load, save, existence check and delete.
        /// </summary>
        public static string ExceptionLogFile = Renvirel.DirectoryStructure.LocalStructure.AppDataRoot + @"\exceptions.xml";

        /// <summary>
        /// Builds the skeleton in memory and saves it at once, overwriting any existing file.
        /// Element order matters: version, operationsystem and exceptions, and inside exceptions
        /// first unhandledexceptions and then handledexception, because the append methods reach
        /// them by position. Whitespace between tags is dropped since PreserveWhitespace defaults
        /// to false, so those positions count elements only.
        /// </summary>
        public static void CreateEmptyExceptionLog()
        {
            string versionType = RegistrySettings.VersionType;
            exLog.InnerXml =
                @"<?xml version=""1.0"" encoding=""utf-8""?>" +
                "<log>" +
                    "  <version number=\"" + Assembly.GetExecutingAssembly().GetName().Version + "\" type=\"" + versionType + "\" />" +
                    "  <operationsystem>" +
                        "    <platform>" + Environment.OSVersion.Platform + "</platform>" +
                        "    <version>" + Environment.OSVersion.Version + "</version>" +
                        "    <architecture>" + Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE") + "</architecture>" +
                        "    <servicepack>" + Environment.OSVersion.ServicePack + "</servicepack>" +
                    "  </operationsystem>" +
                    "  <exceptions>" +
                        "    <unhandledexceptions>" +
                        "    </unhandledexceptions>" +
                        "    <handledexception>" +
                        "    </handledexception>" +
                    "  </exceptions>" +
                "</log>";
            exLog.Save(ExceptionLogFile);
        }

        /// <summary>
        /// Only FileNotFoundException is turned into ExceptionLogFileNotFound; malformed XML and
        /// other I/O errors reach the caller unchanged.
        /// </summary>
        public static void LoadExceptionLog()
        {
            try
            {
                exLog.Load(ExceptionLogFile);
            }
            catch (FileNotFoundException)
            {
                throw new ExceptionLogFileNotFound();
            }
        }

        public static void WriteUnhandledExceptionToLog(Exception ex)
        {
            // IsSubclassOf is false for RenvirelException itself, so a plain instance is logged
            // as a .NET exception.
            if (ex.GetType().IsSubclassOf(typeof(RenvirelException)))
                AppendUnhandledRenvirelException(ex as RenvirelException);
            else
                AppendUnhandledDotNetException(ex);
        }

        /// <summary>
        /// Dispatch order matters: Renvirel subclasses come first, then WebDavException by exact
        /// type only. A class derived from WebDavException is therefore logged through the plain
        /// .NET branch without HTTP status fields, and so is a plain RenvirelException instance.
        /// </summary>
        public static void WriteHandledExceptionToLog(Exception ex, string description)
        {
            if (ex.GetType().IsSubclassOf(typeof(RenvirelException)))
                AppendHandledRenvirelException(ex as RenvirelException, description);
            else if (ex.GetType() == typeof(WebDavException))
                AppendHandledWebDavException(ex as WebDavException, description);
            else
                AppendHandledDotNetException(ex, description);
        }

        /// <summary>
        /// Uses the same dispatch with an empty description, which leaves the description element
        /// empty.
        /// </summary>
        public static void WriteHandledExceptionToLog(Exception ex)
        {
            if (ex.GetType().IsSubclassOf(typeof(RenvirelException)))
                AppendHandledRenvirelException(ex as RenvirelException, "");
            else if (ex.GetType() == typeof(WebDavException))
                AppendHandledWebDavException(ex as WebDavException, "");
            else
                AppendHandledDotNetException(ex, "");
        }

        /// <summary>
        /// Fills appElement with six children in fixed order: type, message, targetsite,
        /// stacktrace, innerexception, datetime. Elements with no source value are still added,
        /// just empty, so every entry has the same shape. Callers append their extra fields after
        /// these.
        /// </summary>
        private static void AppendException(Exception ex, XmlNode appElement)
        {
            XmlElement exType = exLog.CreateElement("type");
            exType.InnerText = ex.GetType().ToString();
            XmlElement exMsg = exLog.CreateElement("message");
            exMsg.InnerText = ex.Message;
            XmlElement exTs = exLog.CreateElement("targetsite");
            if (ex.TargetSite != null)
            {
                exTs.InnerText = ex.TargetSite.ToString();
            }
            XmlElement exSt = exLog.CreateElement("stacktrace");
            if (ex.StackTrace != "")
            {
                exSt.InnerText = ex.StackTrace;
            }
            XmlElement exInner = exLog.CreateElement("innerexception");
            if (ex.InnerException != null)
            {
                // Uses the inner exception's full ToString, so its type, message and stack trace
                // end up together as one text block.
                exInner.InnerText = ex.InnerException.ToString();
            }
            XmlElement exDt = exLog.CreateElement("datetime");
            // Local time on a 24-hour clock, with no time zone recorded.
            exDt.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            appElement.AppendChild(exType);
            appElement.AppendChild(exMsg);
            appElement.AppendChild(exTs);
            appElement.AppendChild(exSt);
            appElement.AppendChild(exInner);
            appElement.AppendChild(exDt);
        }

        private static void AppendUnhandledDotNetException(Exception ex)
        {
            XmlElement exEx = exLog.CreateElement("dotnetexception");

            AppendException(ex, exEx);

            // Index 2 under the root is the exceptions element, and its first child is
            // unhandledexceptions, following the skeleton's element order. A log file edited into
            // a different layout puts the entry elsewhere or fails here.
            exLog.DocumentElement.ChildNodes[2].ChildNodes[0].AppendChild(exEx);
        }

        private static void AppendUnhandledRenvirelException(RenvirelException ex)
        {
            XmlElement exEx = exLog.CreateElement("renvirelexception");

            AppendException(ex, exEx);

            XmlElement exErrCode = exLog.CreateElement("renvirelerrorcode");
            // The Renvirel error code is appended after the six common fields.
            exErrCode.InnerText = ex.RenvirelErrorCode;

            exEx.AppendChild(exErrCode);

            exLog.DocumentElement.ChildNodes[2].ChildNodes[0].AppendChild(exEx);
        }

        private static void AppendHandledDotNetException(Exception ex, string description)
        {
            XmlElement exEx = exLog.CreateElement("dotnetexception");

            AppendException(ex, exEx);

            XmlElement descr = exLog.CreateElement("description");

            if (description != "")
            {
                descr.InnerText = description;
            }

            exEx.AppendChild(descr);

            // The second child of exceptions is the handledexception element.
            exLog.DocumentElement.ChildNodes[2].ChildNodes[1].AppendChild(exEx);
        }

        private static void AppendHandledRenvirelException(RenvirelException ex, string description)
        {
            // Handled Renvirel entries are tagged hympexception with a hymperrorcode child, while
            // unhandled ones use renvirelexception, so anything reading the log has to accept both
            // names.
            XmlElement exEx = exLog.CreateElement("hympexception");

            AppendException(ex, exEx);

            XmlElement exErrCode = exLog.CreateElement("hymperrorcode");
            exErrCode.InnerText = ex.RenvirelErrorCode;

            XmlElement descr = exLog.CreateElement("description");

            if (description != "")
            {
                descr.InnerText = description;
            }

            exEx.AppendChild(exErrCode);
            exEx.AppendChild(descr);

            exLog.DocumentElement.ChildNodes[2].ChildNodes[1].AppendChild(exEx);
        }

        private static void AppendHandledWebDavException(WebDavException wEx, string description)
        {
            XmlElement exEx = exLog.CreateElement("webdavexception");

            AppendException(wEx, exEx);

            XmlElement exHttpStatusCode = exLog.CreateElement("httpstatuscode");
            XmlElement exHttpStatusDescription = exLog.CreateElement("httpstatusdescription");

            WebException inner = (wEx.InnerException as WebException);

            // When the WebDav exception carries no status of its own (code text "0" and no
            // description), the status comes from the inner WebException's HttpWebResponse. For
            // example, a 404 response yields "NotFound" and the response's description. Without
            // such a response both fields stay empty.
            if (wEx.HttpStatusCode.ToString() == "0" && String.IsNullOrEmpty(wEx.StatusDescription) && inner != null)
            {
                HttpWebResponse resp = (inner.Response as HttpWebResponse);

                if (resp != null)
                {
                    exHttpStatusCode.InnerText = resp.StatusCode.ToString();
                    exHttpStatusDescription.InnerText = resp.StatusDescription;
                }
                else
                {
                    exHttpStatusCode.InnerText = "";
                    exHttpStatusDescription.InnerText = "";
                }
            }
            else
            {
                // Otherwise the exception's own status code and description are used as they are.
                exHttpStatusCode.InnerText = wEx.HttpStatusCode.ToString();
                exHttpStatusDescription.InnerText = wEx.StatusDescription;
            }

            XmlElement descr = exLog.CreateElement("description");

            if (description != "")
            {
                descr.InnerText = description;
            }

            exEx.AppendChild(exHttpStatusCode);
            exEx.AppendChild(exHttpStatusDescription);
            exEx.AppendChild(descr);

            exLog.DocumentElement.ChildNodes[2].ChildNodes[1].AppendChild(exEx);
        }


        /// <summary>
        /// Writes the shared document to ExceptionLogFile, whether or not it was loaded from that
        /// path.
        /// </summary>
        public static void SaveExceptionLog()
        {
            exLog.Save(ExceptionLogFile);
        }

        public static bool ExistsExceptionLogFile()
        {
            return File.Exists(ExceptionLogFile);
        }

        /// <summary>
        /// File.Delete does nothing when the file is absent. The in-memory document is left as it
        /// is, and the next handler write creates a fresh skeleton file.
        /// </summary>
        public static void RemoveExceptionlogFile()
        {
            File.Delete(ExceptionLogFile);
        }
    }

    /// <summary>
    /// Thrown by LoadExceptionLog when the log file is absent at load time.
    /// </summary>
    public class ExceptionLogFileNotFound : ExceptionManagerException
    {
        private string errorCode = "xx02";

        public ExceptionLogFileNotFound()
            : base("Exception log file not found.") { }
    }

}
