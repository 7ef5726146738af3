namespace Hosting
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Threading;
    using Microsoft.Win32;

    /// <summary>
    /// A named channel: each process that listens on it keeps its loopback port in the registry,
    /// under its process id in a key of the channel's name; a message is one serialized object
    /// per connection.
    /// </summary>
    public class Channel
    {
        private static readonly string ProcessId = Process.GetCurrentProcess().Id.ToString();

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
            using (RegistryKey key = this.OpenKey())
            {
                key.SetValue(ProcessId, ((IPEndPoint)this.listener.LocalEndpoint).Port);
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

        private RegistryKey OpenKey()
        {
            return Registry.CurrentUser.CreateSubKey(AppHost.RegistryKey + "\\" + this.name);
        }

        /// <summary>
        /// Connects to every other process listening on this channel (a process does not send to
        /// its own listener); the port of a process that has gone is dropped.
        /// </summary>
        private List<TcpClient> Connect()
        {
            var clients = new List<TcpClient>();
            using (RegistryKey key = this.OpenKey())
            {
                foreach (string value in key.GetValueNames())
                {
                    if (value == ProcessId)
                    {
                        continue;
                    }
                    var client = new TcpClient();
                    try
                    {
                        client.Connect(IPAddress.Loopback, (int)key.GetValue(value));
                        clients.Add(client);
                    }
                    catch (SocketException)
                    {
                        // The listening process has gone.
                        client.Close();
                        key.DeleteValue(value, false);
                    }
                }
            }
            return clients;
        }

        /// <summary>
        /// Whether another process listens on this channel.
        /// </summary>
        public bool IsListening()
        {
            List<TcpClient> clients = this.Connect();
            clients.ForEach(client => client.Close());
            return clients.Count > 0;
        }

        public void Send(object data)
        {
            foreach (TcpClient client in this.Connect())
            {
                using (client)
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
