/*
 * Manages saved RoboJob definitions and runs robocopy jobs from the main form. Saving and deleting
 * first read the job dictionary from the XML file, then change it, write it back and rebuild the
 * name combo box. RoboCopy checks the form, builds the command, saves the job and asks for
 * confirmation on /MIR or /PURGE. It then hands off to a worker thread that runs the pre-script,
 * robocopy and the post-script in order. Each child process is held in the shared _copyProcess
 * field, so StopCopy and IsCopying act on whichever one is current, while reader threads feed
 * output to the OutputManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;

using System.Threading;

using System.Text.RegularExpressions;
using BrateTro.WinRoboCopy.Properties;

using System.Windows.Forms;



namespace BrateTro.WinRoboCopy.Classes
{
    /// <summary>
    /// Holds no job data of its own: every list and control property reads through to the
    /// WinRoboCopyForm passed in, so changes made here show on the form directly.
    /// </summary>
    public class RoboJobManager
    {
        /// <summary>
        /// These names appear in the output headers and also serve as switch labels in RunScript to
        /// pick which feature use to record, so changing a value affects both.
        /// </summary>
        private const string PreRoboCopyScriptName = "Pre-RoboCopy";
        private const string PostRoboCopyScriptName = "Post-RoboCopy";

        private readonly OutputManager _outputManager;
        private readonly ScriptsForm _scriptsForm;
        private readonly WinRoboCopyForm _winRoboCopyForm;

        /// <summary>
        /// Reused in turn for the pre-script, robocopy and the post-script; it is assigned on the
        /// worker thread and read by IsCopying and StopCopy from the UI thread.
        /// </summary>
        private Process _copyProcess;
        /// <summary>
        /// Collects the stderr lines of the running script; RunScript replaces it before each
        /// script starts and again after reporting, so one script's errors never carry into the
        /// next.
        /// </summary>
        private StringBuilder _standardErrorOutput = new StringBuilder();

        public RoboJobManager(WinRoboCopyForm winRoboCopyForm, ScriptsForm scriptsForm)
        {
            _winRoboCopyForm = winRoboCopyForm;
            _scriptsForm = scriptsForm;
            // A single OutputManager serves robocopy and both scripts, so all their output lands
            // in one place in run order.
            _outputManager = new OutputManager(_winRoboCopyForm);
        }

        public bool IsCopying
        {
            get
            {
                if (_copyProcess != null)
                {
                    // HasExited throws when no process is associated with the object, as after
                    // Close or StopCopy; that case falls through and is reported as not copying.
                    try
                    {
                        return !_copyProcess.HasExited;
                    }
                    catch
                    {
                    } // just ignore
                }

                return false;
            }
        }

        public Dictionary<string, RoboJob> RoboJobDictionary
        {
            get { return _winRoboCopyForm.RoboJobDictionary; }
        }

        public ComboBox NameComboBox
        {
            get { return _winRoboCopyForm.NameComboBox; }
        }

        public TextBox FromTextBox
        {
            get { return _winRoboCopyForm.FromTextBox; }
        }

        public TextBox ToTextBox
        {
            get { return _winRoboCopyForm.ToTextBox; }
        }

        public TextBox FilesTextBox
        {
            get { return _winRoboCopyForm.FilesTextBox; }
        }

        public TextBox OtherTextBox
        {
            get { return _winRoboCopyForm.OtherTextBox; }
        }

        public ToolStripStatusLabel RoboCountToolStripStatusLabel
        {
            get { return _winRoboCopyForm.RoboCountToolStripStatusLabel; }
        }


        /// <summary>
        /// Reads the XML file into the dictionary first, so jobs stored there are kept; the form's
        /// job is then added or replaced by name and the whole dictionary is written back.
        /// </summary>
        public void SaveJob()
        {
            // make sure empty name doesn't cause exception
            if (_winRoboCopyForm.NameComboBox.Text.Length <= 0)
                return;

            var roboJob = _winRoboCopyForm.CreateRoboJobFromForm();
            // Records the job as built from the form, before any merge with the file.
            _winRoboCopyForm.PreviousRoboJob = roboJob;

            LoadJobsDictionaryFromXmlFile();

            if (RoboJobDictionary.ContainsKey(roboJob.Name))
            {
                RoboJobDictionary[roboJob.Name] = roboJob;
                // Replaces the existing combo item in place, so its position in the list is kept.
                NameComboBox.Items[NameComboBox.FindStringExact(roboJob.Name)] = roboJob;
            }
            else
            {
                RoboJobDictionary.Add(roboJob.Name, roboJob);
                NameComboBox.Items.Add(roboJob);
                NameComboBox.SelectedIndex = NameComboBox.FindStringExact(roboJob.Name);
            }

            SaveRoboJobDictionaryToXml();
            // Rebuilds the combo box from the dictionary, so the item edits above are replaced;
            // afterwards the selection follows the registry's LastRoboJob rather than the index
            // set for a new job.
            LoadJobsComboBox();
        }

        /// <summary>
        /// When the file is missing, it is created from the current dictionary so the reader below
        /// has a file to open; that first write stores whatever the form already holds, possibly
        /// nothing.
        /// </summary>
        public void LoadJobsDictionaryFromXmlFile()
        {
            if (!File.Exists(App.Files.RoboJobsXml))
            {
                SaveRoboJobDictionaryToXml();
            }

            using (var streamReader = new StreamReader(App.Files.RoboJobsXml))
            {
                SerializeHelper.Deserialize(streamReader, RoboJobDictionary);
                streamReader.Close();
            }
        }

        public void SaveRoboJobDictionaryToXml()
        {
            // A StreamWriter opened on a path overwrites the file, so each save rewrites the whole
            // dictionary.
            using (var streamWriter = new StreamWriter(App.Files.RoboJobsXml))
            {
                SerializeHelper.Serialize(streamWriter, RoboJobDictionary);
                streamWriter.Close();
            }
        }

        public void LoadJobsComboBox()
        {
            // LastRoboJob is read before the list is cleared; if no key matches it, nothing is
            // selected and the text stays empty.
            var lastRoboJob = RegistrySettings.LastRoboJob;
            NameComboBox.Items.Clear();
            NameComboBox.Text = "";
            foreach (var pair in RoboJobDictionary)
            {
                NameComboBox.Items.Add(pair.Value);
                if (pair.Key == lastRoboJob)
                {
                    NameComboBox.SelectedItem = pair.Value;
                }
            }
        }

        /// <summary>
        /// Uses the trimmed combo text as the key, so a job is removed only when its name matches
        /// exactly after trimming; a name not found in the file is skipped, and the list is still
        /// rebuilt.
        /// </summary>
        public void DeleteJob()
        {
            var roboJobName = NameComboBox.Text.Trim();
            if (roboJobName.Length == 0)
            {
                MessageBoxEx.Show(_winRoboCopyForm, "No RoboJob is selected.", "Can't Delete");
                return;
            }
            FeatureService.FeatureUsed(FeatureService.FeatureDeleteJob);
            var deleteJobResult = MessageBoxEx.Show(_winRoboCopyForm, string.Format("Delete RoboJob '{0}'?", roboJobName), "Confirm Delete", MessageBoxButtons.YesNo);
            if (deleteJobResult == DialogResult.No)
                return;

            LoadJobsDictionaryFromXmlFile();
            if (RoboJobDictionary.ContainsKey(roboJobName))
            {
                RoboJobDictionary.Remove(roboJobName);
                SaveRoboJobDictionaryToXml();
            }
            LoadJobsComboBox();
        }

        /// <summary>
        /// Any of these steps can stop the run: an unsupported option, failed validation, an error
        /// building the command, an error saving, or Cancel on a delete warning. Only when all of
        /// them pass is the run count raised and the background run started.
        /// </summary>
        public void RoboCopy()
        {
            FeatureService.FeatureUsed(FeatureService.FeatureRoboCopyStart);

            if (_winRoboCopyForm.UnsupportedOptionInUse() || !ValidateRoboJob())
                return;

            // Adds /TEE to the options box before the command is read from the form.
            CheckTee();

            string command;
            try
            {
                command = _winRoboCopyForm.GetCommandFromForm(true);
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogException("getCommandFromForm", ex);
                MessageBoxEx.Show(_winRoboCopyForm, ex.Message);
                return;
            }

            try
            {
                // The job is saved before the delete warnings, so it stays stored even if the user
                // then cancels.
                SaveJob();
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogException("saveJob", ex);
                MessageBoxEx.Show(_winRoboCopyForm, ex.Message);
                return;
            }

            // Matches /MIR followed by a space or the end of the string, ignoring case; for
            // example "/MIR /R:1" and "/mir" match, while "/MIRROR" does not.
            var regex = new Regex(@"/MIR( |$)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(command) && !RegistrySettings.MirWarningAccepted)
            {
                // Shown only while the MirWarningAccepted setting is false; the last argument
                // passes that setting's name to the dialog.
                var mirWarning = new WarningWithOption("/MIR Warning",
                                                               "You are using the /MIR robocopy option. This mirrors the 'from' directory tree to the 'to' directory tree.\r\n\r\n" +
                                                               "This will *delete* files in the 'to' directory tree if they do not exist in the 'from' directory tree.\r\n\r\n" +
                                                               "Click OK to proceed, or Cancel.",
                                                               "MirWarningAccepted");
                var result = mirWarning.ShowDialog();
                if (result == DialogResult.Cancel)
                    return;
            }

            // The same check for /PURGE; when both options are present the user sees both dialogs,
            // /MIR first.
            regex = new Regex(@"/PURGE( |$)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(command) && !RegistrySettings.PurgeWarningAccepted)
            {
                var purgeWarning = new WarningWithOption("/PURGE Warning",
                                                               "You are using the /PURGE robocopy option. This mirrors the 'from' directory to the 'to' directory.\r\n\r\n" +
                                                               "This will *delete* files in the 'to' directory if they do not exist in the 'from' directory.\r\n\r\n" +
                                                               "Click OK to proceed, or Cancel.",
                                                               "PurgeWarningAccepted");
                var result = purgeWarning.ShowDialog();
                if (result == DialogResult.Cancel)
                    return;
            }

            // Counted before the thread starts, so a run that later fails or is canceled is still
            // counted.
            Utility.IncrementRoboCount(RoboCountToolStripStatusLabel);

            // The script texts are read from the scripts form here on the UI thread, so the worker
            // thread receives plain strings.
            RunRoboCommand(command, _scriptsForm.PreRoboCopyScriptReplaceVars, _scriptsForm.PostRoboCopyScriptReplaceVars);
        }

        private void RunRoboCommand(string command, string preCopyScript, string postCopyScript)
        {
            // start copy or delete in background thread
            Thread copyThread = new Thread(() => { RunCommandThreaded(command, preCopyScript, postCopyScript); });
            // A new Thread is a foreground thread by default, so the application process keeps
            // running until this run finishes.
            copyThread.Start();
        }

        /// <summary>
        /// Runs on the worker thread and drives the whole run; the form methods called here are
        /// therefore called off the UI thread.
        /// </summary>
        private void RunCommandThreaded(string command, string preCopyScript, string postCopyScript)
        {
            _winRoboCopyForm.SetRoboCopyButtonEnabled(false);
            _winRoboCopyForm.ClearDirAndFileProgress();

            // One timer is passed to every step, so the title updates during the scripts and
            // robocopy share the same start point.
            var simpleTimer = new SimpleTimer();

            var error = false;

            // A failed or canceled pre-script stops the run: robocopy and the post-script are
            // skipped, but the closing steps at the end still run.
            if (RunScript(PreRoboCopyScriptName, preCopyScript, simpleTimer))
            {
                _outputManager.AppendOutputTextBoxHeader(string.Format("{0} {1}", WinRoboCopyForm.RoboCopyRunLocation, command));

                Language.SetRoboCopyLanguage();
            }
            else
            {
                error = true;
            }

            if (!error)
            {
                var roboCopySucceeded = false;
                try
                {
                    _copyProcess = new Process();
                    _copyProcess.StartInfo.UseShellExecute = false;
                    _copyProcess.StartInfo.RedirectStandardOutput = true;
                    _copyProcess.StartInfo.FileName = WinRoboCopyForm.RoboCopyRunLocation;
                    _copyProcess.StartInfo.Arguments = command;
                    _copyProcess.StartInfo.CreateNoWindow = true;

                    // StandardOutput is read only inside the thread, which starts after Start; the
                    // redirected stream exists only once the process is running.
                    var outputThread = new Thread(() => MonitorRoboCopyStream(_copyProcess.StandardOutput));

                    _copyProcess.Start();
                    outputThread.Start();

                    // Polls every half second to flush buffered output and refresh the title while
                    // the reader runs; the loop ends when robocopy's output ends or the form
                    // begins closing.
                    while (outputThread.IsAlive && !_winRoboCopyForm.FormIsClosing)
                    {
                        Thread.Sleep(500); // allows CPU to process other things
                        _outputManager.SetWindowTitle(simpleTimer);
                        _outputManager.OutputFromTextManager();
                    }

                    // Waits here even when the loop ended because the form is closing, so this
                    // thread lasts until robocopy exits.
                    _copyProcess.WaitForExit();
                    _copyProcess.Close();

                    // Set only when robocopy ran to the end without an exception; its exit code is
                    // not read, so the post-script runs whatever robocopy reports.
                    roboCopySucceeded = true;
                }
                catch (InvalidOperationException)
                {
                    // An InvalidOperationException is treated as a cancel, as when StopCopy has
                    // closed the process while this thread is still using it.
                    _outputManager.AppendOutputTextBoxHeader("Canceled");
                    StopCopy();
                }
                catch (Win32Exception ex)
                {
                    StopCopy();
                    // A Win32Exception comes from Start; the message is searched for "cannot find
                    // the file" to tell a missing robocopy apart from other start errors, which
                    // depends on the wording of the system message.
                    ShowCopyError(ex.Message.IndexOf("cannot find the file") > -1
                                      ? string.Format("Could not find robocopy.\r\n\r\n{0}", ex.Message)
                                      : string.Format("Error starting robocopy.\r\n\r\n{0}", ex.Message));
                }
                catch (Exception ex)
                {
                    _outputManager.AppendOutputTextBox(ExceptionHelper.GetExceptionDescription(ex), false);
                    StopCopy();

                    ShowCopyError(string.Format("Unexpected {0}.\r\n\r\n{1}",
                                                ex.GetBaseException().GetType(), ex.GetBaseException().Message));
                }
                if (roboCopySucceeded)
                {
                    RunScript(PostRoboCopyScriptName, postCopyScript, simpleTimer);
                }
            }
            // These closing steps run after success, failure and cancel alike, so the button is
            // enabled again in each case.
            _outputManager.AppendOutputTextBox("", false);
            _outputManager.AppendTextAndScrollFinal();
            _winRoboCopyForm.SetRoboCopyButtonEnabled(true);
            _outputManager.SetWindowTitle(simpleTimer);
        }

        /// <summary>
        /// Runs on its own thread and ends when the stream ends or the form is closing.
        /// </summary>
        private void MonitorRoboCopyStream(StreamReader streamReader)
        {
            while (!Utility.SafeEndOfStream(streamReader) && !_winRoboCopyForm.FormIsClosing)
            {
                var roboCopyMessage = Utility.SafeGetLine(streamReader);
                if (!string.IsNullOrEmpty(roboCopyMessage))
                {
                    // Lines of at most six characters that look like a percentage go to the
                    // progress display instead of the text box; for example "5%", "42.5%" and
                    // "12,5%" (comma as decimal mark) all match, while a line holding a file name
                    // does not.
                    if (roboCopyMessage.Length <= 6 && Regex.IsMatch(roboCopyMessage, @"^1?[123456789]?[0123456789][\.,]?[0123456789]?%$"))
                    {
                        _outputManager.SetFileProgress(roboCopyMessage);
                    }
                    else if (roboCopyMessage.StartsWith("100%"))
                    {
                        // A line that starts with 100% may carry more text; for "100%  next" the
                        // progress is set to 100% and "next" is logged after the first four
                        // characters are cut and the rest trimmed.
                        _outputManager.SetFileProgress("100%");
                        if (roboCopyMessage.Length > 4)
                        {
                            _outputManager.AppendOutputTextBox(roboCopyMessage.Substring(4).Trim(), true);
                        }
                        
                    }
                    else
                    {
                        _outputManager.AppendOutputTextBox(roboCopyMessage, true);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the script to a uniquely named .cmd file in the temp folder and runs it, with two
        /// threads reading stdout and stderr. It returns false on any stderr output or exception,
        /// and true right away for a null or empty script; the temp file is deleted in every case.
        /// </summary>
        private bool RunScript(string name, string script, SimpleTimer simpleTimer)
        {
            if (string.IsNullOrEmpty(script))
                return true;

            switch (name)
            {
                case PreRoboCopyScriptName:
                    FeatureService.FeatureUsed(FeatureService.FeaturePreCopyScriptUsed);
                    break;
                case PostRoboCopyScriptName:
                    FeatureService.FeatureUsed(FeatureService.FeaturePostCopyScriptUsed);
                    break;
            }

            var scriptLines = Utility.SplitCrLf(script);
            // With scriptLines of length 3 the header reads "Executing Pre-RoboCopy Script (3
            // lines)"; with length 1 the s is dropped.
            _outputManager.AppendOutputTextBoxHeader(string.Format("Executing {0} Script ({1} line{2})", name, scriptLines.Length, scriptLines.Length > 1 ? "s" : ""));

            var tempDir = Path.GetTempPath();
            // A new GUID for each run keeps script files from different runs from clashing.
            var fileName = Path.Combine(tempDir, string.Format("WinRoboCopy-{0}.cmd", Guid.NewGuid()));

            _standardErrorOutput = new StringBuilder();

            try
            {
                // create the script
                                
                File.WriteAllText(fileName, script);
                                
                // Kept in the shared field so that StopCopy can kill a running script as well.
                _copyProcess = new Process();
                _copyProcess.StartInfo.UseShellExecute = false;
                _copyProcess.StartInfo.RedirectStandardOutput = true;
                _copyProcess.StartInfo.RedirectStandardError = true;
                _copyProcess.StartInfo.FileName = fileName;
                _copyProcess.StartInfo.CreateNoWindow = true;

                var outputThread = new Thread(() => MonitorScriptStream(_copyProcess.StandardOutput));
                // Each redirected stream needs its own reader: reading one stream to its end can
                // block if the other stream's pipe buffer fills.
                var errorThread = new Thread(() => MonitorScriptStream(_copyProcess.StandardError, true));

                _copyProcess.Start();

                outputThread.Start();
                errorThread.Start();


                // Loops until both readers finish, using the same half-second polling as the
                // robocopy run.
                while ((outputThread.IsAlive || errorThread.IsAlive) && !_winRoboCopyForm.FormIsClosing)
                {
                    Thread.Sleep(500);
                    _outputManager.SetWindowTitle(simpleTimer);
                    _outputManager.OutputFromTextManager();
                }

                _copyProcess.WaitForExit();
                _copyProcess.Close();

                // report if stderr has data
                if (_standardErrorOutput.Length > 0)
                {                   
                    // Any text on stderr fails the script whatever its exit code, which is never
                    // read; for the pre-script this also stops the run.
                    _outputManager.AppendOutputTextBoxHeader(string.Format("Error executing {0} script.", name));
                    _outputManager.AppendOutputTextBoxError(_standardErrorOutput.ToString());
                    // Cleared so the next script starts with an empty buffer.
                    _standardErrorOutput = new StringBuilder();

                    ShowCopyError(string.Format("Error executing {0} script.", name));
                    return false;
                }
            }
            catch (InvalidOperationException)
            {
                _outputManager.AppendOutputTextBoxHeader("Canceled");
                StopCopy();
                return false;
            }
            catch (Win32Exception ex)
            {
                StopCopy();
                ShowCopyError(ex.Message.IndexOf("cannot find the file") > -1
                                ? string.Format("Could not find a file.\r\n\r\n{0}", ex.Message)
                                : string.Format("Error running script.\r\n\r\n{0}", ex.Message));

                return false;
            }
            catch (InvalidLineException ex)
            {
                _outputManager.AppendOutputTextBoxError(ex.Message);
                StopCopy();
                ShowCopyError(string.Format("Unexpected {0} running script.\r\n\r\n{1}", ex.GetBaseException().GetType(), ex.GetBaseException().Message));
                return false;
            }
            catch (Exception ex)
            {
                _outputManager.AppendOutputTextBoxError(ExceptionHelper.GetExceptionDescription(ex));

                StopCopy();
                ShowCopyError(string.Format("Unexpected {0} running script.\r\n\r\n{1}", ex.GetBaseException().GetType(), ex.GetBaseException().Message));
                return false;
            }
            finally
            {
                // Runs after success and after every early return in the catch blocks, so the temp
                // script file is removed whether or not it ran.
                try
                {
                    // Ignore error trying to delete script, nothing we can do.
                    File.Delete(fileName);
                }
                catch
                {
                }
            }

            // Reached only when the script raised no exception and wrote nothing to stderr.
            _outputManager.AppendOutputTextBoxHeader(string.Format("{0} Script Executed Successfully", name));
            return true;
        }

        /// <summary>
        /// Error-stream lines are buffered and reported once the script ends; stdout lines go
        /// straight to the output.
        /// </summary>
        private void MonitorScriptStream(StreamReader streamReader, bool isErrorStream = false)
        {
            while (!Utility.SafeEndOfStream(streamReader) && !_winRoboCopyForm.FormIsClosing)
            {
                var scriptLine = Utility.SafeGetLine(streamReader);
                if (!string.IsNullOrEmpty(scriptLine))
                {
                    if (isErrorStream)
                    {
                        _standardErrorOutput.AppendLine(scriptLine);
                    }
                    else
                    {
                        _outputManager.AppendOutputTextBox(scriptLine, false);
                    }
                }
            }
        }

        /// <summary>
        /// Checks, in order, that From is not blank and exists, that To is not blank, and that
        /// Files is not blank; it stops at the first failure after warning with that text box
        /// passed along.
        /// </summary>
        public bool ValidateRoboJob()
        {
            if (FromTextBox.Text.Trim() == string.Empty)
            {
                // this directory is supposed to exist

                Utility.Warn(_winRoboCopyForm, "From directory not specified...", FromTextBox);
                return false;
            }

            if (!Directory.Exists(FromTextBox.Text.Trim()))
            {
                // this directory is supposed to exist

                Utility.Warn(_winRoboCopyForm, "From directory not found...", FromTextBox);
                return false;
            }

            if (ToTextBox.Text.Trim() == string.Empty)
            {
                // we don't check ToTextBox's dir, because robocopy will create it

                Utility.Warn(_winRoboCopyForm, "To directory not specified...", ToTextBox);
                return false;
            }

            // Do this check before Options textbox...
            if (FilesTextBox.Text.Trim() == string.Empty)
            {
                Utility.Warn(_winRoboCopyForm, "No files specified.", FilesTextBox);
                // A blank file list is filled with *.* but still fails, so the user sees the
                // default before running again.
                FilesTextBox.Text = "*.*";
                return false;
            }
            return true;
        }

        private void ShowCopyError(string message)
        {
            // Called from the worker thread; the method calls itself again through Invoker on the
            // UI thread so that the message box is shown from the form's thread.
            if (_winRoboCopyForm.InvokeRequired)
            {
                Action<string> action = ShowCopyError;
                Invoker.SafeInvoke(_winRoboCopyForm, action, message);
                return;
            }
            MessageBoxEx.Show(_winRoboCopyForm, message, "WinRoboCopy", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Kills whichever process _copyProcess holds at that moment, a script or robocopy; errors,
        /// for example when the process has already exited or been closed, are ignored.
        /// </summary>
        public void StopCopy()
        {
            try
            {
                if (_copyProcess != null)
                {
                    _copyProcess.Kill();
                    _copyProcess.Close();
                    _copyProcess.Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// If the options contain a log switch (/LOG:, /LOG+:, /UNILOG: or /UNILOG+:) without /TEE,
        /// /TEE is appended so robocopy writes to the console the app reads as well as to the log;
        /// for example "/LOG:out.txt" becomes "/LOG:out.txt /TEE".
        /// </summary>
        private void CheckTee()
        {
            var options = OtherTextBox.Text.Trim().ToUpper();
            if (options.IndexOf("/LOG:") > -1 || options.IndexOf("/LOG+:") > -1 || options.IndexOf("/UNILOG:") > -1 || options.IndexOf("/UNILOG+:") > -1)
            {
                if (options.IndexOf("/TEE") == -1)
                {
                    // SuspendCommandFormUpdate is set around the text change so the form holds off
                    // its own handling of this edit, and it is cleared right after.
                    _winRoboCopyForm.SuspendCommandFormUpdate = true;
                    OtherTextBox.Text = string.Format("{0} /TEE", OtherTextBox.Text.Trim());
                    _winRoboCopyForm.SuspendCommandFormUpdate = false;
                }
            }
        }
    }
}
