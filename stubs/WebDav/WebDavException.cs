// Stand-in for the outside WebDAV client library (namespace WebDav): the error of a request that
// got no HTTP answer. It is not a RenvirelException, so the exception log gives it its own entry.
using System;
using System.Net;

namespace WebDav
{
    public class WebDavException : Exception
    {
        public HttpStatusCode HttpStatusCode { get; private set; }
        public string StatusDescription { get; private set; }

        public WebDavException(string message, HttpStatusCode httpStatusCode, string statusDescription, Exception innerException)
            : base(message, innerException)
        {
            HttpStatusCode = httpStatusCode;
            StatusDescription = statusDescription;
        }
    }
}
