/*
 * Checks the XML exception log that ExceptionHandler writes. Each test starts with no log file,
 * writes exceptions through the handler, and reads entries back with XPath through Section. The
 * unhandled exception is expected in the first child of the exceptions element and both handled
 * ones in the second. A WebDAV error without a status must show the status of its inner
 * WebException's response.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using Renvirel.ExceptionManager;
using Xunit;

namespace Renvirel.Tests
{
    public class ExceptionLogTests
    {
        public ExceptionLogTests()
        {
            Installed.Load();
            // The log lives under AppDataRoot, which may not exist yet in the test folder.
            Directory.CreateDirectory(Renvirel.DirectoryStructure.LocalStructure.AppDataRoot);
            // Removing an earlier log makes the indexes Section reads count only this test's
            // entries.
            if (ExceptionLogWriter.ExistsExceptionLogFile())
                ExceptionLogWriter.RemoveExceptionlogFile();
        }

        private static XmlNode Section(int index)
        {
            XmlDocument log = new XmlDocument();
            log.Load(ExceptionLogWriter.ExceptionLogFile);
            // The file is reloaded on every call, so it shows all writes made so far. index is
            // zero-based among the child nodes of /log/exceptions.
            return log.SelectSingleNode("/log/exceptions").ChildNodes[index];
        }

        [Fact]
        public void EachKindOfExceptionGetsItsOwnEntry()
        {
            ExceptionHandler.WriteUnhandledExceptionToLog(new InvalidOperationException("unhandled one"));
            ExceptionHandler.WriteHandledExceptionToLog(new Renvirel.Settings.SettingsException("settings"), "while loading");
            ExceptionHandler.WriteHandledExceptionToLog(new WebDav.WebDavException("no answer", HttpStatusCode.Forbidden, "Forbidden", null), "upload");

            Assert.Equal("unhandled one", Section(0).SelectSingleNode("dotnetexception/message").InnerText);
            // Both handled exceptions are read from this one second child, which holds a
            // hympexception and a webdavexception element.
            XmlNode handled = Section(1);
            Assert.Equal("while loading", handled.SelectSingleNode("hympexception/description").InnerText);
            Assert.Equal("Forbidden", handled.SelectSingleNode("webdavexception/httpstatuscode").InnerText);
            Assert.Equal("upload", handled.SelectSingleNode("webdavexception/description").InnerText);
        }

        [Fact]
        public void AWebDavErrorWithoutStatusTakesItFromTheInnerResponse()
        {
            Installed.StartServer();
            // The server answers a path it does not have with 404, so GetResponse throws a
            // WebException that carries that response.
            WebException inner = Assert.Throws<WebException>(() => WebRequest.Create(Renvirel.DirectoryStructure.RemoteStructure.ProductionServerUrl + "/nothing-here").GetResponse());

            // Status 0 and a null status text leave the inner exception as the only source of the
            // status.
            ExceptionHandler.WriteHandledExceptionToLog(new WebDav.WebDavException("failed", 0, null, inner), "");

            // NotFound is the HttpStatusCode name of 404 taken from the inner response.
            Assert.Equal("NotFound", Section(1).SelectSingleNode("webdavexception/httpstatuscode").InnerText);
        }
    }
}
