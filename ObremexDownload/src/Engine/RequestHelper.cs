using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Obremex.Download.Engine
{
    /// <summary>
    /// The HTTP requests of the downloads, through the proxy of the settings UseProxy, ProxyHost
    /// and ProxyPort when it is on.
    /// </summary>
    public class RequestHelper
    {
        public static readonly RequestHelper Instance = new RequestHelper();

        readonly List<HttpWebRequest> running = new List<HttpWebRequest>();

        /// <summary>
        /// Prepares the connections: several at a time to one host, and TLS 1.2.
        /// </summary>
        public void LaunchTask()
        {
            ServicePointManager.DefaultConnectionLimit = 8;
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Aborts the requests still running.
        /// </summary>
        public void close()
        {
            lock (running)
            {
                foreach (HttpWebRequest request in running)
                {
                    request.Abort();
                }
                running.Clear();
            }
        }

        HttpWebResponse get(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.UserAgent = "Mozilla/5.0";
            request.Timeout = 30000;
            if (Global.config.getValue("UseProxy") == "1")
            {
                int port;
                int.TryParse(Global.config.getValue("ProxyPort"), out port);
                request.Proxy = new WebProxy(Global.config.getValue("ProxyHost"), port);
            }
            lock (running)
            {
                running.Add(request);
            }
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            finally
            {
                lock (running)
                {
                    running.Remove(request);
                }
            }
        }

        /// <summary>
        /// The page as text, in the charset its response names, else UTF-8.
        /// </summary>
        public string GetString(string url)
        {
            using (HttpWebResponse response = get(url))
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), string.IsNullOrEmpty(response.CharacterSet) || response.ContentType.IndexOf("charset", StringComparison.OrdinalIgnoreCase) < 0 ? Encoding.UTF8 : Encoding.GetEncoding(response.CharacterSet)))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Saves the response to file; nothing is left behind when it fails.
        /// </summary>
        public void Download(string url, string file)
        {
            string part = file + ".part";
            try
            {
                using (HttpWebResponse response = get(url))
                using (Stream input = response.GetResponseStream())
                using (FileStream output = System.IO.File.Create(part))
                {
                    input.CopyTo(output);
                }
            }
            catch
            {
                System.IO.File.Delete(part);
                throw;
            }
            System.IO.File.Move(part, file);
        }
    }
}
