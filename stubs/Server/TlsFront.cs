// Stand-in piece for the back ends' HTTPS on this machine (see README, "Stand-ins"): the front of the proxy port. A
// CONNECT request (an https address reached through http_proxy) is answered 200 and its tunnel is decrypted with
// server.pfx from $XDG_CONFIG_HOME (made by stubs/Server/loopback-tls.sh); any other request passes as it is. Both go on
// to a plain HttpListener on innerPort.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace Server
{
    public static class TlsFront
    {
        public static TcpListener Start(int port, int innerPort)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); } catch { return; }
                    new Thread(() => Serve(client, innerPort)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>A free port on the loopback address, for the HttpListener behind the front.</summary>
        public static int FreePort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        static void Serve(TcpClient client, int innerPort)
        {
            try
            {
                using (client)
                using (TcpClient inner = new TcpClient("127.0.0.1", innerPort))
                {
                    Stream outer = client.GetStream(), to = inner.GetStream();
                    byte[] head = ReadHead(outer);
                    if (Encoding.ASCII.GetString(head).StartsWith("CONNECT "))
                    {
                        byte[] ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                        outer.Write(ok, 0, ok.Length);
                        SslStream tls = new SslStream(outer);
                        tls.AuthenticateAsServer(new X509Certificate2(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "server.pfx"), ""));
                        outer = tls;
                    }
                    else
                        to.Write(head, 0, head.Length);
                    // Whichever side ends first ends the other.
                    new Thread(() => { Pump(to, outer); client.Close(); inner.Close(); }) { IsBackground = true }.Start();
                    Pump(outer, to);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("TLS front: " + ex.Message);
            }
        }

        // The request line and headers, up to the empty line.
        static byte[] ReadHead(Stream stream)
        {
            MemoryStream head = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                head.WriteByte((byte)b);
                byte[] bytes = head.GetBuffer();
                if (head.Length >= 4 && bytes[head.Length - 4] == '\r' && bytes[head.Length - 3] == '\n' && bytes[head.Length - 2] == '\r' && bytes[head.Length - 1] == '\n')
                    break;
            }
            return head.ToArray();
        }

        static void Pump(Stream from, Stream to)
        {
            byte[] buffer = new byte[8192];
            int read;
            try
            {
                while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
                    to.Write(buffer, 0, read);
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
