/*
 * Drives the main window through saving, choosing, deleting and reopening jobs, and checks how the
 * fields build the robocopy command. Fill sets every field a job stores, so a later window can be
 * compared with what was saved. Jobs reach a new window through the jobs file, and the last job
 * used is chosen again when a window opens. Confirmation dialogs are answered by the button text
 * passed to Ui.Click.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrateTro.WinRoboCopy;
using BrateTro.WinRoboCopy.Classes;
using Xunit;

namespace WinRoboCopy.Tests
{
    public class JobTests : WindowTest
    {
        /// <summary>
        /// Other defaults to empty so that only the tests about typed options put text there.
        /// </summary>
        static void Fill(WinRoboCopyForm form, string name, string other = "")
        {
            form.NameComboBox.Text = name;
            form.FromTextBox.Text = "/tmp/from dir";
            form.ToTextBox.Text = "/tmp/to";
            form.FilesTextBox.Text = "*.txt";
            Ui.Get<TextBox>(form, "xfTextBox").Text = "*.bak";
            Ui.Get<TextBox>(form, "xdTextBox").Text = "obj";
            form.OtherTextBox.Text = other;
            Ui.Get<CheckBox>(form, "sCheckBox").Checked = true;
            Ui.Get<CheckBox>(form, "xoCheckBox").Checked = true;
            Ui.Get<NumericUpDown>(form, "rNumericUpDown").Value = 2;
            Ui.Get<NumericUpDown>(form, "wNumericUpDown").Value = 5;
        }

        [Fact]
        public void ASavedJobIsListedChosenAndFilledInANewWindow()
        {
            var form = Ui.OpenMainWindow();
            Fill(form, "Photos");
            Ui.Click(form, "saveButton");
            form.Close();

            form = Ui.OpenMainWindow();
            // The new window lists the saved job, chooses it as the last one used, and fills its
            // fields from it.
            Assert.Contains("Photos", form.NameComboBox.Items.Cast<RoboJob>().Select(j => j.Name));
            Assert.Equal("Photos", form.NameComboBox.Text);
            Assert.Equal("/tmp/from dir", form.FromTextBox.Text);
            Assert.Equal("*.bak", Ui.Get<TextBox>(form, "xfTextBox").Text);
            Assert.True(Ui.Get<CheckBox>(form, "xoCheckBox").Checked);
            Assert.Equal(5, Ui.Get<NumericUpDown>(form, "wNumericUpDown").Value);
            Assert.Equal("Photos", RegistrySettings.LastRoboJob);
            form.Close();
        }

        [Fact]
        public void SavingUnderTheTypedNameOfAJobThatIsNotSelectedStoresItsNewFields()
        {
            var form = Ui.OpenMainWindow();
            Fill(form, "Photos");
            Ui.Click(form, "saveButton");
            Fill(form, "Docs");
            Ui.Click(form, "saveButton");
            // Docs is the selected job at this point, so it is the one deleted.
            Ui.Click(form, "deleteButton", "Yes");
            // typed into the box's edit field, as a user does: setting the box's Text would choose the item
            Ui.Get<TextBox>(form.NameComboBox, "textbox_ctrl").Text = "Photos";
            form.FromTextBox.Text = "/tmp/new from";
            Ui.Click(form, "saveButton");
            form.Close();

            form = Ui.OpenMainWindow();
            Assert.Equal("Photos", form.NameComboBox.Text);
            // Reopening shows that the save overwrote the stored Photos job with the new From, not
            // the fields it had before.
            Assert.Equal("/tmp/new from", form.FromTextBox.Text);
            form.Close();
        }

        [Fact]
        public void TheCommandFollowsTheFields()
        {
            var form = Ui.OpenMainWindow();
            Fill(form, "Command", "/LOG:x.log");
            // A path with a space is quoted, and the options come in a fixed order: source,
            // destination, files, switches, /R and /W, then /XF, /XD and the Other text last.
            Assert.Equal("robocopy.exe \"/tmp/from dir\" /tmp/to *.txt /S /XO /R:2 /W:5 /XF *.bak /XD obj /LOG:x.log", Ui.Get<TextBox>(form, "commandTextBox").Text);
            Ui.Get<NumericUpDown>(form, "mtNumericUpDown").Value = 4;
            // Once mt is 4, /MT:4 goes right after /W; with true the method yields the arguments
            // without the robocopy.exe prefix.
            Assert.Equal("\"/tmp/from dir\" /tmp/to *.txt /S /XO /R:2 /W:5 /MT:4 /XF *.bak /XD obj /LOG:x.log", form.GetCommandFromForm(true));
            form.Close();
        }

        [Fact]
        public void DeletingAJobAfterConfirmingRemovesItAndAnEmptyNameIsRefused()
        {
            var form = Ui.OpenMainWindow();
            Fill(form, "Old");
            Ui.Click(form, "saveButton");
            // Answering No keeps the job, so it is still in the jobs file.
            Ui.Click(form, "deleteButton", "No");
            Assert.Contains("Old", File.ReadAllText(BrateTro.WinRoboCopy.App.Files.RoboJobsXml));
            Ui.Click(form, "deleteButton", "Yes");
            Assert.DoesNotContain("Old", form.NameComboBox.Items.Cast<RoboJob>().Select(j => j.Name));
            // The check looks for the job's Name element in the file, not only its entry in the
            // list.
            Assert.DoesNotContain("<Name>Old</Name>", File.ReadAllText(BrateTro.WinRoboCopy.App.Files.RoboJobsXml));

            form.NameComboBox.Text = "";
            // With no name the delete shows a message instead of a question; its text is taken
            // from Ui.Dialogs.
            Ui.Click(form, "deleteButton", "OK");
            Assert.Contains("No RoboJob is selected.", Ui.Dialogs.Last());
            form.Close();
        }

        [Fact]
        public void AnOptionTypedIntoOtherLandsInItsOwnBoxWhenTheJobIsChosen()
        {
            var form = Ui.OpenMainWindow();
            Fill(form, "Typed", "/XN /MT:16 /TEE");
            Ui.Click(form, "saveButton");
            // A second job is saved so that the reopened window chooses Second, and choosing Typed
            // afterwards is a real change of selection.
            Fill(form, "Second");
            Ui.Click(form, "saveButton");
            form.Close();

            form = Ui.OpenMainWindow();
            form.NameComboBox.SelectedItem = form.NameComboBox.Items.Cast<RoboJob>().First(j => j.Name == "Typed");
            Assert.True(Ui.Get<CheckBox>(form, "xnCheckBox").Checked);
            Assert.Equal(16, Ui.Get<NumericUpDown>(form, "mtNumericUpDown").Value);
            // /XN and /MT:16 move into their own controls, and only the /TEE option, which has no
            // control, stays in Other.
            Assert.Equal("/TEE", form.OtherTextBox.Text);
            form.Close();
        }
    }
}
