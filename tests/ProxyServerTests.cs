using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using AccelerationProxy;
using dPvPVR7AIg1iQ6faUDS;
using Xunit;

/// <summary>
/// A newsreader's sessions through the proxy to the stand-in news server
/// (stubs/newsserver/start.sh must have started it), through the proxy the program's main window
/// started.
/// </summary>
public class ProxyServerTests : IDisposable
{
    readonly ProxyServer proxy = TestProgram.Proxy;
    readonly string primaryHost;

    public ProxyServerTests()
    {
        primaryHost = proxy.PrimaryHost;
    }

    public void Dispose()
    {
        SpinWait.SpinUntil(() => proxy.GetSessions().Count == 0, 5000);
        proxy.SetBandwidthLimit(0);
        proxy.SetUseCompression(false);
        proxy.SetReuseConnections(false);
        proxy.PrimaryHost = primaryHost;
    }

    internal class Newsreader : IDisposable
    {
        readonly TcpClient client = new TcpClient("127.0.0.1", 119);
        readonly StreamReader reader;

        public Newsreader()
        {
            client.ReceiveTimeout = 20000;
            reader = new StreamReader(client.GetStream(), Encoding.GetEncoding("latin1"));
        }

        public string ReadLine()
        {
            return reader.ReadLine();
        }

        public string Send(string command)
        {
            byte[] bytes = Encoding.GetEncoding("latin1").GetBytes(command + "\r\n");
            client.GetStream().Write(bytes, 0, bytes.Length);
            return ReadLine();
        }

        public List<string> ReadBlock()
        {
            List<string> lines = new List<string>();
            for (string line = ReadLine(); line != "."; line = ReadLine())
            {
                lines.Add(line);
            }
            return lines;
        }

        public void Dispose()
        {
            client.Close();
        }
    }

    /// <summary>
    /// Logs in, as a newsreader does before it asks for anything; compression starts after it.
    /// </summary>
    internal static void LogIn(Newsreader reader)
    {
        Assert.StartsWith("381", reader.Send("AUTHINFO USER reader"));
        Assert.StartsWith("281", reader.Send("AUTHINFO PASS secret"));
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void NewsreaderGetsTheServersArticlesInEachMode(bool encryption, bool compression)
    {
        proxy.SetReuseConnections(encryption);
        proxy.SetUseCompression(compression);
        using (Newsreader reader = new Newsreader())
        {
            Assert.StartsWith("200", reader.ReadLine());
            ClientSession session = proxy.GetSessions()[0];
            TcpClient upstream = (TcpClient)typeof(ClientSession).GetField("upstreamClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(session);
            Assert.Equal(encryption ? 563 : 119, ((IPEndPoint)upstream.Client.RemoteEndPoint).Port);
            Assert.False(session.UseCompression);
            LogIn(reader);
            Assert.Equal(compression, session.UseCompression);
            Assert.StartsWith("211 2 1 2 misc.test", reader.Send("GROUP misc.test"));
            Assert.StartsWith("220 1 <hello.1@stand-in.invalid>", reader.Send("ARTICLE 1"));
            List<string> article = reader.ReadBlock();
            Assert.Contains("This article is served by the stand-in news server.", article);
            Assert.Contains("..A line that starts with a dot is sent dot-stuffed.", article);
            Assert.Equal("ARTICLE 1", session.Command);
            Assert.StartsWith("205", reader.Send("QUIT"));
        }
    }

    [Fact]
    public void SessionListFollowsTheSessionAndEndsWithIt()
    {
        List<ClientSession> notices = new List<ClientSession>();
        ProxyServer.ClientConnectedHandler handler = session => { lock (notices) notices.Add(session); };
        proxy.ClientConnected += handler;
        try
        {
            using (Newsreader reader = new Newsreader())
            {
                reader.ReadLine();
                LogIn(reader);
                ClientSession session = Assert.Single(proxy.GetSessions());
                Assert.Equal("AUTHINFO PASS", session.Command);
                Assert.True(session.ConnNumber > 0);
                reader.Send("QUIT");
            }
            // The last notice, null, follows the session's removal from the list.
            Assert.True(SpinWait.SpinUntil(() => proxy.GetSessions().Count == 0 && notices[notices.Count - 1] == null, 5000));
            lock (notices)
            {
                Assert.Null(notices[0]);
                Assert.Contains(notices, n => n != null);
            }
        }
        finally
        {
            proxy.ClientConnected -= handler;
        }
    }

    [Fact]
    public void SecondaryHostServesWhenThePrimaryDoesNotAnswer()
    {
        proxy.PrimaryHost = "127.0.0.3";
        using (Newsreader reader = new Newsreader())
        {
            Assert.StartsWith("200", reader.ReadLine());
            Assert.StartsWith("211", reader.Send("GROUP alt.test"));
        }
    }

    [Fact]
    public void PausedProxyAnswersEveryNewsreaderWithThePausedReply()
    {
        proxy.SetBandwidthLimit(-1);
        using (Newsreader reader = new Newsreader())
        {
            Assert.Equal("400 NorriNia Accelerator is Paused.", reader.ReadLine());
            Assert.Null(reader.ReadLine());
        }
        Assert.Empty(proxy.GetSessions());
    }

    /// <summary>
    /// Posts an article of about the given size through the proxy and returns its Message-ID.
    /// </summary>
    internal static string PostArticle(Newsreader reader, int size)
    {
        string id = "<" + Guid.NewGuid().ToString("N") + "@tests.invalid>";
        Assert.StartsWith("340", reader.Send("POST"));
        StringBuilder article = new StringBuilder();
        article.Append("From: tests@example.invalid\r\nNewsgroups: alt.test\r\nSubject: load\r\nMessage-ID: " + id + "\r\n\r\n");
        for (int line = 0; article.Length < size; line++)
        {
            article.Append(line.ToString("D8")).Append(' ', 70).Append("\r\n");
        }
        Assert.StartsWith("240", reader.Send(article.Append(".").ToString()));
        return id;
    }

    [Fact]
    public void PositiveLimitSlowsADownloadToAboutThatRateAndTheSessionShowsIt()
    {
        List<long> speeds = new List<long>();
        ProxyServer.ClientConnectedHandler handler = session => { if (session != null) speeds.Add(session.Speed); };
        using (Newsreader reader = new Newsreader())
        {
            reader.ReadLine();
            string id = PostArticle(reader, 400000);
            proxy.SetBandwidthLimit(100000);
            proxy.ClientConnected += handler;
            Stopwatch watch = Stopwatch.StartNew();
            Assert.StartsWith("220", reader.Send("ARTICLE " + id));
            reader.ReadBlock();
            // 400 KB at 100 KB a second waits for three of the one-second windows to end.
            Assert.InRange(watch.Elapsed.TotalSeconds, 1.9, 5);
            // The session's speed, in KB/s, is about the limit while it downloads, and 0 once idle.
            Assert.True(SpinWait.SpinUntil(() => proxy.GetSessions()[0].Speed == 0, 3000));
            proxy.ClientConnected -= handler;
        }
        lock (proxy.GetSessions())
        {
            Assert.Contains(speeds, speed => speed >= 80 && speed <= 110);
            Assert.DoesNotContain(speeds, speed => speed > 110);
        }
    }

    [Fact]
    public void SpeedUpdatedReportsTheBytesOfEachSecond()
    {
        List<long> received = new List<long>();
        ProxyServer.SpeedUpdateHandler handler = (requested, bytes, network) => { lock (received) received.Add(bytes); };
        // Compressed, the proxy receives fewer bytes than it delivers: the report counts the latter.
        proxy.SetUseCompression(true);
        using (Newsreader reader = new Newsreader())
        {
            reader.ReadLine();
            LogIn(reader);
            string id = PostArticle(reader, 200000);
            Thread.Sleep(1100);
            proxy.SpeedUpdated += handler;
            Assert.StartsWith("220", reader.Send("ARTICLE " + id));
            reader.ReadBlock();
            Thread.Sleep(2100);
            proxy.SpeedUpdated -= handler;
        }
        lock (received)
        {
            // Each second's report leaves out one buffer of what went above a buffer.
            Assert.InRange(received.Count, 2, 3);
            long total = 0;
            received.ForEach(bytes => total += bytes);
            Assert.InRange(total, 200000 - 2 * 8192, 201000);
        }
    }

    [Fact]
    public void RegionPutsItsServerFirstAndAPortInUseStopsTheStart()
    {
        ProxyServer second = new ProxyServer();
        // The program's proxy already holds the news port, so the start stops after the hosts.
        SocketException error = Assert.Throws<SocketException>(() => second.StartListening(0, " US "));
        Assert.Equal(10048, error.ErrorCode);
        Assert.Matches("^[a-z2-9]{6,8}\\.us\\.nntp\\.norrinia\\.example$", second.PrimaryHost);
        Assert.EndsWith(".eu.nntp.norrinia.example", second.SecondaryHost);
    }

    [Fact]
    public void SpeedMeterAveragesOnlyItsLastSamples()
    {
        SpeedMeter meter = new SpeedMeter(3);
        Assert.Equal(0d, meter.Average);
        foreach (double sample in new[] { 100d, 1d, 2d, 6d })
        {
            meter.AddSample(sample);
        }
        Assert.Equal(3d, meter.Average);
    }
}
