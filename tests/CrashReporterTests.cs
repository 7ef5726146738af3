using System;
using System.Collections.Generic;
using Events2;
using Reporting;
using Xunit;

public class CrashReporterTests
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ReportAsksTheUserThenRaisesItsEvents(bool answer)
    {
        var crash = new InvalidOperationException("boom");
        var reporter = new CrashReporter();
        reporter.askUser = e => { Assert.Same(crash, e); return answer; };
        var raised = new List<string>();
        CrashReporter.CrashEventHandler record(string name) => (s, e) =>
        {
            Assert.Same(crash, e.Exception);
            Assert.Equal(answer, e.SubmitReport);
            raised.Add(name);
        };
        reporter.MessageRequested += record("message");
        reporter.UploadRequested += record("upload");
        reporter.LogRequested += record("log");

        reporter.Report(crash);
        Assert.Equal(new[] { "message", "upload", "log" }, raised);
    }
}
