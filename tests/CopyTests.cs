/*
 * Runs xUnit tests against the main window with real folders under a fresh temp root: each test
 * gets a source tree of a.txt ("first") and sub/b.bin (3,000,000 zero bytes), no saved jobs file,
 * and a job named "Copy" pointing from that tree to a not-yet-created "to" folder. Each test sets
 * window fields, starts a run through the Ui helper and checks the files on disk, the output text
 * and the window's progress fields. Dispose closes the window and deletes the whole root, so
 * nothing carries over to the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrateTro.WinRoboCopy;
using BrateTro.WinRoboCopy.Classes;
using Xunit;

namespace WinRoboCopy.Tests
{
    public class CopyTests : WindowTest, IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so every test gets its own root directory.
        /// </summary>
        readonly string _root = Path.Combine(Path.GetTempPath(), "copy-" + Guid.NewGuid().ToString("N"));
        readonly string _from;
        readonly string _to;
        readonly WinRoboCopyForm _form;

        public CopyTests()
        {
            _from = Path.Combine(_root, "from");
            _to = Path.Combine(_root, "to");
            Directory.CreateDirectory(Path.Combine(_from, "sub"));
            File.WriteAllText(Path.Combine(_from, "a.txt"), "first");
            // The size 3,000,000 is what the test expects back as "3,000,000" in the file size
            // box.
            File.WriteAllBytes(Path.Combine(_from, "sub", "b.bin"), new byte[3000000]);
            // The jobs file is deleted before the window opens, so each test starts with no saved
            // jobs.
            File.Delete(BrateTro.WinRoboCopy.App.Files.RoboJobsXml);
            _form = Ui.OpenMainWindow();
            _form.NameComboBox.Text = "Copy";
            _form.FromTextBox.Text = _from;
            _form.ToTextBox.Text = _to;
        }

        public void Dispose()
        {
            _form.Close();
            Directory.Delete(_root, true);
        }

        string Output
        {
            get { return _form.OutputTextBox.Text; }
        }

        [Fact]
        public void ATreeIsCopiedWithItsOutputAndProgress()
        {
            // RoboCount is read before the run because one run must raise it by exactly one.
            var count = RegistrySettings.RoboCount;
            Ui.Get<CheckBox>(_form, "sCheckBox").Checked = true;
            Ui.RoboCopy(_form);
            Assert.Equal("first", File.ReadAllText(Path.Combine(_to, "a.txt")));
            Assert.Equal(3000000, new FileInfo(Path.Combine(_to, "sub", "b.bin")).Length);
            Assert.Contains("ROBOCOPY     ::     Robust File Copy for Windows", Output);
            Assert.Contains("New File", Output);
            Assert.Contains("sub", _form.CurrentDirectoryTextBox.Text);
            Assert.Equal("b.bin", _form.CurrentFileTextBox.Text);
            Assert.Equal("3,000,000", _form.FileSizeTextBox.Text);
            Assert.Equal(100, _form.FileProgressBar.Value);
            Assert.Equal(1, _form.DirectoryProgressBar.Value);
            Assert.Equal(count + 1, RegistrySettings.RoboCount);
            Assert.Equal(string.Format("RoboCount: {0}", count + 1), _form.RoboCountToolStripStatusLabel.Text);
            Assert.StartsWith("WinRoboCopy [", _form.Text);
        }

        [Fact]
        public void EachValidationMessageStopsTheRun()
        {
            // In each case only one field is wrong, so each run must stop with that one message;
            // the last case fails only on /MON.
            var cases = new[]
            {
                new { From = "", To = _to, Files = "*.*", Other = "", Message = "From directory not specified..." },
                new { From = _from + "-missing", To = _to, Files = "*.*", Other = "", Message = "From directory not found..." },
                new { From = _from, To = "", Files = "*.*", Other = "", Message = "To directory not specified..." },
                new { From = _from, To = _to, Files = "", Other = "", Message = "No files specified." },
                new { From = _from, To = _to, Files = "*.*", Other = "/MON:1", Message = "The /MON option is not supported" }
            };
            foreach (var test in cases)
            {
                _form.FromTextBox.Text = test.From;
                _form.ToTextBox.Text = test.To;
                _form.FilesTextBox.Text = test.Files;
                _form.OtherTextBox.Text = test.Other;
                Ui.Click(_form, "roboCopyButton", "OK");
                Assert.Contains(test.Message, Ui.Dialogs.Last());
            }
            Assert.Equal("*.*", _form.FilesTextBox.Text);
            // None of the five attempts may create the destination or write any output.
            Assert.False(Directory.Exists(_to));
            Assert.Equal("", Output);
        }

        [Fact]
        public void MirWarnsAndThenMirrors()
        {
            _form.OtherTextBox.Text = "/MIR";
            // Cancel on the /MIR warning must stop the run before anything is copied; the second
            // run below answers OK.
            Ui.Click(_form, "roboCopyButton", "Cancel");
            Assert.Contains("You are using the /MIR robocopy option.", Ui.Dialogs.Last());
            Assert.False(Directory.Exists(_to));

            // A file that is only in the destination must be listed as *EXTRA File and deleted,
            // because /MIR turns on /PURGE.
            Directory.CreateDirectory(_to);
            File.WriteAllText(Path.Combine(_to, "only-in-to.txt"), "extra");
            Ui.RoboCopy(_form, "OK");
            Assert.False(File.Exists(Path.Combine(_to, "only-in-to.txt")));
            Assert.True(File.Exists(Path.Combine(_to, "sub", "b.bin")));
            Assert.Contains("*EXTRA File", Output);
        }

        [Fact]
        public void ALogOptionGetsTee()
        {
            var log = Path.Combine(_root, "robocopy.log");
            _form.OtherTextBox.Text = "/LOG:" + log;
            Ui.RoboCopy(_form);
            // /TEE must be added to a /LOG option, because with a log file and no /TEE robocopy
            // writes only to the log and the window would show nothing.
            Assert.Equal("/LOG:" + log + " /TEE", _form.OtherTextBox.Text);
            Assert.Contains("a.txt", File.ReadAllText(log));
            Assert.Contains("a.txt", Output);
        }

        [Fact]
        public void StopDuringALongCopyShowsCanceled()
        {
            // A folder named a.txt in the destination makes the copy of a.txt fail, so the error
            // and retry lines appear, 1 second apart with /R:60 /W:1.
            Directory.CreateDirectory(Path.Combine(_to, "a.txt"));
            _form.OtherTextBox.Text = "/R:60 /W:1";
            // Stop is clicked as the retry shows, while the copy thread waits for the window to take its output.
            var stopped = false;
            // The handler runs on every change to the output; the flag makes sure Stop is clicked
            // only once.
            EventHandler stopWhileWaiting = (s, e) =>
            {
                if (!stopped && Output.Contains("Waiting 1 seconds"))
                {
                    stopped = true;
                    Ui.Get<Button>(_form, "stopButton").PerformClick();
                }
            };
            _form.OutputTextBox.TextChanged += stopWhileWaiting;
            Ui.RoboCopy(_form);
            _form.OutputTextBox.TextChanged -= stopWhileWaiting;
            Assert.Matches(@"\d{4}/\d\d/\d\d \d\d:\d\d:\d\d ERROR \d+ \(0x[0-9A-F]{8}\) Copying File", Output);
            Assert.Contains("Canceled", Output);
        }

        [Fact]
        public void WithLoggingOnTheOutputIsLogged()
        {
            var roboLog = new LogFile(BrateTro.WinRoboCopy.App.Files.RoboLog).FileName;
            if (File.Exists(roboLog))
            {
                File.Delete(roboLog);
            }
            Ui.Get<CheckBox>(_form, "loggingCheckBox").Checked = true;
            Ui.RoboCopy(_form);
            Ui.Get<CheckBox>(_form, "loggingCheckBox").Checked = false;
            Assert.Contains("Robust File Copy for Windows", File.ReadAllText(roboLog));
            Assert.Contains("a.txt", File.ReadAllText(roboLog));
            // A UNC log name must also get the lowercase robolog_ prefix.
            Assert.StartsWith(@"\\server\share\robolog_", new LogFile(@"\\server\share\RoboLog").FileName);
        }
    }
}
