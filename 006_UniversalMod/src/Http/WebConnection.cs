using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

namespace UniversalMod.Http
{
    /// <summary>
    /// Plain HTTP access for the online licence check. Requests go through the default proxy
    /// (the defaultProxy setting of the .config, or the http_proxy environment under Mono).
    /// </summary>
    public static class WebConnection
    {
        /// <summary>
        /// True when a network connection other than loopback is up.
        /// </summary>
        public static bool IsAvaible
        {
            get { return NetworkInterface.GetIsNetworkAvailable(); }
        }

        /// <summary>
        /// Downloads the page with an HTTP GET and returns its text; throws WebException on failure.
        /// </summary>
        public static String GetPage(String url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }
    }
}
