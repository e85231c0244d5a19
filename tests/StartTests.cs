/*
 * Covers the first start of the program through its own entry point and the option tooltips of the
 * main window. The licence test clears the open windows, the jobs file and the stored settings. It
 * then runs the entry point twice, with a window timer working the licence dialog while the
 * message loop runs. The first run declines and the second accepts. The timer closes the main
 * window so that each run returns.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrateTro.WinRoboCopy;
using BrateTro.WinRoboCopy.Classes;
using Microsoft.Win32;
using Xunit;

namespace WinRoboCopy.Tests
{
    public class StartTests : WindowTest
    {
        [Fact]
        public void DecliningTheLicenceEndsTheProgramAndAcceptingItOpensTheMainWindow()
        {
            // a first start: no windows of earlier tests (their hidden Scripts windows refuse to close), no settings, no jobs
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            File.Delete(BrateTro.WinRoboCopy.App.Files.RoboJobsXml);
            // Deleting every value under the program's settings key makes the start look like a
            // first start, with the licence not yet accepted.
            using (var settings = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\WinRoboCopy"))
            {
                foreach (var name in settings.GetValueNames())
                {
                    settings.DeleteValue(name);
                }
            }
            var main = typeof(WinRoboCopyForm).Assembly.EntryPoint;
            var ticksOpen = 0;

            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var license = Application.OpenForms.OfType<License>().FirstOrDefault(f => f.Visible);
                if (license != null)
                {
                    Ui.Get<Button>(license, "declineButton").PerformClick();
                }
                var form = Application.OpenForms.OfType<WinRoboCopyForm>().FirstOrDefault(f => f.Visible);
                // At 50 ms per tick, 60 ticks is about three seconds: if declining opens the main
                // window anyway, it is closed so the run ends and the assertion below reports it.
                if (form != null && ++ticksOpen == 60)
                {
                    form.Close();
                }
            };
            timer.Start();
            main.Invoke(null, null);
            timer.Dispose();
            Assert.True(ticksOpen < 60, "the main window stayed open");
            Assert.False(RegistrySettings.LicenseAccepted);

            string[] listed = null;
            timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var license = Application.OpenForms.OfType<License>().FirstOrDefault(f => f.Visible);
                if (license != null)
                {
                    Ui.Get<Button>(license, "acceptButton").PerformClick();
                }
                var form = Application.OpenForms.OfType<WinRoboCopyForm>().FirstOrDefault(f => f.Visible);
                // The names are read only on a tick with no licence dialog, after it has been
                // accepted and the main window shows the jobs.
                if (form != null && license == null)
                {
                    listed = form.NameComboBox.Items.Cast<RoboJob>().Select(j => j.Name).ToArray();
                    form.Close();
                }
            };
            // One job written before the start shows that the accepted start loads the jobs file.
            File.WriteAllText(BrateTro.WinRoboCopy.App.Files.RoboJobsXml, "<?xml version=\"1.0\"?><ArrayOfRoboJob><RoboJob><Name>Backup</Name><Other></Other></RoboJob></ArrayOfRoboJob>");
            timer.Start();
            main.Invoke(null, null);
            timer.Dispose();
            Assert.True(RegistrySettings.LicenseAccepted);
            Assert.Equal(new[] { "Backup" }, listed);
        }

        [Fact]
        public void TheOptionsShowTheirTooltipsInRobocopysLanguage()
        {
            var form = Ui.OpenMainWindow();
            var toolTip = Ui.Get<ToolTip>(form, "toolTip");
            Assert.Equal("Copy subdirectories, but not empty ones.", toolTip.GetToolTip(Ui.Get<CheckBox>(form, "sCheckBox")));
            Assert.Equal("Wait time between retries, in seconds.", toolTip.GetToolTip(Ui.Get<NumericUpDown>(form, "wNumericUpDown")));
            // The status bar names the language the option texts are shown in.
            Assert.Equal("English", Ui.Get<ToolStripStatusLabel>(form, "languageToolStripStatusLabel").Text);
            form.Close();
        }
    }
}
