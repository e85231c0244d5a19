/*
 * Checks that each feature-service call reaches the service and records the requests it sends.
 * Each request is written as one line of the file named by FEATURE_SERVICE_RECORD, and the tests
 * poll that file while pumping window messages, because the calls send in the background. One test
 * runs the program's own entry point and drives it from a window timer. That run spoils the jobs
 * file, saves, and follows the resulting exception through the log, the exception counter and the
 * report window's send button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using BrateTro.WinRoboCopy;
using BrateTro.WinRoboCopy.App;
using BrateTro.WinRoboCopy.Classes;
using Xunit;

namespace WinRoboCopy.Tests
{
    /// <summary>Runs with the feature service stand-in that stubs/env.sh starts as the http proxy.</summary>
    public class FeatureServiceTests : WindowTest
    {
        /// <summary>
        /// Holds the path of the file that receives one line per request the service got.
        /// </summary>
        static readonly string Record = Environment.GetEnvironmentVariable("FEATURE_SERVICE_RECORD");

        static string[] Requests()
        {
            // An empty array stands for "nothing sent yet" until the first request creates the
            // file.
            return File.Exists(Record) ? File.ReadAllLines(Record) : new string[0];
        }

        static string WaitForRequest(params string[] parts)
        {
            string found = null;
            // Returns the first recorded line that contains every given fragment; WaitFor fails
            // the test if none turns up within 20 seconds.
            Ui.WaitFor(() => (found = Requests().FirstOrDefault(r => parts.All(r.Contains))) != null, 20);
            return found;
        }

        static string Field(string name, string value)
        {
            // Gives the "name": "value" form in which a field appears in a recorded request, for
            // example Field("m", "feature") gives "m": "feature".
            return string.Format("\"{0}\": \"{1}\"", name, value);
        }

        [Fact]
        public void EachCallReachesTheServiceWithTheInstallationAndVersion()
        {
            var id = Field("i", Program.InstallationId);
            var version = Field("v", FeatureService.CurrentVersion);
            FeatureService.FeatureUsed(FeatureService.FeatureAbout, "some data");
            WaitForRequest(Field("m", "feature"), id, version, Field("f", FeatureService.FeatureAbout), Field("d", "some data"));

            var value = Guid.NewGuid().ToString("N");
            FeatureService.InstallationAttribute("TestAttribute", value);
            WaitForRequest(Field("m", "option"), id, Field("a", "TestAttribute"), Field("v", value));
            // The attribute is also kept as a setting under its own name, written after the call
            // returns, so that too is waited for.
            Ui.WaitFor(() => Utility.GetRegSetting("TestAttribute") == value);

            Assert.True(FeatureService.GetProductInfo().Success);
            WaitForRequest(Field("m", "currentversion"), id, version);

            var message = Guid.NewGuid().ToString("N");
            FeatureService.ReportException(new InvalidOperationException(message, new ArgumentException("inner " + message)));
            var outer = WaitForRequest(Field("m", "exceptionReport"), Field("me", message), Field("t", "System.InvalidOperationException"), id, version);
            // Skips the 6 characters of "e": " and takes the 36 characters of the outer report's e
            // value.
            var key = outer.Substring(outer.IndexOf("\"e\": \"", StringComparison.Ordinal) + 6, 36);
            // The inner exception is sent as its own report, whose p field carries the outer
            // report's e value, which links the two.
            WaitForRequest(Field("m", "exceptionReport"), Field("me", "inner " + message), Field("p", key));
        }

        [Fact]
        public void NothingIsSentWhenTheServiceIsNotAllowed()
        {
            Utility.SetRegSetting("AllowFeatureService", false);
            try
            {
                var value = Guid.NewGuid().ToString("N");
                FeatureService.FeatureUsed(FeatureService.FeatureAbout, value);
                FeatureService.InstallationAttribute("TestAttribute", value);
                // Gives any background send a second to reach the service before the record is
                // checked for the unique value.
                Ui.Pump(1000);
                Assert.DoesNotContain(Requests(), r => r.Contains(value));
            }
            finally
            {
                // Restored in finally, so a failing assertion does not leave later tests with the
                // service switched off.
                Utility.SetRegSetting("AllowFeatureService", true);
            }
        }

        [Fact]
        public void AnExceptionOnTheWindowsThreadIsLoggedCountedAndReported()
        {
            // Windows left by earlier tests are disposed, so the program's entry point starts with
            // no open forms.
            foreach (var open in Application.OpenForms.Cast<Form>().ToList())
            {
                open.Dispose();
            }
            var exceptionLog = new LogFile(BrateTro.WinRoboCopy.App.Files.ExceptionLog).FileName;
            // Read before the run so the test can expect the counter to rise by exactly one.
            var count = Utility.GetRegSettingInt("ExceptionCounter");
            File.Delete(BrateTro.WinRoboCopy.App.Files.RoboJobsXml);
            var results = new List<string>();
            var timer = new Timer { Interval = 50 };
            // The timer runs on the window thread while the entry point's message loop is running,
            // and it moves through the steps by the count in results: 0 starts the save, 1 means
            // the first report window is open, and 3 closes the main window so the entry point
            // returns.
            timer.Tick += (s, e) =>
            {
                var main = Application.OpenForms.OfType<WinRoboCopyForm>().FirstOrDefault(f => f.Visible);
                var report = Application.OpenForms.OfType<ExceptionReportingForm>().FirstOrDefault(f => f.Visible);
                if (report != null)
                {
                    // Main, run by earlier tests too, has added its handler once a run: the report comes once for each
                    if (results.Count == 1)
                    {
                        var proxy = WebRequest.DefaultWebProxy;
                        // Sending through this proxy cannot succeed, so the first click shows the
                        // failure text; the old proxy is then put back and the second click sends.
                        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
                        Ui.Get<Button>(report, "sendButton").PerformClick();
                        results.Add(Ui.Get<Label>(report, "sendResultLabel").Text);
                        WebRequest.DefaultWebProxy = proxy;
                        Ui.Get<Button>(report, "sendButton").PerformClick();
                        results.Add(Ui.Get<Label>(report, "sendResultLabel").Text);
                    }
                    Ui.Get<Button>(report, "closeButton").PerformClick();
                }
                else if (main != null && results.Count == 0 && !Application.OpenForms.OfType<License>().Any())
                {
                    // the jobs file is spoilt while the window is open; saving reads it first
                    File.WriteAllText(BrateTro.WinRoboCopy.App.Files.RoboJobsXml, "this is not XML");
                    main.NameComboBox.Text = "Crash";
                    results.Add("clicked");
                    // BeginInvoke makes the click run later from the message loop, not inside the
                    // timer tick.
                    main.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            Ui.Get<Button>(main, "saveButton").PerformClick();
                        }
                        catch (Exception ex)
                        {
                            // as the window's message dispatch does with an exception from a real click
                            Application.OnThreadException(ex);
                        }
                    }));
                }
                else if (main != null && results.Count == 3)
                {
                    main.Close();
                }
            };
            timer.Start();
            Ui.Answering(() => typeof(WinRoboCopyForm).Assembly.EntryPoint.Invoke(null, null));
            timer.Dispose();
            File.Delete(BrateTro.WinRoboCopy.App.Files.RoboJobsXml);

            Assert.Equal(3, results.Count);
            // results[0] is "clicked"; the next two are the send results, failure first and then
            // success.
            Assert.StartsWith("The exception report could not be sent", results[1]);
            Assert.Equal("The exception report was sent. Thank you.", results[2]);
            WaitForRequest(Field("m", "exceptionReport"), Field("t", "System.InvalidOperationException"));
            WaitForRequest(Field("m", "option"), Field("a", "ExceptionCounter"), Field("v", (count + 1).ToString()));
            Assert.Contains("Application Crash", File.ReadAllText(exceptionLog));
            Assert.Contains("Type = System.Xml.XmlException", File.ReadAllText(exceptionLog));
        }
    }
}
