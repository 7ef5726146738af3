namespace Hosting
{
    using System.Collections.Generic;

    /// <summary>
    /// The channels of an AppHost by name.
    /// </summary>
    public class ChannelList
    {
        private readonly AppHost host;
        private readonly Dictionary<string, Channel> channels = new Dictionary<string, Channel>();

        internal ChannelList(AppHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Starts receiving the messages sent on this channel.
        /// </summary>
        public void Add(string name)
        {
            this.Get(name).Listen();
        }

        /// <summary>
        /// The channel of this name, to send on.
        /// </summary>
        public Channel Get(string name)
        {
            Channel channel;
            if (!this.channels.TryGetValue(name, out channel))
            {
                channel = new Channel(this.host, name);
                this.channels.Add(name, channel);
            }
            return channel;
        }
    }
}
