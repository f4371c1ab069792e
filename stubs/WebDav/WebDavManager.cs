// Stand-in for the outside WebDAV client library (namespace WebDav), which no package registry
// serves: PUT, HEAD and GET over HttpWebRequest with basic credentials.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace WebDav
{
    public class WebDavManager
    {
        private WebDavCredential credential;

        /// <summary>
        /// In milliseconds, for every request of this manager.
        /// </summary>
        public int Timeout { get; set; }
        public bool AllowWriteStreamBuffering { get; set; }

        public WebDavManager(WebDavCredential credential)
        {
            this.credential = credential;
            Timeout = 100000;
            AllowWriteStreamBuffering = true;
        }

        private HttpWebRequest CreateRequest(Uri uri, string method)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Timeout = Timeout;
            request.ReadWriteTimeout = Timeout;
            request.AllowWriteStreamBuffering = AllowWriteStreamBuffering;
            // The credentials go with the first request, so an unbuffered PUT needs no challenge.
            request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(
                Encoding.UTF8.GetBytes(credential.UserName + ":" + credential.Password));
            return request;
        }

        /// <summary>
        /// Throws WebException when the server answers with an error status.
        /// </summary>
        public void Head(string url)
        {
            using (CreateRequest(new Uri(url), "HEAD").GetResponse()) { }
        }

        /// <summary>
        /// PUTs the file and returns the server's answer, also when it is an error status. A request
        /// that gets no answer at all throws WebDavException.
        /// </summary>
        public HttpWebResponse UploadFile(Uri uri, string localFile)
        {
            HttpWebRequest request = CreateRequest(uri, "PUT");
            try
            {
                using (FileStream file = File.OpenRead(localFile))
                {
                    request.ContentLength = file.Length;
                    using (Stream body = request.GetRequestStream())
                    {
                        file.CopyTo(body);
                    }
                }
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                response.Close();
                return response;
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response == null)
                {
                    throw new WebDavException("The upload got no answer: " + uri, 0, null, ex);
                }
                response.Close();
                return response;
            }
        }

        /// <summary>
        /// Returns the number of bytes written to localFile, or -1 when the download failed.
        /// </summary>
        public long DownloadFile(string url, string localFile)
        {
            try
            {
                using (WebResponse response = CreateRequest(new Uri(url), "GET").GetResponse())
                using (Stream body = response.GetResponseStream())
                using (FileStream file = File.Create(localFile))
                {
                    body.CopyTo(file);
                    return file.Length;
                }
            }
            catch (WebException)
            {
                return -1;
            }
        }
    }
}
