using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Hosting;
using w;
using Xic6S5RokEjquUbCm5R;
using Xunit;

public class AppHostTests
{
    /// <summary>
    /// The second process: "channel NAME words..." sends the words on the channel, "instance NAME
    /// words..." sends them as the arguments of the instance of that name.
    /// </summary>
    public static void Main(string[] args)
    {
        var host = new AppHost();
        string[] words = args.Skip(2).ToArray();
        if (args[0] == "instance")
        {
            host.GetInstanceManager().Register(args[1]);
            host.GetInstanceManager().GetInstance(args[1]).SendArguments(words);
        }
        else
        {
            host.GetChannels().Get(args[1]).Send(words);
        }
    }

    [Theory]
    [InlineData("channel")]
    [InlineData("instance")]
    public void MessageOfASecondProcessArrivesOnTheWindowThread(string how)
    {
        using (var form = new Form())
        {
            var host = new AppHost();
            host.AssignHandle(form.Handle);
            string channel = "Test" + how;
            host.GetChannels().Add(channel);
            CopyDataReceivedEventArgs received = null;
            int thread = -1;
            host.DataReceived += (s, e) => { received = e; thread = Thread.CurrentThread.ManagedThreadId; };

            var start = new ProcessStartInfo("mono", $"\"{new Uri(typeof(AppHostTests).Assembly.CodeBase).LocalPath}\" {how} {channel} -server news.example") { UseShellExecute = false };
            using (Process.Start(start))
            {
                var watch = Stopwatch.StartNew();
                while (received == null && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            Assert.NotNull(received);
            Assert.Equal(channel, received.GetChannelName());
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
            Assert.Equal("news.example", new CommandLineParser((string[])received.GetData()).GetValue("server"));
        }
    }

    [Fact]
    public void SendingWhenTheListeningProcessHasGoneDoesNothing()
    {
        var gone = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        gone.Start();
        int port = ((System.Net.IPEndPoint)gone.LocalEndpoint).Port;
        gone.Stop();
        using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(AppHost.RegistryKey))
            key.SetValue("TestGone", port);
        new AppHost().GetInstanceManager().GetInstance("TestGone").SendArguments(new[] { "-server", "a" });
    }

    [Theory]
    [InlineData("-server a", "a")]
    [InlineData("x /server a", "a")]
    [InlineData("a -server", null)]
    public void CommandLineParserGivesTheWordAfterTheOption(string line, string expected)
    {
        Assert.Equal(expected, new CommandLineParser(line.Split(' ')).GetValue("server"));
    }
}
