using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Events2;
using Reporting;
using Xunit;

public class CrashReporterTests
{
    [Theory]
    [InlineData(DialogResult.Yes)]
    [InlineData(DialogResult.No)]
    public void ReportAsksTheUserThenRaisesItsEvents(DialogResult answer)
    {
        var crash = new InvalidOperationException("boom");
        var reporter = new CrashReporter();
        var raised = new List<string>();
        CrashReporter.CrashEventHandler record(string name) => (s, e) =>
        {
            Assert.Same(crash, e.Exception);
            Assert.Equal(answer == DialogResult.Yes, e.SubmitReport);
            raised.Add(name);
        };
        reporter.MessageRequested += record("message");
        reporter.UploadRequested += record("upload");
        reporter.LogRequested += record("log");

        // The user answers the question.
        using (var user = new Timer { Interval = 100 })
        {
            user.Tick += (s, e) =>
            {
                foreach (Form question in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (question.GetType().Name == "MessageBoxForm")
                    {
                        question.DialogResult = answer;
                    }
                }
            };
            user.Start();
            reporter.Report(crash);
        }
        Assert.Equal(new[] { "message", "upload", "log" }, raised);
    }
}
