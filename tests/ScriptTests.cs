/*
 * Exercises the pre- and post-copy scripts that run around a real robocopy run, along with their
 * variables and how they go with jobs. Each test gets a fresh temporary tree whose folder name has
 * a space, with one file under from. The main window starts from an empty jobs file with From and
 * To pointing into that tree, and its Scripts window is opened and fetched from the form. Scripts
 * writes the two script boxes, and Ui.RoboCopy runs the copy and waits, answering any dialogs. The
 * test then reads the output box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrateTro.WinRoboCopy;
using BrateTro.WinRoboCopy.Classes;
using Xunit;

namespace WinRoboCopy.Tests
{
    public class ScriptTests : WindowTest, IDisposable
    {
        /// <summary>
        /// The space in the folder name makes every path in the tree need quoting, which
        /// TheVariablesShowTheFromPathQuoted checks.
        /// </summary>
        readonly string _root = Path.Combine(Path.GetTempPath(), "scripts " + Guid.NewGuid().ToString("N"));
        readonly WinRoboCopyForm _form;
        readonly ScriptsForm _scriptsForm;

        public ScriptTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "from"));
            File.WriteAllText(Path.Combine(_root, "from", "a.txt"), "a");
            File.Delete(BrateTro.WinRoboCopy.App.Files.RoboJobsXml);
            _form = Ui.OpenMainWindow();
            _form.NameComboBox.Text = "Scripts";
            _form.FromTextBox.Text = Path.Combine(_root, "from");
            _form.ToTextBox.Text = Path.Combine(_root, "to");
            Ui.Click(_form, "scriptsButton");
            // The Scripts window is kept in a field of the main window, so it is read by
            // reflection after the button has opened it.
            _scriptsForm = Ui.Get<ScriptsForm>(_form, "_scriptsForm");
        }

        public void Dispose()
        {
            // The Scripts window is disposed explicitly before the main window closes.
            _scriptsForm.Dispose();
            _form.Close();
            Directory.Delete(_root, true);
        }

        void Scripts(string pre, string post)
        {
            Ui.Get<TextBox>(_scriptsForm, "preRoboCopyScriptTextBox").Text = pre;
            Ui.Get<TextBox>(_scriptsForm, "postRoboCopyScriptTextBox").Text = post;
        }

        [Fact]
        public void TheScriptsRunAroundTheCopy()
        {
            // The two variables are replaced by the From folder's name and its parent path, so the
            // first script is expected to print "from in" followed by the root path.
            Scripts("echo @RoboCopyFromFolderName in @RoboCopyFromParentPath", "echo post-copy done");
            Ui.RoboCopy(_form);
            var output = _form.OutputTextBox.Text;
            var order = new[]
            {
                "Executing Pre-RoboCopy Script (1 line)", "from in " + _root, "Pre-RoboCopy Script Executed Successfully",
                "Robust File Copy for Windows", "Executing Post-RoboCopy Script (1 line)", "post-copy done", "Post-RoboCopy Script Executed Successfully"
            };
            // Each text must be found at or after the position where the previous one was found; a
            // missing text gives -1, which fails the check.
            var at = 0;
            foreach (var text in order)
            {
                Assert.True(output.IndexOf(text, at, StringComparison.Ordinal) >= at, text + " missing in order:\n" + output);
                at = output.IndexOf(text, at, StringComparison.Ordinal);
            }
            Assert.True(File.Exists(Path.Combine(_root, "to", "a.txt")));
        }

        [Fact]
        public void OutputOnStandardErrorStopsTheJob()
        {
            // 1>&2 sends the echo to standard error, and any output there counts as a failed
            // script.
            Scripts("echo something failed 1>&2", "");
            Ui.RoboCopy(_form, "OK");
            // The error dialog is answered OK, and its text is the newest entry in Ui.Dialogs.
            Assert.Contains("Error executing Pre-RoboCopy script.", Ui.Dialogs[Ui.Dialogs.Count - 1]);
            Assert.Contains("something failed", _form.OutputTextBox.Text);
            Assert.Contains("Error executing Pre-RoboCopy script.", _form.OutputTextBox.Text);
            Assert.DoesNotContain("Robust File Copy", _form.OutputTextBox.Text);
            // The copy never starts, so the To folder is not created.
            Assert.False(Directory.Exists(Path.Combine(_root, "to")));
        }

        [Fact]
        public void RoboCopyOnANewNameRunsThatJobsOwnScriptsAndKeepsItShown()
        {
            Scripts("", "echo post-first");
            Ui.Click(_form, "saveButton");
            _form.NameComboBox.Text = "Music";
            // The new name is not saved, yet the run uses the scripts now in the window and not
            // those saved under Scripts.
            Scripts("echo music-pre", "");
            Ui.RoboCopy(_form);
            Assert.Contains("music-pre", _form.OutputTextBox.Text);
            Assert.DoesNotContain("post-first", _form.OutputTextBox.Text);
            Assert.Equal("Music", _form.NameComboBox.Text);
        }

        [Fact]
        public void TheVariablesShowTheFromPathQuoted()
        {
            // Paths are shown in quotes, while the folder name and the root are shown without
            // them.
            Assert.Equal(" = \"" + _root + "/from\"", Ui.Get<Label>(_scriptsForm, "fromPathVariableLabel").Text);
            Assert.Equal(" = \"" + _root + "\"", Ui.Get<Label>(_scriptsForm, "fromParentPathVariableLabel").Text);
            Assert.Equal(" = from", Ui.Get<Label>(_scriptsForm, "fromFolderNameVariableLabel").Text);
            Assert.Equal(" = /", Ui.Get<Label>(_scriptsForm, "fromRootVariableLabel").Text);
            _form.ToTextBox.Text = "";
            // With no To path the variable shows a prompt in place of a value.
            Assert.Equal(" = {select To directory to see variable value}", Ui.Get<Label>(_scriptsForm, "toPathVariableLabel").Text);
        }

        [Fact]
        public void AChosenJobBringsItsScriptsAndUnsavedEditsAreConfirmed()
        {
            Scripts("echo first", "echo after");
            Ui.Click(_form, "saveButton");
            _form.NameComboBox.Text = "Other";
            Scripts("echo other", "");
            Ui.Click(_form, "saveButton");
            var jobs = _form.NameComboBox.Items.Cast<RoboJob>().ToList();
            _form.NameComboBox.SelectedItem = jobs.First(j => j.Name == "Scripts");
            Assert.Equal("echo first", _scriptsForm.PreRoboCopyScript);
            Assert.Equal("echo after", _scriptsForm.PostRoboCopyScript);

            Scripts("echo edited", "");
            // Answering No keeps the unsaved edits in the Scripts window.
            Ui.Answering(() => _form.NameComboBox.SelectedItem = jobs.First(j => j.Name == "Other"), "No");
            Assert.Contains("The scripts have changes that are not saved.", Ui.Dialogs.Last());
            Assert.Equal("echo edited", _scriptsForm.PreRoboCopyScript);
            // The selection is cleared first so that choosing Other again is a change of selection
            // and the question comes again.
            _form.NameComboBox.SelectedItem = null;
            Ui.Answering(() => _form.NameComboBox.SelectedItem = jobs.First(j => j.Name == "Other"), "Yes");
            // Answering Yes replaces the edits with the chosen job's saved scripts.
            Assert.Equal("echo other", _scriptsForm.PreRoboCopyScript);
        }

        [Fact]
        public void TheScriptsWindowKeepsItsSizeAndItsHelpReachesTheBrowser()
        {
            var record = Environment.GetEnvironmentVariable("XDG_OPEN_RECORD");
            // OnClick is protected, so it is invoked through reflection; the browser call is seen
            // through the file named by XDG_OPEN_RECORD.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ui.Get<LinkLabel>(_scriptsForm, "helpLinkLabel"), new object[] { EventArgs.Empty });
            Ui.WaitFor(() => File.Exists(record) && File.ReadAllText(record).Contains("http://help.example/projects/winrobocopy/scripts"));

            _scriptsForm.Size = new Size(500, 450);
            // The pump lets the window handle the resize before a new main window opens.
            Ui.Pump(100);
            var form = Ui.OpenMainWindow();
            Ui.Click(form, "scriptsButton");
            var scriptsForm = Ui.Get<ScriptsForm>(form, "_scriptsForm");
            Assert.Equal(new Size(500, 450), scriptsForm.Size);
            // A new main window's Scripts window opens at the saved size, with its left edge at
            // the main window's right edge.
            Assert.Equal(form.Right, scriptsForm.Left);
            scriptsForm.Dispose();
            form.Close();
        }
    }
}
