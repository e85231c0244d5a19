/*
 * Turns each output line from a copy run into colored text in the form's output box and into live
 * progress readouts. AppendOutputTextBox is the entry point: it optionally logs the line, queues
 * it in a TextManager with a background color, and then parses it for a new directory, a new file
 * and a finished-item marker, updating the matching text boxes and progress bars. Queued text
 * reaches the screen only when OutputFromTextManager runs after TextManager's delay, and
 * AppendTextAndScrollFinal forces the last batch out. Calls from other threads are re-posted to
 * the UI thread through Invoker.SafeInvoke before any control is touched.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public class OutputManager
    {
        /// <summary>
        /// Every line given to AppendOutputTextBox, errors included, is written to
        /// App.Files.RoboLog, but only while RegistrySettings.LoggingEnabled is true when that line
        /// arrives.
        /// </summary>
        private readonly LogFile _logFile = new LogFile(App.Files.RoboLog);

        /// <summary>
        /// Header lines use the first background color; lines matched by IsError or sent through
        /// AppendOutputTextBoxError use the second.
        /// </summary>
        private readonly Color _scriptHeaderColor = Color.Moccasin;
        private readonly Color _errorColor = Color.Tomato;

        #region Constructors

        public OutputManager(WinRoboCopyForm winRoboCopyForm)
        {
            _winRoboCopyForm = winRoboCopyForm;
            // Each OutputManager has its own queue, so its lines appear only through this
            // instance's OutputFromTextManager.
            _textManager = new TextManager();
        }

        #endregion

        #region Properties

        private readonly TextManager _textManager;
        private readonly WinRoboCopyForm _winRoboCopyForm;

        /// <summary>
        /// These properties fetch the controls from the form on every access instead of caching
        /// them.
        /// </summary>
        public TextBox FromTextBox
        {
            get { return _winRoboCopyForm.FromTextBox; }
        }

        public TextBox ToTextBox
        {
            get { return _winRoboCopyForm.ToTextBox; }
        }

        public RichTextBox OutputTextBox
        {
            get { return _winRoboCopyForm.OutputTextBox; }
        }

        public ProgressBar FileProgressBar
        {
            get { return _winRoboCopyForm.FileProgressBar; }
        }

        public TextBox PercentTextBox
        {
            get { return _winRoboCopyForm.PercentTextBox; }
        }

        public ProgressBar DirectoryProgressBar
        {
            get { return _winRoboCopyForm.DirectoryProgressBar; }
        }

        public TextBox DirectoryPercentTextBox
        {
            get { return _winRoboCopyForm.DirectoryPercentTextBox; }
        }

        public TextBox DirectoryFileCountTextBox
        {
            get { return _winRoboCopyForm.DirectoryFileCountTextBox; }
        }

        public TextBox CurrentDirectoryTextBox
        {
            get { return _winRoboCopyForm.CurrentDirectoryTextBox; }
        }

        public TextBox FileSizeTextBox
        {
            get { return _winRoboCopyForm.FileSizeTextBox; }
        }

        public TextBox CurrentFileTextBox
        {
            get { return _winRoboCopyForm.CurrentFileTextBox; }
        }

        #endregion

        #region Method: AppendOutputTextBoxHeader

        /// <summary>
        /// Frames the trimmed text in a box at least 80 characters wide. For "Copy" (4 characters)
        /// length starts at 8, so extra becomes 1 + 72 = 73 and the middle line is "| Copy", 73
        /// spaces and "|", 80 characters to match the two 80-dash rules. Text of 76 characters or
        /// more keeps one trailing space and the box widens to its length plus 4.
        /// </summary>
        public void AppendOutputTextBoxHeader(string text)
        {
            text = text.Trim();
            var length = text.Length + 4;
            var extra = 1;

            if (length < 80)
            {
                extra = extra + (80 - length);
                length = 80;
            }

            AppendOutputTextBox(Utility.CharRepeat('-', length),
                _scriptHeaderColor, true);
            AppendOutputTextBox(
                string.Format("{0} {1}{2}{0}", '|', text,
                    Utility.CharRepeat(' ', extra)),
                _scriptHeaderColor, true);
            AppendOutputTextBox(Utility.CharRepeat('-', length),
                _scriptHeaderColor, true);
        }

        #endregion

        #region Method: AppendOutputTextBoxError

        /// <summary>
        /// Passes doParse as false, so error text is never scanned for markers, though it is still
        /// logged when logging is on.
        /// </summary>
        public void AppendOutputTextBoxError(string text)
        {
            AppendOutputTextBox(text, _errorColor, false);
        }

        #endregion

        #region Method: AppendTextAndScroll

        public void AppendTextAndScroll(string text)
        {
            AppendTextAndScroll(text, Color.White);
        }

        #endregion

        #region Method: AppendTextAndScroll

        public void AppendTextAndScroll(string text, Color backColor)
        {
            _textManager.AddText(text, backColor);
        }

        #endregion

        #region Method: AppendOutputTextBox

        public void AppendOutputTextBox(string text, bool doParse = true)
        {
            AppendOutputTextBox(text, Color.White, doParse);
        }

        #endregion

        #region Method: AppendOutputTextBox

        /// <summary>
        /// Lines matched by IsError take the error color and return before parsing, whatever
        /// backColor or doParse was given. Other lines are queued first and then, when doParse is
        /// true, checked in turn for a directory marker, a file marker and a finished-item marker.
        /// An exception from queuing or parsing is logged through ExceptionHelper and stops the
        /// remaining checks for that line.
        /// </summary>
        public void AppendOutputTextBox(string text, Color backColor, bool doParse = true)
        {
            if (RegistrySettings.LoggingEnabled)
            {
                _logFile.Write(text);
            }

            if (IsError(text))
            {
                AppendTextAndScroll(text, _errorColor);
                return;
            }

            try
            {
                AppendTextAndScroll(text, backColor);

                if (!doParse)
                {
                    return;
                }

                SetDirText(Language.SetDirTextTerms, text);
                SetFileText(Language.SetFileTextTerms, text);
                CheckDirectoryProgress(Language.DirectoryProgressTerms, text);
            } catch (Exception ex)
            {
                ExceptionHelper.LogException("AppendOutputTextBox", ex);
            }
        }

        #endregion

        #region Method: OutputFromTextManager

        /// <summary>
        /// When called off the UI thread it re-posts itself through Invoker.SafeInvoke and returns.
        /// A null batch means the delay has not passed yet; otherwise each line is appended with
        /// its own selection back color and a terminator from Utility.TerminateLine, and the box
        /// scrolls once per batch.
        /// </summary>
        public void OutputFromTextManager()
        {
            if (OutputTextBox.InvokeRequired)
            {
                Action action = OutputFromTextManager;
                Invoker.SafeInvoke(OutputTextBox, action);
                return;
            }

            var lineDetails = _textManager.Output();
            if (lineDetails == null || lineDetails.Length == 0)
            {
                return;
            }

            try
            {
                foreach (var lineDetail in lineDetails)
                {
                    OutputTextBox.SelectionBackColor = lineDetail.BackColor;
                    OutputTextBox.ForeColor = lineDetail.ForeColor;
                    OutputTextBox.AppendText(
                        Utility.TerminateLine(lineDetail.Line));
                }

                OutputTextBox.ScrollToCaret();
                OutputTextBox.Refresh();
            } catch (ObjectDisposedException)
            {
                // Do nothing, since the form is closing.
            }
        }

        #endregion

        #region Method: AppendTextAndScrollFinal

        public void AppendTextAndScrollFinal()
        {
            // Final moves the release time into the past, so the following Output call returns
            // whatever is still queued without waiting out the delay.
            _textManager.Final();

            // Let the last line dump through.
            OutputFromTextManager();
        }

        #endregion


        #region IsError

        /// <summary>
        /// Matches only a timestamp at the start of the trimmed line: three slash-separated
        /// numbers, a space, three colon-separated numbers, then ERROR and a space.
        /// </summary>
        private static bool IsError(string text)
        {
            return Regex.IsMatch(text.Trim(),
                @"^\d+/\d+/\d+ \d+:\d+:\d+ ERROR ");
        }

        #endregion

        #region Method: SetWindowTitle

        /// <summary>
        /// The title becomes the form's AppName followed by the elapsed time in brackets, formatted
        /// by Utility.ToTimeString; the private overload applies it on the UI thread.
        /// </summary>
        public void SetWindowTitle(SimpleTimer simpleTimer)
        {
            SetWindowTitle(string.Format("{0} [{1}]", _winRoboCopyForm.AppName,
                Utility.ToTimeString(simpleTimer.Elapsed)));
        }

        private void SetWindowTitle(string title)
        {
            if (_winRoboCopyForm.InvokeRequired)
            {
                Action<string> action =
                    SetWindowTitle;
                Invoker.SafeInvoke(_winRoboCopyForm, action, title);
                return;
            }

            _winRoboCopyForm.Text = title;
        }

        #endregion

        #region Method: SetFileProgress

        /// <summary>
        /// Shows the Utility.GetPercent value divided by 100 in the "p" format (45 becomes 0.45,
        /// displayed as a percent) and sets the file bar to the value rounded to an int. Exactly
        /// 100 counts as one finished item and advances the directory bar. Errors from parsing or
        /// from setting the bar are logged, not rethrown.
        /// </summary>
        public void SetFileProgress(string line)
        {
            if (FileProgressBar.InvokeRequired)
            {
                Action<string> action =
                    SetFileProgress;
                Invoker.SafeInvoke(FileProgressBar, action, line);
                return;
            }

            try
            {
                var percent = Utility.GetPercent(line);
                PercentTextBox.Text = (percent/100.0M).ToString("p");
                FileProgressBar.Value = Convert.ToInt32(percent);
                if (percent == 100.0M)
                {
                    AdvanceDirectoryProgress();
                }
            } catch (Exception ex)
            {
                ExceptionHelper.LogException("SetFileProgress", ex);
            }
        }

        /// <summary>
        /// Adds one but never past Maximum, then shows Value over Maximum as a percent: Value 3
        /// with Maximum 4 becomes 4 and shows 100%. A Maximum of 0, as after a directory whose
        /// count came out as 0, leaves the bar alone and blanks the percent box instead of dividing
        /// by zero.
        /// </summary>
        private void AdvanceDirectoryProgress()
        {
            if (DirectoryProgressBar.InvokeRequired)
            {
                Action action = AdvanceDirectoryProgress;
                Invoker.SafeInvoke(DirectoryProgressBar, action);
                return;
            }

            if (0 < DirectoryProgressBar.Maximum)
            {
                if (DirectoryProgressBar.Value < DirectoryProgressBar.Maximum)
                {
                    DirectoryProgressBar.Value = DirectoryProgressBar.Value + 1;
                }

                DirectoryPercentTextBox.Text =
                    ((decimal) DirectoryProgressBar.Value/
                        DirectoryProgressBar.Maximum).ToString("p");
            }
            else
            {
                DirectoryPercentTextBox.Text = string.Empty;
            }
        }

        #endregion

        #region Method: CheckDirectoryProgress

        /// <summary>
        /// Each call whose text Utility.HasMarker matches against the terms advances the directory
        /// bar by one; the matched marker itself is not used.
        /// </summary>
        private void CheckDirectoryProgress(IEnumerable<string> markers, string text)
        {
            string marker;
            var hasMarker = Utility.HasMarker(
                markers,
                text,
                out marker);
            if (hasMarker)
            {
                AdvanceDirectoryProgress();
            }
        }

        #endregion

        #region Method: SetDirText

        /// <summary>
        /// Acts when a term matches, or when the trimmed line starts with a digit and contains the
        /// From path, ignoring case, after its first character. With the marker removed and tabs
        /// turned into spaces, the text before the first space is the file count and the rest is
        /// the folder. The folder is shown with the marker text, asterisks removed, in brackets
        /// when the marker is Language.LanguageTerms[6], and the directory bar restarts from 0 with
        /// that count as Maximum.
        /// </summary>
        private void SetDirText(IEnumerable<string> markers, string text)
        {
            if (CurrentDirectoryTextBox.InvokeRequired)
            {
                Action<IEnumerable<string>, string> action
                    = SetDirText;
                Invoker.SafeInvoke(CurrentDirectoryTextBox, action, markers,
                    text);
                return;
            }

            string marker;
            var hasMarker = Utility.HasMarker(
                markers,
                text,
                out marker);
            var hasFromPath = (0 < text.ToLower().IndexOf(
                FromTextBox.Text.Trim().ToLower()));
            var startsWithNumber = Regex.IsMatch(text.Trim(), @"^[0123456789]");
            if (hasMarker || (hasFromPath && startsWithNumber))
            {
                var workingLine = text;
                if (!string.IsNullOrEmpty(marker))
                {
                    workingLine = workingLine.Replace(marker, "");
                }

                workingLine = workingLine.Trim().Replace("\t", " ");
                var countText = workingLine.Substring(
                    0, workingLine.IndexOf(' '));
                var folder = workingLine.Substring(
                    workingLine.IndexOf(' ')).Trim();
                CurrentDirectoryTextBox.Text = marker == Language.LanguageTerms[6]
                                                   ? string.Format("[{0}] {1}",
                                                       Language.LanguageTerms[6]
                                                           .Replace("*", ""),
                                                       folder)
                                                   : folder;
                CurrentDirectoryTextBox.Refresh();

                // A count of -1 is replaced by the number of files directly in the folder, not in
                // subfolders, but only for an existing folder not starting with a backslash; every
                // other case, or a failure while listing, gives 0.
                var count = Convert.ToInt32(countText);
                if (-1 == count)
                {
                    if (Directory.Exists(folder))
                    {
                        if (!folder.StartsWith(@"\"))
                        {
                            try
                            {
                                count = Directory.GetFiles(folder).Length;
                            } catch
                            {
                                count = 0;
                            }
                        }
                        else
                        {
                            count = 0;
                        }
                    }
                    else
                    {
                        count = 0;
                    }
                }

                // The N format appends a decimal separator and two digits under cultures with two
                // decimal places, which the Substring cuts off: 1234 becomes "1,234.00" and then
                // "1,234" under en-US.
                countText = count.ToString("N");
                DirectoryFileCountTextBox.Text = countText.Substring(
                    0, countText.Length - 3);
                DirectoryFileCountTextBox.Refresh();

                DirectoryProgressBar.Minimum = 0;
                DirectoryProgressBar.Maximum = count;
                DirectoryProgressBar.Value = 0;
                DirectoryPercentTextBox.Text = 0.ToString("p");
            }
        }

        #endregion

        #region Method: SetFileText

        /// <summary>
        /// The marker at the line start, following spaces and two tabs are stripped ignoring case,
        /// with asterisks in the marker escaped for the pattern. If a tab remains after position 0,
        /// the first tab-separated field is the size and the second the name; a size that parses as
        /// a long is shown with group separators, otherwise as written. Without such a tab the line
        /// splits at its first space and the size must parse as a long. The name gets the bracketed
        /// marker prefix when the marker is Language.LanguageTerms[7].
        /// </summary>
        private void SetFileText(IEnumerable<string> markers, string text)
        {
            if (FileSizeTextBox.InvokeRequired)
            {
                Action<IEnumerable<string>, string> action
                    = SetFileText;
                Invoker.SafeInvoke(FileSizeTextBox, action, markers, text);
                return;
            }

            string marker;
            var hasMarker = Utility.HasMarker(
                markers,
                text,
                out marker);
            if (!hasMarker)
            {
                return;
            }

            var workingLine =
                Regex.Replace(
                    text,
                    string.Format(@"^{0} *\t\t",
                        marker.Replace("*", @"\*")),
                    "",
                    RegexOptions.IgnoreCase
                ).Trim();
            string number, name;
            if (0 < workingLine.IndexOf('\t'))
            {
                var split = workingLine.Split('\t');
                number = split[0].Trim();
                name = split[1].Trim();

                // fix number as needed
                long bytes;
                if (long.TryParse(number, out bytes))
                {
                    number = bytes.ToString("N");
                    FileSizeTextBox.Text = number.Substring(
                        0, number.Length - 3);
                }
                else
                {
                    FileSizeTextBox.Text = number;
                }
            }
            else
            {
                number = workingLine.Substring(0, workingLine.IndexOf(' '));
                name = workingLine.Substring(workingLine.IndexOf(' ')).Trim();
                number = Convert.ToInt64(number).ToString("N");
                FileSizeTextBox.Text = number.Substring(
                    0, number.Length - 3);
            }

            CurrentFileTextBox.Text = marker == Language.LanguageTerms[7]
                                          ? string.Format("[{0}] {1}",
                                              Language.LanguageTerms[7].Replace(
                                                  "*", ""),
                                              name)
                                          : name;
            CurrentFileTextBox.Refresh();
            FileSizeTextBox.Refresh();
        }

        #endregion
    }
}
