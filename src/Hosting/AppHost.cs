namespace Hosting
{
    using System;
    using System.Windows.Forms;
    using Xic6S5RokEjquUbCm5R;

    /// <summary>
    /// Named channels between processes of this user on this machine. Messages that arrive on the
    /// channels this host added are raised by DataReceived on the thread of the window whose
    /// handle was assigned.
    /// </summary>
    public class AppHost : NativeWindow
    {
        internal const string RegistryKey = @"Software\NorriNia\Accelerator";

        private readonly ChannelList channels;
        private readonly InstanceManager instances;

        public AppHost()
        {
            this.channels = new ChannelList(this);
            this.instances = new InstanceManager(this.channels);
        }

        public event EventHandler<CopyDataReceivedEventArgs> DataReceived;

        public ChannelList GetChannels()
        {
            return this.channels;
        }

        public InstanceManager GetInstanceManager()
        {
            return this.instances;
        }

        /// <summary>
        /// The window's handle is let go when the window is destroyed, as Windows does for a
        /// NativeWindow; Mono would otherwise keep this host in the window's place.
        /// </summary>
        protected override void OnHandleChange()
        {
            base.OnHandleChange();
            if (this.Handle != IntPtr.Zero)
            {
                Control.FromHandle(this.Handle).HandleDestroyed += delegate { this.ReleaseHandle(); };
            }
        }

        /// <summary>
        /// Called on a listener's thread; raises DataReceived on the window's thread.
        /// </summary>
        internal void Receive(string channelName, object data)
        {
            try
            {
                Control.FromHandle(this.Handle).BeginInvoke(new MethodInvoker(() => this.DataReceived?.Invoke(this, new CopyDataReceivedEventArgs(channelName, data))));
            }
            catch (Exception)
            {
                // The window has gone: the message is dropped.
            }
        }
    }
}
