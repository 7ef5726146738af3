using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace AccelerationProxy
{
    /// <summary>
    /// One newsreader connection relayed to the provider's news server. The newsreader's commands
    /// go upstream as they arrive; what the server sends back passes the proxy's throttle before
    /// it reaches the newsreader.
    /// </summary>
    class ClientSession
    {
        private const int NntpPort = 119;
        private const int NntpsPort = 563;

        // The newsreader's stream, its read buffer, the callback that reads it, and whether the
        // session is waiting in the throttle.
        internal NetworkStream hDi0nYQ6n;
        internal byte[] rZQ1MUeXU = new byte[ProxyServer.BufferSize];
        internal static AsyncCallback vdtJ0knNa = new AsyncCallback(OnClientRead);
        internal bool QgC8WqMBl;

        private ProxyServer server;
        private TcpClient client;
        private TcpClient upstreamClient;
        private Stream upstream;
        private Stream upstreamWriter;
        private Inflater inflater;
        private bool compressAfterLogin;
        private long speedBytes;
        private int closed;

        public long ConnNumber { get; private set; }
        public string Command { get; private set; }
        public long Speed { get; private set; }
        public bool UseCompression { get; private set; }
        public bool UseEncryption { get; private set; }

        public ClientSession(ProxyServer server, long number, TcpClient client, bool useCompression, bool useEncryption)
        {
            this.server = server;
            this.client = client;
            ConnNumber = number;
            compressAfterLogin = useCompression;
            UseEncryption = useEncryption;
            Command = "Connecting";
            lock (server.GetSessions())
            {
                server.GetSessions().Add(this);
            }
            server.RaiseClientConnected(null);
            try
            {
                Connect();
            }
            catch (Exception)
            {
                Close();
                throw;
            }
            Command = "Connected";
            server.RaiseClientConnected(this);
            Thread relay = new Thread(RelayUpstream);
            relay.IsBackground = true;
            relay.Start();
        }

        /// <summary>
        /// Connects to the primary host, or to the secondary one when the primary does not
        /// answer; with encryption on, over SSL on the news SSL port.
        /// </summary>
        private void Connect()
        {
            int port = UseEncryption ? NntpsPort : NntpPort;
            string host = server.PrimaryHost;
            try
            {
                upstreamClient = new TcpClient(host, port);
            }
            catch (SocketException)
            {
                host = server.SecondaryHost;
                upstreamClient = new TcpClient(host, port);
            }
            upstream = upstreamClient.GetStream();
            if (UseEncryption)
            {
                SslStream ssl = new SslStream(upstream);
                ssl.AuthenticateAsClient(host);
                upstream = ssl;
            }
            upstreamWriter = upstream;
        }

        /// <summary>
        /// RFC 8054 allows no login once COMPRESS DEFLATE is on, so it is asked for when the
        /// server has accepted the newsreader's login, before the newsreader hears of it. A
        /// server that refuses compression (any reply but 206) keeps talking plain text.
        /// </summary>
        private void Compress()
        {
            compressAfterLogin = false;
            byte[] command = Encoding.ASCII.GetBytes("COMPRESS DEFLATE\r\n");
            upstream.Write(command, 0, command.Length);
            if (Encoding.ASCII.GetString(ReadLine(upstream)).StartsWith("206"))
            {
                inflater = new Inflater(true);
                DeflaterOutputStream deflater = new DeflaterOutputStream(upstream, new Deflater(Deflater.DEFAULT_COMPRESSION, true));
                deflater.IsStreamOwner = false;
                upstreamWriter = deflater;
                UseCompression = true;
                server.RaiseClientConnected(this);
            }
        }

        private static byte[] ReadLine(Stream stream)
        {
            MemoryStream line = new MemoryStream();
            int value;
            while ((value = stream.ReadByte()) >= 0)
            {
                line.WriteByte((byte)value);
                if (value == '\n')
                {
                    break;
                }
            }
            return line.ToArray();
        }

        /// <summary>
        /// Runs on the session's own thread, since the throttle blocks it while the proxy is over
        /// its limit.
        /// </summary>
        private void RelayUpstream()
        {
            byte[] buffer = new byte[ProxyServer.BufferSize];
            byte[] output = new byte[ProxyServer.BufferSize];
            try
            {
                int count;
                while ((count = upstream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    server.ThrottleSession(this, count);
                    if (inflater == null)
                    {
                        if (compressAfterLogin && Encoding.ASCII.GetString(buffer, 0, Math.Min(count, 3)) == "281")
                        {
                            Compress();
                        }
                        Deliver(buffer, count);
                        continue;
                    }
                    inflater.SetInput(buffer, 0, count);
                    int inflated;
                    while ((inflated = inflater.Inflate(output)) > 0)
                    {
                        Deliver(output, inflated);
                    }
                }
            }
            catch (Exception)
            {
            }
            Close();
        }

        private void Deliver(byte[] data, int count)
        {
            client.GetStream().Write(data, 0, count);
            server.AddReceivedBytes(count);
            Interlocked.Add(ref speedBytes, count);
        }

        /// <summary>
        /// Called by the proxy each second: Speed becomes what reached the newsreader in that
        /// second, so an idle session shows 0.
        /// </summary>
        internal void UpdateSpeed()
        {
            long speed = Interlocked.Exchange(ref speedBytes, 0L) / 1024L;
            if (speed != Speed)
            {
                Speed = speed;
                server.RaiseClientConnected(this);
            }
        }

        private static void OnClientRead(IAsyncResult result)
        {
            ClientSession session = (ClientSession)result.AsyncState;
            try
            {
                int count = session.hDi0nYQ6n.EndRead(result);
                if (count <= 0)
                {
                    session.Close();
                    return;
                }
                session.ShowCommand(Encoding.ASCII.GetString(session.rZQ1MUeXU, 0, count));
                session.upstreamWriter.Write(session.rZQ1MUeXU, 0, count);
                session.upstreamWriter.Flush();
                session.hDi0nYQ6n.BeginRead(session.rZQ1MUeXU, 0, ProxyServer.BufferSize, vdtJ0knNa, session);
            }
            catch (Exception)
            {
                session.Close();
            }
        }

        /// <summary>
        /// Shows the first line of what the newsreader sent; a password is not shown.
        /// </summary>
        private void ShowCommand(string text)
        {
            string line = text.Split('\r', '\n')[0].Trim();
            if (line.Length == 0)
            {
                return;
            }
            if (line.StartsWith("AUTHINFO PASS", StringComparison.OrdinalIgnoreCase))
            {
                line = "AUTHINFO PASS";
            }
            Command = line;
            server.RaiseClientConnected(this);
        }

        /// <summary>
        /// Closes both ends once, whichever ends first, and leaves the proxy's session list.
        /// </summary>
        private void Close()
        {
            if (Interlocked.Exchange(ref closed, 1) == 1)
            {
                return;
            }
            client.Close();
            if (upstreamClient != null)
            {
                upstreamClient.Close();
            }
            lock (server.GetSessions())
            {
                server.GetSessions().Remove(this);
            }
            server.RaiseClientConnected(null);
        }
    }
}
