// Stand-in for the hybrid-mail service, which cannot be had here: it serves the programs from its
// own data folder on this machine. Updates: the update list is built from the changelogs it holds
// (data/update/WiX/<type>/changelogs/changelog-<lang>-<version>.xml), files under data/ are served
// as they are, and the installer is the stand-in installer built beside this program. WebDAV:
// files under data/dav/, PUT and GET with the basic credentials "companyid#username" and the key
// that pre-authentication issued. The web service (SOAP) is VpService.
// Usage: StandInServer.exe [data folder] [http prefix] [web service address]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;

namespace StandInServer
{
    internal static class Program
    {
        /// <summary>
        /// Version types from the least to the most stable; a client of one type gets its own and
        /// the more stable ones.
        /// </summary>
        private static readonly string[] versionTypes = { "alpha", "beta", "releasecandidate", "release" };
        private const string installerName = "renvirel-installer-bs-latest.exe";

        private static string dataFolder;
        private static VpService service;

        private static void Main(string[] args)
        {
            dataFolder = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8731/";

            string serviceAddress = args.Length > 2 ? args[2] : "http://127.0.0.1:8732/VpService";

            service = new VpService(dataFolder, prefix.TrimEnd('/'));
            ServiceHost host = new ServiceHost(service);
            host.AddServiceEndpoint(typeof(CyvaNia.VpServiceProduction.VpPort), new BasicHttpBinding(), serviceAddress);
            host.Open();
            Console.WriteLine("Web service on " + serviceAddress);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Stand-in server on " + prefix + ", data in " + dataFolder);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    Answer(context.Response, 500, ex.Message);
                }
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + context.Response.StatusCode);
                context.Response.Close();
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');

            // Without an update folder the list is not found either.
            if (path == "update/WiX/get_update_list_wix.php" && Directory.Exists(Path.Combine(dataFolder, "update")))
            {
                Answer(context.Response, 200, GetUpdateList(context.Request.QueryString["version_type"]));
            }
            else if (context.Request.HttpMethod == "GET" && path.StartsWith("update/WiX/") && path.EndsWith("/latestversion/" + installerName))
            {
                SendFile(context.Response, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, installerName));
            }
            else if (context.Request.HttpMethod == "GET" && path.StartsWith("update/"))
            {
                SendFile(context.Response, Path.Combine(dataFolder, path));
            }
            else if (path.StartsWith("dav/"))
            {
                HandleWebDav(context, Path.Combine(dataFolder, path));
            }
            else
            {
                Answer(context.Response, 404, "Not found");
            }
        }

        private static void HandleWebDav(HttpListenerContext context, string file)
        {
            // Basic credentials: the user id of an account and the key it was issued.
            string authorization = context.Request.Headers["Authorization"] ?? "";
            string[] credential = authorization.StartsWith("Basic ")
                ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2)
                : new string[0];
            if (credential.Length != 2 || service.FindAccount(credential[0]) == null
                || !File.Exists(Path.Combine(dataFolder, "keys.txt"))
                || !File.ReadAllLines(Path.Combine(dataFolder, "keys.txt")).Any(line => line.StartsWith(credential[0] + " ") && line.EndsWith(" " + credential[1])))
            {
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"dav\"");
                Answer(context.Response, 401, "Unauthorized");
            }
            else if (context.Request.HttpMethod == "PUT")
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (FileStream stored = File.Create(file))
                {
                    context.Request.InputStream.CopyTo(stored);
                }
                Answer(context.Response, 201, "Created");
            }
            else if (context.Request.HttpMethod == "GET" || context.Request.HttpMethod == "HEAD")
            {
                SendFile(context.Response, file);
            }
            else
            {
                Answer(context.Response, 405, "Method not allowed");
            }
        }

        private static string GetUpdateList(string versionType)
        {
            int rank = Array.IndexOf(versionTypes, (versionType ?? "").ToLower());
            if (rank < 0)
                return "";

            StringBuilder list = new StringBuilder();
            foreach (string type in versionTypes.Skip(rank))
            {
                string changelogs = Path.Combine(dataFolder, "update", "WiX", type, "changelogs");
                if (!Directory.Exists(changelogs))
                    continue;
                // One line a version, however many languages its changelog has.
                foreach (string version in Directory.GetFiles(changelogs, "changelog-*-*.xml")
                    .Select(file => Regex.Match(Path.GetFileName(file), @"^changelog-[a-z]+-(.+)\.xml$").Groups[1].Value)
                    .Where(version => version != "").Distinct())
                {
                    list.Append(version + ":" + type + "\n");
                }
            }
            return list.ToString();
        }

        private static void SendFile(HttpListenerResponse response, string file)
        {
            if (!File.Exists(file))
            {
                Answer(response, 404, "Not found");
                return;
            }
            byte[] content = File.ReadAllBytes(file);
            response.StatusCode = 200;
            response.ContentLength64 = content.Length;
            response.OutputStream.Write(content, 0, content.Length);
        }

        private static void Answer(HttpListenerResponse response, int status, string text)
        {
            byte[] content = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = "text/plain; charset=utf-8";
            response.ContentLength64 = content.Length;
            response.OutputStream.Write(content, 0, content.Length);
        }
    }
}
