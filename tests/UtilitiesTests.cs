using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using App.PasswordGeneration;
using Formatting;
using IENd6v7K4C6Eo5mFVfs;
using Nntp;
using Utilities;
using Xunit;

public class UtilitiesTests
{
    const string Letters = "abcdefgijkmnopqrstwxyz", Digits = "23456789";

    /// <summary>A stream that hands out at most 3 bytes a Read, as a network stream may.</summary>
    class Dribble : MemoryStream
    {
        public Dribble(byte[] data) : base(data) { }
        public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 3));
    }

    // No zero bytes, so a byte left out or put in the wrong place shows.
    static byte[] Data(int length) => Enumerable.Range(0, length).Select(i => (byte)(i % 250 + 1)).ToArray();

    [Theory]
    [InlineData(10)]
    [InlineData(7)]
    public void ReadFullyFillsTheBufferAcrossShortReadsOrNamesTheBytesLeft(int available)
    {
        var buffer = new byte[10];
        var stream = new Dribble(Data(available));
        if (available == buffer.Length)
        {
            HttpHelper.ReadFully(stream, buffer);
            Assert.Equal(Data(10), buffer);
        }
        else
            Assert.Contains("with 3 bytes left", Assert.Throws<EndOfStreamException>(() => HttpHelper.ReadFully(stream, buffer)).Message);
    }

    // Exact fill at the start and after doubling, doubling twice with the probed byte kept,
    // a trimmed tail, and lengths below 1 falling back to a usable buffer.
    [Theory]
    [InlineData(8, 8)]
    [InlineData(20, 10)]
    [InlineData(25, 10)]
    [InlineData(8, 100)]
    [InlineData(5, 0)]
    public void ReadAllBytesSizedReturnsExactlyTheStream(int length, int initialLength)
    {
        Assert.Equal(Data(length), HttpHelper.ReadAllBytesSized(new Dribble(Data(length)), initialLength));
    }

    [Fact]
    public void ReadAllBytesReadsPastItsBuffer()
    {
        Assert.Equal(Data(70000), HttpHelper.ReadAllBytes(new MemoryStream(Data(70000))));
    }

    [Fact]
    public async Task PostFormPostsTheFormAndReturnsTheReplyTrimmedWithOneNewline()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using (var listener = new HttpListener())
        {
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
            var served = Task.Run(() =>
            {
                string request = null;
                for (int i = 0; i < 3; i++)
                {
                    var context = listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                        request = $"{context.Request.HttpMethod} {context.Request.ContentType} {reader.ReadToEnd()}";
                    var reply = System.Text.Encoding.ASCII.GetBytes("\r\n  ok 1 \r\n\r\n");
                    context.Response.ContentLength64 = reply.Length;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
                return request;
            });
            // Two connections serve a host at a time: each post must give its connection back.
            for (int post = 0; post < 3; post++)
            {
                var posted = Task.Run(() => HttpHelper.PostForm($"http://localhost:{port}/form", "a=1&b=x%20y"));
                Assert.Same(posted, await Task.WhenAny(posted, Task.Delay(5000)));
                Assert.Equal("ok 1\n", await posted);
            }
            Assert.Equal("POST application/x-www-form-urlencoded a=1&b=x%20y", await served);
        }
    }

    // Only the exact US region gets the US suffix; the prefix is 6-8 of StringSlicer's characters.
    [Theory]
    [InlineData("us.norrinia.example", ".us.nntp.norrinia.example")]
    [InlineData("eu.norrinia.example", ".eu.nntp.norrinia.example")]
    public void BuildNntpHostPutsARandomPrefixBeforeTheRegionSuffix(string region, string suffix)
    {
        string host = NntpHostResolver.BuildNntpHost(region);
        Assert.Matches("^[" + Letters + Digits + "]{6,8}" + Regex.Escape(suffix) + "$", host);
    }

    [Theory]
    [InlineData("abcdef.eu.nntp.norrinia.example", ".us.nntp.norrinia.example")]
    [InlineData("abcdef.us.nntp.norrinia.example", ".eu.nntp.norrinia.example")]
    public void SelectNntpHostSwitchesRegion(string current, string suffix)
    {
        Assert.EndsWith(suffix, NntpHostResolver.SelectNntpHost(current));
    }

    [Theory]
    [InlineData("eu.norrinia.example", "us.norrinia.example")]
    [InlineData("us.norrinia.example", "eu.norrinia.example")]
    public void SelectRegionHostSwitchesRegion(string region, string expected)
    {
        Assert.Equal(expected, NntpHostResolver.SelectRegionHost(region));
    }

    [Fact]
    public void GenerateRandomStringDrawsEveryLengthInRangeFromTheAlphabet()
    {
        var strings = Enumerable.Range(0, 200).Select(_ => StringSlicer.GenerateRandomString(6, 8)).ToList();
        Assert.Equal(new[] { 6, 7, 8 }, strings.Select(s => s.Length).Distinct().OrderBy(n => n));
        Assert.All(strings, s => Assert.Matches("^[" + Letters + Digits + "]+$", s));
    }

    [Theory]
    [InlineData(0, 5)]
    [InlineData(5, 0)]
    [InlineData(6, 5)]
    public void GenerateRandomStringGivesNullForBadBounds(int min, int max)
    {
        Assert.Null(StringSlicer.GenerateRandomString(min, max));
    }

    /// <summary>
    /// Each pair of positions holds one letter and one digit, and a group's characters do not
    /// repeat before all of them are used: 44 characters hold every letter once and the digits
    /// as two full rounds then 6 distinct ones. Either group may come first.
    /// </summary>
    [Fact]
    public void GeneratePasswordUsesEachGroupUpBeforeRepeating()
    {
        var firstIsDigit = new HashSet<bool>();
        for (int run = 0; run < 20; run++)
        {
            string password = StringSlicer.GeneratePassword(44);
            Assert.Equal(44, password.Length);
            for (int i = 0; i < 44; i += 2)
                Assert.Equal(1, password.Substring(i, 2).Count(char.IsDigit));
            firstIsDigit.Add(char.IsDigit(password[0]));
            Assert.Equal(Letters, new string(password.Where(char.IsLetter).OrderBy(c => c).ToArray()));
            string digits = new string(password.Where(char.IsDigit).ToArray());
            Assert.All(new[] { digits.Substring(0, 8), digits.Substring(8, 8), digits.Substring(16) },
                round => Assert.Equal(round.Length, round.Intersect(Digits).Count()));
        }
        Assert.Equal(2, firstIsDigit.Count);
    }

    // Today and the day before by whole date; the same day in another month or year is a date.
    [Theory]
    [InlineData(0, 0, "Today")]
    [InlineData(0, -1, "Yesterday")]
    [InlineData(0, 1, null)]
    [InlineData(-1, 0, null)]
    [InlineData(-1, -1, null)]
    public void DayNameIsTodayYesterdayOrTheDate(int months, int days, string expected)
    {
        DateTime date = DateTime.Now.Date.AddMonths(months).AddDays(days);
        var value = new DateValue(DateKind.Day, date.Year, (byte)date.Month, (byte)date.Day);
        Assert.Equal(expected ?? date.ToString("MMM dd     dddd"), value.Name);
    }

    [Theory]
    [InlineData(DateKind.SingleDay, 14, "MMM dd     dddd")]
    [InlineData(DateKind.Month, 0, "MMM yyyy")]
    public void DateAndMonthNamesUseTheirFormats(DateKind kind, byte day, string format)
    {
        Assert.Equal(new DateTime(2023, 2, Math.Max(day, (byte)1)).ToString(format), new DateValue(kind, 2023, 2, day).Name);
    }

    [Theory]
    [InlineData(0L, "0.00 MB")]
    [InlineData(1023L, "1023 Bytes")]
    [InlineData(1024L, "1.00 KB")]
    [InlineData(1048575L, "1024.00 KB")]
    [InlineData(1048576L, "1.00 MB")]
    [InlineData(1073741824L, "1.00 GB")]
    [InlineData(1099511627775L, "1024.00 GB")]
    [InlineData(1099511627776L, "1.00 TB")]
    public void ValueFormatsBytesInTheirUnit(long bytes, string expected)
    {
        var value = new DateValue(DateKind.Day, 2020, 1, 1, bytes);
        Assert.Equal(expected.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), value.Value);
    }

    [Fact]
    public void EnsureDirectoryCreatesTheMissingParentFolders()
    {
        string root = Path.Combine(Path.GetTempPath(), "utiltests-" + Guid.NewGuid().ToString("N"));
        string file = Path.Combine(root, "a", "b", "c.txt");
        try
        {
            DirectoryEnsurer.EnsureDirectory(file);
            Assert.True(Directory.Exists(Path.Combine(root, "a")));
            Assert.False(File.Exists(file));
        }
        finally
        {
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }
    }

    [Theory]
    [InlineData("")]
    [InlineData("c.txt")]
    public void EnsureDirectoryDoesNothingWithoutAFolder(string path)
    {
        Assert.Null(Record.Exception(() => DirectoryEnsurer.EnsureDirectory(path)));
    }
}
