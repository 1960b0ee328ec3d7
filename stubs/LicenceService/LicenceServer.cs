// A stand-in for the licence web service that the licence screen asks for the licences on
// offer (SettingsForm.CheckOnlineLicense). It listens on 127.0.0.1 only and answers every
// GET, asked directly or as an HTTP proxy, with an empty licenseData list: no licences.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LicenceService
{
    public class LicenceServer
    {
        public const String NoLicences = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<licenseData>\n</licenseData>\n";

        private TcpListener listener;

        public int Port { get; private set; }

        /// <summary>
        /// Where each request line is written, when set.
        /// </summary>
        public TextWriter Log { get; set; }

        /// <summary>
        /// Starts listening on 127.0.0.1:port (0 picks a free port) and serves on a background thread.
        /// </summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        String requestLine = Answer(client.GetStream());
                        if (Log != null)
                        {
                            Log.WriteLine(requestLine);
                        }
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private static String Answer(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            String requestLine = reader.ReadLine();
            String line;
            while (!String.IsNullOrEmpty(line = reader.ReadLine()))
            {
            }
            bool isGet = requestLine != null && requestLine.StartsWith("GET ");
            byte[] body = Encoding.UTF8.GetBytes(isGet ? NoLicences : "");
            String head = (isGet ? "HTTP/1.1 200 OK" : "HTTP/1.1 405 Method Not Allowed") + "\r\n"
                + "Content-Type: text/xml; charset=utf-8\r\n"
                + "Content-Length: " + body.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
            return requestLine;
        }
    }
}
