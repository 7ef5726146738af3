/*
 * Runs a proxy listener on the local NNTP port that wraps each accepted client in a ClientSession
 * and meters the traffic passing through. StartListening chooses upstream hosts, takes a baseline
 * of interface counters, starts the once-per-second MonitorLoop thread and then begins accepting.
 * OnAcceptClient re-arms itself for each connection. ThrottleSession and AddReceivedBytes add to
 * two window counters. MonitorLoop reads and clears those counters each second, tunes
 * bandwidthLimit in auto mode, raises SpeedUpdated and releases any session blocked in
 * ThrottleSession.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Nntp;
using dPvPVR7AIg1iQ6faUDS;



namespace AccelerationProxy
{
    class ProxyServer
    {
        /// <summary>
        /// Signature for per-second reports: bytes requested and received in the last window, plus
        /// bytes the non-loopback interfaces received over the same interval.
        /// </summary>
        public delegate void SpeedUpdateHandler(long requested, long received, long interfaceBytes);
        public delegate void ClientConnectedHandler(ClientSession session);
        /// <summary>
        /// Used as the lock object both for per-second speed updates and for ClientConnected
        /// handlers, so the two never run at the same time.
        /// </summary>
        private List<ClientSession> sessions;
        public TcpListener Listener;
        
        private SpeedUpdateHandler speedUpdated;
        private ClientConnectedHandler clientConnected;
        /// <summary>
        /// Per-window byte cap. -1 makes new clients get a paused reply, -2 selects auto mode, and
        /// only positive values make ThrottleSession block.
        /// </summary>
        private long bandwidthLimit;
        private bool autoLimit;
        internal const int BufferSize = 8192;
        private Thread monitorThread;
        /// <summary>
        /// Incremented atomically in OnAcceptClient, and each new session gets the incremented
        /// value, so ids start at 1.
        /// </summary>
        internal long SessionCount;
        public string PrimaryHost = "";
        public string SecondaryHost = "";
        /// <summary>
        /// requestedBytes and receivedBytes accumulate over the current one-second window, and
        /// MonitorLoop zeroes them at each tick.
        /// </summary>
        private long requestedBytes;
        private long receivedBytes;
        /// <summary>
        /// Static, so every ProxyServer instance shares one throttle lock; while one session waits
        /// inside ThrottleSession, every other caller queues on this lock.
        /// </summary>
        private static object throttleLock = new object();
        private static object syncRoot = new object();
        /// <summary>
        /// Starts signaled. ThrottleSession resets it and waits on it, and MonitorLoop sets it each
        /// tick to release the waiter.
        /// </summary>
        private ManualResetEvent throttleEvent;
        private List<NetworkInterface> networkInterfaces;
        private long lastInterfaceBytes;
        private SpeedMeter speedMeter;
        private long autoLimitValue;
        /// <summary>
        /// Highest requestedBytes seen in any window; it is the base figure for the auto limit.
        /// </summary>
        private long peakBytes;
        private DateTime lastAdjustTime;
        /// <summary>
        /// Becomes true once auto mode has dropped the limit to zero. Together with lastAdjustTime
        /// it decides whether the next high reading grows the limit by 10% or resets it.
        /// </summary>
        private bool autoLimitActive;
        private bool useCompression;
        private bool reuseConnections;
        /// <summary>
        /// Add and remove use a compare-exchange retry loop. Each pass builds a new delegate from
        /// the value last read and retries if another thread replaced the field in the meantime, so
        /// concurrent subscriptions are not lost and no lock is needed.
        /// </summary>
        public event SpeedUpdateHandler SpeedUpdated
        {
            add
            {
                SpeedUpdateHandler current = speedUpdated;
                SpeedUpdateHandler previous;
                SpeedUpdateHandler combined;
                do
                {
                    previous = current;
                    combined = (SpeedUpdateHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref speedUpdated, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                SpeedUpdateHandler current = speedUpdated;
                SpeedUpdateHandler previous;
                do
                {
                    previous = current;
                    SpeedUpdateHandler reduced = (SpeedUpdateHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref speedUpdated, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same lock-free pattern as SpeedUpdated, written as an explicit loop that continues from
        /// the field value returned by CompareExchange.
        /// </summary>
        public event ClientConnectedHandler ClientConnected
        {
            add
            {
                ClientConnectedHandler current = clientConnected;
                while (true)
                {
                    ClientConnectedHandler combined = (ClientConnectedHandler)Delegate.Combine(current, value);
                    ClientConnectedHandler found = Interlocked.CompareExchange(ref clientConnected, combined, current);
                    if (found != current)
                    {
                        current = found;
                        continue;
                    }
                    break;
                }
            }
            remove
            {
                ClientConnectedHandler current = clientConnected;
                while (true)
                {
                    ClientConnectedHandler reduced = (ClientConnectedHandler)Delegate.Remove(current, value);
                    ClientConnectedHandler found = Interlocked.CompareExchange(ref clientConnected, reduced, current);
                    if (found != current)
                    {
                        current = found;
                        continue;
                    }
                    break;
                }
            }
        }

        public ProxyServer()
        {
            sessions = new List<ClientSession>();
            networkInterfaces = new List<NetworkInterface>();
            throttleEvent = new ManualResetEvent(true);
            speedMeter = new SpeedMeter(10);
        }

        /// <summary>
        /// Has the same effect as subscribing to ClientConnected directly.
        /// </summary>
        public void AttachHook(ClientConnectedHandler handler)
        {
            ClientConnected += handler;
        }

        /// <summary>
        /// Does nothing unless Features.FeatureFlags.Dr3wRZo2E(812) returns true. A limit of -2
        /// turns on auto mode.
        /// </summary>
        public void StartListening(long limit, string region)
        {
            if (Features.FeatureFlags.Dr3wRZo2E(812))
            {
                // Interfaces are gathered first so that lastInterfaceBytes holds a baseline before
                // MonitorLoop takes its first difference.
                InitializeNetworkInterfaces();
                SelectHosts(region);
                autoLimit = limit == -2;
                bandwidthLimit = limit;
                // Binds only to the loopback address on port 119, the standard NNTP port, with a
                // backlog of 50 pending connections.
                Listener = new TcpListener(new IPEndPoint(IPAddress.Loopback, 119));
                Listener.Start(50);
                monitorThread = new Thread(MonitorLoop);
                monitorThread.IsBackground = true;
                monitorThread.Start();
                // Accepting begins last, after hosts are chosen and monitoring is running, so
                // PrimaryHost and SecondaryHost are already set when the first client arrives.
                Listener.BeginAcceptTcpClient(new AsyncCallback(OnAcceptClient), this);
            }
        }

        /// <summary>
        /// Sets the hosts only when Features.FeatureFlags.Dr3wRZo2E(816) is true. "eu" or "us",
        /// compared after lowercasing and trimming, fixes the order. Any other value, including
        /// null or empty, starts with the eu order and lets ping times decide.
        /// </summary>
        private void SelectHosts(string region)
        {
            if (!Features.FeatureFlags.Dr3wRZo2E(816))
            {
                return;
            }
            if (!string.IsNullOrEmpty(region) && region.ToLower().Trim().Equals("eu"))
            {
                PrimaryHost = NntpHostResolver.BuildNntpHost("eu.newsfeed.example");
                SecondaryHost = NntpHostResolver.BuildNntpHost("us.norrinia.example");
            }
            else if (!string.IsNullOrEmpty(region) && region.ToLower().Trim().Equals("us"))
            {
                PrimaryHost = NntpHostResolver.BuildNntpHost("us.norrinia.example");
                SecondaryHost = NntpHostResolver.BuildNntpHost("eu.newsfeed.example");
            }
            else
            {
                PrimaryHost = NntpHostResolver.BuildNntpHost("eu.newsfeed.example");
                SecondaryHost = NntpHostResolver.BuildNntpHost("us.norrinia.example");
                // Any ping failure, such as a host that cannot be resolved, is swallowed and
                // leaves the default order in place.
                try
                {
                    // Each host gets one ping with a 32-byte payload, a one-second timeout and
                    // DontFragment set.
                    Ping ping = new Ping();
                    PingOptions pingOptions = new PingOptions();
                    pingOptions.DontFragment = true;
                    string sPing = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                    byte[] buffer = Encoding.ASCII.GetBytes(sPing);
                    int timeout = 1000;
                    PingReply pingReply = ping.Send(PrimaryHost, timeout, buffer, pingOptions);
                    long primaryTime = -1L;
                    long secondaryTime = -1L;
                    if (pingReply.Status == IPStatus.Success)
                    {
                        primaryTime = pingReply.RoundtripTime;
                    }
                    pingReply = ping.Send(SecondaryHost, timeout, buffer, pingOptions);
                    ping.Dispose();
                    if (pingReply.Status == IPStatus.Success)
                    {
                        secondaryTime = pingReply.RoundtripTime;
                    }
                    // Swaps only when both pings succeeded with a nonzero time and the secondary
                    // was faster. For example, 80 ms primary and 30 ms secondary swaps them, while
                    // a failed or 0 ms reply keeps the default order.
                    if (primaryTime > 0L && secondaryTime > 0L && secondaryTime < primaryTime)
                    {
                        string text = SecondaryHost;
                        SecondaryHost = PrimaryHost;
                        PrimaryHost = text;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public long GetBandwidthLimit()
        {
            return bandwidthLimit;
        }

        /// <summary>
        /// -2 enables auto mode; any other value turns auto mode off and is used as given. While
        /// auto mode is on, MonitorLoop overwrites bandwidthLimit on every tick.
        /// </summary>
        public void SetBandwidthLimit(long limit)
        {
            autoLimit = limit == -2;
            bandwidthLimit = limit;
        }

        /// <summary>
        /// Returns the live list, not a copy. MonitorLoop and RaiseClientConnected lock on this
        /// same object.
        /// </summary>
        public List<ClientSession> GetSessions()
        {
            return sessions;
        }

        public bool GetUseCompression()
        {
            return useCompression;
        }

        public void SetUseCompression(bool value)
        {
            useCompression = value;
        }

        public bool GetReuseConnections()
        {
            return reuseConnections;
        }

        public void SetReuseConnections(bool value)
        {
            reuseConnections = value;
        }

        /// <summary>
        /// Acts only when Features.FeatureFlags.Dr3wRZo2E(820) is true. It marks the session while
        /// the session is inside, adds byteCount to the window, and blocks once the window exceeds
        /// the limit plus 4096 bytes of slack.
        /// </summary>
        public void ThrottleSession(ClientSession session, int byteCount)
        {
            if (Features.FeatureFlags.Dr3wRZo2E(820))
            {
                session.QgC8WqMBl = true;
                object obj;
                Monitor.Enter(obj = throttleLock);
                try
                {
                    Interlocked.Add(ref requestedBytes, byteCount);
                    // With a limit of 100000, the call that brings the window to 104097 or more
                    // blocks until the next tick. Limits of zero or below never block.
                    if (bandwidthLimit > 0L && Interlocked.Read(ref requestedBytes) > bandwidthLimit + 4096L)
                    {
                        throttleEvent.Reset();
                        // The wait happens while throttleLock is held, so every other throttled
                        // session stalls behind it until MonitorLoop calls Set.
                        throttleEvent.WaitOne();
                    }
                }
                finally
                {
                    Monitor.Exit(obj);
                }
                session.QgC8WqMBl = false;
            }
        }

        /// <summary>
        /// Lock-free. These bytes count only toward the figures that MonitorLoop reports.
        /// </summary>
        public void AddReceivedBytes(int byteCount)
        {
            Interlocked.Add(ref receivedBytes, byteCount);
        }

        /// <summary>
        /// Runs once per second on a background thread. It updates each session's speed, samples
        /// interface traffic, tunes bandwidthLimit when auto mode is on, reports figures to
        /// subscribers, then resets the window counters and releases throttled sessions.
        /// </summary>
        private void MonitorLoop(object state)
        {
            while (true)
            {
                Thread.Sleep(1000);
                // Locks the list so that UpdateSpeed never overlaps a ClientConnected handler.
                lock (sessions)
                {
                    sessions.ForEach(session => session.UpdateSpeed());
                }
                long totalBytes = GetTotalBytesReceived();
                long interfaceDelta = totalBytes - lastInterfaceBytes;
                float usage = 0f;
                if (interfaceDelta > 0L)
                {
                    // Share of interface traffic that went through ThrottleSession, as a percent:
                    // 500000 requested out of 1000000 interface bytes gives 50. The step is
                    // skipped when the counters did not rise, which avoids dividing by zero.
                    usage = Math.Max(0L, Interlocked.Read(ref requestedBytes) * 100L / interfaceDelta);
                    speedMeter.AddSample(usage);
                }
                // Outside auto mode only the peak is tracked, so it is ready when auto mode is
                // switched on.
                if (!autoLimit)
                {
                    if (peakBytes < Interlocked.Read(ref requestedBytes))
                    {
                        peakBytes = Interlocked.Read(ref requestedBytes);
                    }
                }
                else if (speedMeter.Average >= 93f)
                {
                    // A rolling average at or above 93 means proxy traffic dominates the link.
                    // Within 30 seconds of the last regular adjustment, and after a reset, the
                    // limit grows by 10%, for example from 200000 to 220000. Otherwise it drops to
                    // zero, which ThrottleSession treats as no cap.
                    bool recentlyAdjusted = DateTime.Now.Subtract(lastAdjustTime).TotalSeconds <= 30.0 && autoLimitActive;
                    if (recentlyAdjusted)
                    {
                        autoLimitValue = (long)(autoLimitValue * 1.1);
                        bandwidthLimit = autoLimitValue;
                    }
                    else
                    {
                        bandwidthLimit = (autoLimitValue = 0L);
                        autoLimitActive = true;
                    }
                }
                else
                {
                    if (peakBytes < Interlocked.Read(ref requestedBytes))
                    {
                        peakBytes = Interlocked.Read(ref requestedBytes);
                    }
                    // Scales the peak by the averaged usage divided by the current usage fraction
                    // plus 1.25. A peak of 1000000 with average 50 and usage 50 gives 1000000 × 50
                    // / 1.75 / 100 ≈ 285714.
                    autoLimitValue = (long)(peakBytes * (speedMeter.Average / (usage / 100f + 1.25)) / 100.0);
                    bandwidthLimit = autoLimitValue;
                    // Records the time from which the 30-second growth window above is measured.
                    lastAdjustTime = DateTime.Now;
                }
                if (speedUpdated != null)
                {
                    // Subtracting 8192 on both sides leaves a plain requested <= received test.
                    // When received is lower, requested is reported for both, so the reported
                    // received figure is never below the requested one. Windows above 8192 bytes
                    // have 8192 taken off both figures.
                    if (Interlocked.Read(ref requestedBytes) - 8192L <= Interlocked.Read(ref receivedBytes) - 8192L)
                    {
                        if (Interlocked.Read(ref requestedBytes) <= 8192L)
                        {
                            speedUpdated(Interlocked.Read(ref requestedBytes), Interlocked.Read(ref receivedBytes), totalBytes - lastInterfaceBytes);
                        }
                        else
                        {
                            speedUpdated(Interlocked.Read(ref requestedBytes) - 8192L, Interlocked.Read(ref receivedBytes) - 8192L, totalBytes - lastInterfaceBytes);
                        }
                    }
                    else
                    {
                        if (Interlocked.Read(ref requestedBytes) <= 8192L)
                        {
                            speedUpdated(Interlocked.Read(ref requestedBytes), Interlocked.Read(ref requestedBytes), totalBytes - lastInterfaceBytes);
                        }
                        else
                        {
                            speedUpdated(Interlocked.Read(ref requestedBytes) - 8192L, Interlocked.Read(ref requestedBytes) - 8192L, totalBytes - lastInterfaceBytes);
                        }
                    }
                }
                // Counters are reset after the report. requestedBytes is zeroed before Set, so a
                // released session starts counting in a fresh window.
                lastInterfaceBytes = totalBytes;
                Interlocked.Exchange(ref requestedBytes, 0L);
                throttleEvent.Set();
                Interlocked.Exchange(ref receivedBytes, 0L);
            }
        }

        /// <summary>
        /// Counts only non-loopback adapters, so traffic between clients and this proxy on the
        /// loopback address is not included.
        /// </summary>
        private void InitializeNetworkInterfaces()
        {
            NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            for(int i = 0; i < allNetworkInterfaces.Length; i++)
            {
                if (allNetworkInterfaces[i].NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    networkInterfaces.Add(allNetworkInterfaces[i]);
                }
            }
            lastInterfaceBytes = GetTotalBytesReceived();
        }

        /// <summary>
        /// Sums IPv4 BytesReceived over the stored adapters. An exception stops the loop and
        /// returns what was summed so far, so one failing adapter can make that tick's delta dip.
        /// </summary>
        private long GetTotalBytesReceived()
        {
            long total = 0L;
            try
            {
                using (List<NetworkInterface>.Enumerator enumerator = networkInterfaces.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        IPv4InterfaceStatistics iPv4Statistics = enumerator.Current.GetIPv4Statistics();
                        total += iPv4Statistics.BytesReceived;
                    }
                }
            }
            catch
            {
            }
            return total;
        }

        /// <summary>
        /// Returns at once, without accepting or re-arming, when
        /// Features.FeatureFlags.Dr3wRZo2E(824) is true.
        /// </summary>
        private void OnAcceptClient(IAsyncResult result)
        {
            if (Features.FeatureFlags.Dr3wRZo2E(824))
            {
                return;
            }
            ProxyServer server = (ProxyServer)result.AsyncState;
            TcpClient tcpClient = (TcpClient)server.Listener.EndAcceptTcpClient(result);
            // Accepting is re-armed before this client is handled, so the three-second pause below
            // does not hold up other connections.
            server.Listener.BeginAcceptTcpClient(new AsyncCallback(OnAcceptClient), server);
            try
            {
                // A limit of -1 means paused: the client waits three seconds, receives a 400
                // status line and is closed.
                if (server.GetBandwidthLimit() == -1L)
                {
                    Thread.Sleep(3000);
                    byte[] message = Encoding.ASCII.GetBytes("400 NorriNia Accelerator is Paused.");
                    tcpClient.GetStream().Write(message, 0, message.Length);
                    tcpClient.Close();
                }
                else
                {
                    // The compression and reuse flags are passed as values when the session is
                    // created, so later setter calls affect only sessions created afterwards.
                    ClientSession session = new ClientSession(server, Interlocked.Increment(ref server.SessionCount), tcpClient, GetUseCompression(), GetReuseConnections());
                    session.hDi0nYQ6n = tcpClient.GetStream();
                    // Starts the first asynchronous read of up to BufferSize bytes into the
                    // session's rZQ1MUeXU buffer; ClientSession.vdtJ0knNa is the callback for that
                    // read.
                    session.hDi0nYQ6n.BeginRead(session.rZQ1MUeXU, 0, BufferSize, new AsyncCallback(ClientSession.vdtJ0knNa), session);
                }
            }
            catch (Exception)
            {
                // Any failure during setup closes the socket so the client is not left hanging.
                tcpClient.Close();
            }
        }

        /// <summary>
        /// Runs handlers while holding the sessions list lock, so a slow handler delays the next
        /// speed update in MonitorLoop.
        /// </summary>
        internal void RaiseClientConnected(ClientSession session)
        {
            if (clientConnected != null)
            {
                object obj;
                Monitor.Enter(obj = GetSessions());
                try
                {
                    clientConnected(session);
                }
                finally
                {
                    Monitor.Exit(obj);
                }
            }
        }
        
    }
}
