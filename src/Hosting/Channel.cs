namespace Hosting
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Threading;
    using Microsoft.Win32;

    /// <summary>
    /// A named channel: the process that listens on it keeps its loopback port in the registry
    /// under the channel's name; a message is one serialized object per connection.
    /// </summary>
    public class Channel
    {
        private readonly AppHost host;
        private readonly string name;
        private TcpListener listener;

        internal Channel(AppHost host, string name)
        {
            this.host = host;
            this.name = name;
        }

        internal void Listen()
        {
            this.listener = new TcpListener(IPAddress.Loopback, 0);
            this.listener.Start();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppHost.RegistryKey))
            {
                key.SetValue(this.name, ((IPEndPoint)this.listener.LocalEndpoint).Port);
            }
            new Thread(this.Accept) { IsBackground = true }.Start();
        }

        private void Accept()
        {
            while (true)
            {
                object data;
                using (TcpClient client = this.listener.AcceptTcpClient())
                {
                    try
                    {
                        data = new BinaryFormatter().Deserialize(client.GetStream());
                    }
                    catch (Exception)
                    {
                        // Not a whole message: dropped.
                        continue;
                    }
                }
                this.host.Receive(this.name, data);
            }
        }

        /// <summary>
        /// Sends to the process listening on this channel; nothing is sent when no other process
        /// listens (a host does not send to its own listener).
        /// </summary>
        public void Send(object data)
        {
            if (this.listener != null)
            {
                return;
            }
            object port;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppHost.RegistryKey))
            {
                port = key.GetValue(this.name);
            }
            if (port == null)
            {
                return;
            }
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, (int)port);
                    new BinaryFormatter().Serialize(client.GetStream(), data);
                }
            }
            catch (SocketException)
            {
                // The listening process has gone.
            }
        }

        public void SendArguments(string[] args)
        {
            this.Send(args);
        }
    }
}
