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
    /// words..." sends them as the arguments of the instance of that name, "ask NAME" listens on
    /// the channel, sends 0 on it and exits with the first number that arrives.
    /// </summary>
    public static void Main(string[] args)
    {
        var host = new AppHost();
        string[] words = args.Skip(2).ToArray();
        if (args[0] == "ask")
        {
            using (var form = new Form())
            {
                host.AssignHandle(form.Handle);
                host.GetChannels().Add(args[1]);
                host.DataReceived += (s, e) => { Environment.ExitCode = (int)e.GetData(); Application.ExitThread(); };
                host.GetChannels().Get(args[1]).Send(0);
                Application.Run();
            }
        }
        else if (args[0] == "instance")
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

            using (StartSecondProcess($"{how} {channel} -server news.example"))
            {
                PumpWhile(() => received == null);
            }
            Assert.NotNull(received);
            Assert.Equal(channel, received.GetChannelName());
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
            Assert.Equal("news.example", new CommandLineParser((string[])received.GetData()).GetValue("server"));
        }
    }

    private static Process StartSecondProcess(string arguments)
    {
        return Process.Start(new ProcessStartInfo("mono", $"\"{new Uri(typeof(AppHostTests).Assembly.CodeBase).LocalPath}\" {arguments}") { UseShellExecute = false });
    }

    private static void PumpWhile(Func<bool> waiting)
    {
        var watch = Stopwatch.StartNew();
        while (waiting() && watch.Elapsed < TimeSpan.FromSeconds(30))
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void AnAnswerReachesAProcessListeningOnTheChannelItAnswers()
    {
        using (var form = new Form())
        {
            var host = new AppHost();
            host.AssignHandle(form.Handle);
            host.GetChannels().Add("TestAsk");
            host.DataReceived += (s, e) => host.GetChannels().Get("TestAsk").Send((int)e.GetData() + 1);
            using (Process asker = StartSecondProcess("ask TestAsk"))
            {
                PumpWhile(() => !asker.HasExited);
                if (!asker.HasExited)
                {
                    asker.Kill();
                }
                asker.WaitForExit();
                Assert.Equal(1, asker.ExitCode);
            }
        }
    }

    [Fact]
    public void SendingWhenTheListeningProcessHasGoneDoesNothing()
    {
        var gone = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        gone.Start();
        int port = ((System.Net.IPEndPoint)gone.LocalEndpoint).Port;
        gone.Stop();
        using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(AppHost.RegistryKey + "\\TestGone"))
        {
            key.SetValue("gone", port);
        }
        new AppHost().GetInstanceManager().GetInstance("TestGone").SendArguments(new[] { "-server", "a" });
        using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(AppHost.RegistryKey + "\\TestGone"))
        {
            Assert.Empty(key.GetValueNames());
        }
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
