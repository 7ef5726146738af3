namespace Hosting
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.Serialization;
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
                    client.ReceiveTimeout = 5000;
                    try
                    {
                        data = new BinaryFormatter { Binder = new MessageBinder() }.Deserialize(client.GetStream());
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
        /// Connects to the process listening on this channel; null when no other process listens
        /// (a host does not send to its own listener).
        /// </summary>
        private TcpClient Connect()
        {
            if (this.listener != null)
            {
                return null;
            }
            object port;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppHost.RegistryKey))
            {
                port = key.GetValue(this.name);
            }
            if (port == null)
            {
                return null;
            }
            var client = new TcpClient();
            try
            {
                client.Connect(IPAddress.Loopback, (int)port);
                return client;
            }
            catch (SocketException)
            {
                // The listening process has gone.
                client.Close();
                return null;
            }
        }

        /// <summary>
        /// Whether another process listens on this channel.
        /// </summary>
        public bool IsListening()
        {
            using (TcpClient client = this.Connect())
            {
                return client != null;
            }
        }

        public void Send(object data)
        {
            using (TcpClient client = this.Connect())
            {
                if (client != null)
                {
                    new BinaryFormatter().Serialize(client.GetStream(), data);
                }
            }
        }

        public void SendArguments(string[] args)
        {
            this.Send(args);
        }

        /// <summary>
        /// Messages are command lines (string[], which the formatter reads without asking) and
        /// numbers; no other type is read.
        /// </summary>
        private sealed class MessageBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(int).FullName)
                {
                    return typeof(int);
                }
                throw new SerializationException("Unexpected type in a channel message: " + typeName);
            }
        }
    }
}
