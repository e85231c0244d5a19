/*
 * Exercises dropping file-manager items onto the main window's text boxes, using a fresh temporary
 * tree with one folder and two files, one of whose names contains a space. Each test builds
 * file-drop data with Names and passes it through Drop, which raises DragEnter and, only if that
 * allowed an effect, DragDrop. The tests then check which effect was allowed and what text ended
 * up in the From, Files and xd boxes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrateTro.WinRoboCopy;
using Xunit;

namespace WinRoboCopy.Tests
{
    public class DragDropTests : WindowTest, IDisposable
    {
        /// <summary>
        /// The Guid gives each test instance its own folder, and xUnit builds a new instance for
        /// every test, so no test sees files left by another.
        /// </summary>
        readonly string _root = Path.Combine(Path.GetTempPath(), "drop-" + Guid.NewGuid().ToString("N"));
        readonly WinRoboCopyForm _form;

        public DragDropTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "photos"));
            File.WriteAllText(Path.Combine(_root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(_root, "my notes.txt"), "b");
            // With no jobs file the window opens with no saved job, so From starts empty, which
            // ADropWithoutFileNamesIsRefused relies on.
            File.Delete(BrateTro.WinRoboCopy.App.Files.RoboJobsXml);
            _form = Ui.OpenMainWindow();
        }

        public void Dispose()
        {
            _form.Close();
            // The delete is recursive because the tree holds a folder and files.
            Directory.Delete(_root, true);
        }

        /// <summary>Sends a box the drag events that a drop from a file manager raises; returns the effect DragEnter allowed.</summary>
        static DragDropEffects Drop(Control box, IDataObject data)
        {
            // The handlers are protected, so they are reached through reflection; DragEnter starts
            // with no effect, and the handler must set one to accept the drop.
            var enter = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Link, DragDropEffects.None);
            typeof(Control).GetMethod("OnDragEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { enter });
            if (enter.Effect != DragDropEffects.None)
            {
                // The drop event carries the effect DragEnter chose, as a real drop carries the
                // accepted effect.
                var drop = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Link, enter.Effect);
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { drop });
            }
            return enter.Effect;
        }

        static IDataObject Names(params string[] names)
        {
            var data = new DataObject();
            data.SetData(DataFormats.FileDrop, names);
            return data;
        }

        [Fact]
        public void AFolderDroppedOnFromSetsFrom()
        {
            // A folder is accepted as a link and its full path replaces From.
            Assert.Equal(DragDropEffects.Link, Drop(_form.FromTextBox, Names(Path.Combine(_root, "photos"))));
            Assert.Equal(Path.Combine(_root, "photos"), _form.FromTextBox.Text);
        }

        [Fact]
        public void FilesDroppedOnFilesAddTheirNamesAndSetFrom()
        {
            _form.FilesTextBox.Text = "*.*";
            // The dropped names replace the "*.*" wildcard, and the name with a space is quoted.
            Drop(_form.FilesTextBox, Names(Path.Combine(_root, "a.txt"), Path.Combine(_root, "my notes.txt")));
            // Dropping a.txt a second time adds nothing, so the list holds each name once.
            Drop(_form.FilesTextBox, Names(Path.Combine(_root, "a.txt")));
            Assert.Equal("a.txt \"my notes.txt\"", _form.FilesTextBox.Text);
            // From is set to the folder that holds the dropped files.
            Assert.Equal(_root, _form.FromTextBox.Text);
        }

        [Fact]
        public void AFolderDroppedOnXdAddsItsName()
        {
            var xd = Ui.Get<TextBox>(_form, "xdTextBox");
            xd.Text = "obj";
            // The folder's bare name is appended after the existing pattern, separated by a space.
            Drop(xd, Names(Path.Combine(_root, "photos")));
            Assert.Equal("obj photos", xd.Text);
        }

        [Fact]
        public void ADropWithoutFileNamesIsRefused()
        {
            var text = new DataObject(DataFormats.Text, "not a file");
            Assert.Equal(DragDropEffects.None, Drop(_form.FromTextBox, text));
            // The Files box accepts files, so a folder dropped on it is refused.
            Assert.Equal(DragDropEffects.None, Drop(_form.FilesTextBox, Names(Path.Combine(_root, "photos"))));
            Assert.Equal("", _form.FromTextBox.Text);
        }
    }
}
