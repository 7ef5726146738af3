namespace Hosting
{
    /// <summary>
    /// Running copies of the program by name; each is reached over the channel of that name.
    /// </summary>
    public class InstanceManager
    {
        private readonly ChannelList channels;

        internal InstanceManager(ChannelList channels)
        {
            this.channels = channels;
        }

        public void Register(string name)
        {
            this.channels.Get(name);
        }

        public Channel GetInstance(string name)
        {
            return this.channels.Get(name);
        }
    }
}
