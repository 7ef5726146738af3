namespace Xic6S5RokEjquUbCm5R
{
    using System;

    /// <summary>
    /// A message that arrived on a channel.
    /// </summary>
    public class CopyDataReceivedEventArgs : EventArgs
    {
        private readonly string channelName;
        private readonly object data;

        internal CopyDataReceivedEventArgs(string channelName, object data)
        {
            this.channelName = channelName;
            this.data = data;
        }

        public string GetChannelName()
        {
            return this.channelName;
        }

        public object GetData()
        {
            return this.data;
        }
    }
}
