using System;
using System.Collections.Generic;
using Events2;
using Reporting;
using Xunit;

public class CrashReporterTests
{
    [Fact]
    public void ReportAsksTheUserThenRaisesItsEvents()
    {
        var crash = new InvalidOperationException("boom");
        var reporter = new CrashReporter();
        reporter.askUser = e => { Assert.Same(crash, e); return true; };
        var raised = new List<string>();
        CrashReporter.CrashEventHandler record(string name) => (s, e) =>
        {
            Assert.Same(crash, e.Exception);
            Assert.True(e.SubmitReport);
            raised.Add(name);
        };
        reporter.MessageRequested += record("message");
        reporter.UploadRequested += record("upload");
        reporter.LogRequested += record("log");

        reporter.Report(crash);
        Assert.Equal(new[] { "message", "upload", "log" }, raised);
    }
}
