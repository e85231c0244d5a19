/*
 * Shared helpers for the rest of the application, grouped into a few areas. Settings are read and
 * written under a product-named registry key: writes always go to the current user, and reads fall
 * back to the local machine. HTTP helpers send GET requests through WebRequest and POST requests
 * through WebClient. Other helpers turn RoboCopy option text into RoboJob fields and format paths
 * and text for command lines. The rest covers file-name and line-ending cleanup, status-bar and
 * dialog helpers, screen checks, and stream reads that log ArgumentException instead of throwing
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BrateTro.WinRoboCopy.Classes
{
    internal static class Utility
    {
        #region Private Fields
        
        /// <summary>
        /// Root hives for the settings helpers: current user for reads and writes, local machine
        /// only as a read fallback.
        /// </summary>
        private static readonly RegistryKey RegistryKeyCurrentUser = Microsoft.Win32.Registry.CurrentUser;
        private static readonly RegistryKey RegistryKeyLocalMachine = Microsoft.Win32.Registry.LocalMachine;

        /// <summary>
        /// Receives the ArgumentException details caught by SafeEndOfStream and SafeGetLine.
        /// </summary>
        private static LogFile _logFile = new LogFile(App.Files.ExceptionLog);

        #endregion Private Fields

        #region Timespan

        /// <summary>
        /// Picks the shortest format that still shows every nonzero unit, always with three-digit
        /// milliseconds. For example, 1 h 2 min 3.004 s gives "01:02:03.004", and 3.004 s gives
        /// "03.004". Once TotalDays reaches 1, the days field comes first.
        /// </summary>
        public static string ToTimeString(this TimeSpan ts)
        {
            if (ts.TotalDays >= 1)
            {
                return string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}.{4:D3}", ts.Days, ts.Hours, 
                    ts.Minutes, ts.Seconds, ts.Milliseconds);
            }

            if (ts.TotalHours >= 1)
            {
                return string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", ts.Hours, 
                    ts.Minutes, ts.Seconds, ts.Milliseconds);
            }

            if (ts.TotalMinutes >= 1)
            {
                return string.Format("{0:D2}:{1:D2}.{2:D3}", ts.Minutes, ts.Seconds, ts.Milliseconds);
            }
            
            return string.Format("{0:D2}.{1:D3}", ts.Seconds, ts.Milliseconds);
        }

        #endregion Timespan

        #region Strings

        public static string UrlEncode(this string s)
        {
            return HttpUtility.UrlEncode(s);
        }

        /// <summary>
        /// Performs a GET and discards the response headers. A timeoutMsec of zero or less keeps
        /// the framework's default timeout.
        /// </summary>
        public static string GetHtml(string url, int timeoutMsec)
        {
            string header;
            return GetHtml(url, out header, timeoutMsec);
        }
        
        /// <summary>
        /// Sends a GET and reads the whole body as text. The headers are returned as one string. A
        /// null response stream gives an empty body. Exceptions from GetResponse, such as timeouts
        /// or HTTP error statuses, reach the caller, which is why FeatureService wraps its calls in
        /// try blocks.
        /// </summary>
        public static string GetHtml(string url, out string header, int timeoutMsec)
        {
            WebRequest webRequest = WebRequest.Create(url);
            if (timeoutMsec > 0)
            {
                webRequest.Timeout = timeoutMsec;
            }
            using (WebResponse webResponse = webRequest.GetResponse())
            {
                Stream webStream = webResponse.GetResponseStream();
                header = webResponse.Headers.ToString();
                string response = string.Empty;
                if (webStream != null)
                {
                    var responseReader = new StreamReader(webStream);
                    response = responseReader.ReadToEnd();
                    webStream.Close();
                }
                return response;
            }
        }

        /// <summary>
        /// Sends postData as a form-urlencoded POST body through a WebClient that is disposed when
        /// the call ends.
        /// </summary>
        public static string GetHtml(string url, string postData)
        {
            return GetHtmlWithContentType(url, postData, "application/x-www-form-urlencoded");
        }
        
        public static string GetHtmlWithContentType(string url, string postData, string contentType)
        {
            return GetHtmlWithContentType(url, postData, contentType, null);
        }

        public static string GetHtmlWithContentType(string url, string postData, string contentType, WebHeaderCollection webHeaderCollection)
        {
            using (var client = new WebClient())
            {
                return GetHtml(url, postData, client, contentType, webHeaderCollection);
            }
        }

        /// <summary>
        /// Decodes the POST response bytes as UTF-8. A null byte array yields an empty string.
        /// </summary>
        public static string GetHtml(string url, string postData, WebClient client, 
            string contentType, WebHeaderCollection webHeaderCollection)
        {
            var bytes = GetWebBytes(url, postData, client, contentType, webHeaderCollection);
            
            return bytes != null ? Encoding.UTF8.GetString(bytes) : "";
        }

        public static byte[] GetWebBytes(string url, string postData, WebClient client)
        {
            return GetWebBytes(url, postData, client, "application/x-www-form-urlencoded");
        }

        public static byte[] GetWebBytes(string url, string postData, WebClient client, 
            string contentType)
        {
            return GetWebBytes(url, postData, client, contentType, null);
        }
        
        /// <summary>
        /// A null postData sends an empty body. The Content-Type header and any extra headers are
        /// added to the client's own Headers collection, so they stay on a client that the caller
        /// reuses.
        /// </summary>
        public static byte[] GetWebBytes(string url, string postData, WebClient client, 
            string contentType, WebHeaderCollection webHeaderCollection)
        {
            byte[] formData = postData != null ? Encoding.UTF8.GetBytes(postData) : new byte[] { };

            client.Headers.Add("Content-Type", contentType);
            if (webHeaderCollection != null)
            {
                client.Headers.Add(webHeaderCollection);
            }

            return client.UploadData(url, "POST", formData);
        }

        /// <summary>
        /// ASCII encoding turns any non-ASCII character into '?'.
        /// </summary>
        public static byte[] StringToBytes(string response)
        {
            return Encoding.ASCII.GetBytes(response);
        }
        
        #endregion Strings

        #region Paths

        public static string FileNameFromPath(string path)
        {
            return FileNameFromPath(path, "\\");
        }

        /// <summary>
        /// Returns the text after the last sep. For example, "C:\dir\file.txt" gives "file.txt". A
        /// path without sep is returned whole, and a path ending in sep gives "".
        /// </summary>
        public static string FileNameFromPath(string path, string sep)
        {
            string name = path;
            int lastIndexOf = path.LastIndexOf(sep);
            if (lastIndexOf >= 0)
            {
                name = path.Substring(lastIndexOf + 1);
            }
            return name;
        }
        
        /// <summary>
        /// Returns the text before the last backslash. For example, "C:\dir\file.txt" gives
        /// "C:\dir". It returns null when the path contains no backslash.
        /// </summary>
        public static string PathFromFullPath(string fullPath)
        {
            string name = null;
            int lastIndexOf = fullPath.LastIndexOf("\\");
            if (lastIndexOf >= 0)
            {
                name = fullPath.Substring(0, lastIndexOf);
            }
            return name;
        }

        public static int CurrentYear()
        {
            const int firstYear = 2012;
            
            // Clamps the year, so a clock set too far back never yields a year earlier than
            // firstYear.
            return Math.Max(firstYear, DateTime.Now.Year);
        }

        #endregion Paths

        #region CR-LF

        /// <summary>
        /// Collapses every run of CR and LF characters to a single CRLF. For example, "a\nb\r\n"
        /// gives "a\r\nb\r\n". Because runs collapse, blank lines disappear: "a\n\nb" gives
        /// "a\r\nb".
        /// </summary>
        public static string NormalizeCrLf(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            s = System.Text.RegularExpressions.Regex.Replace(s, "\n+", "\r", System.Text.RegularExpressions.RegexOptions.Multiline);
            s = System.Text.RegularExpressions.Regex.Replace(s, "\r+", "\r", System.Text.RegularExpressions.RegexOptions.Multiline);
            s = System.Text.RegularExpressions.Regex.Replace(s, "\r+", "\r\n", System.Text.RegularExpressions.RegexOptions.Multiline);
            return s;
        }
        
        /// <summary>
        /// Splits on any run of CR and LF characters, so blank lines produce no elements. For
        /// example, "a\r\n\r\nb" gives ["a","b"]. A trailing newline leaves a final empty element:
        /// "a\n" gives ["a",""]. Null gives an empty array.
        /// </summary>
        public static string[] SplitCrLf(this string s)
        {
            if (s == null)
            {
                return new string[0];
            }
            s = System.Text.RegularExpressions.Regex.Replace(s, "\n+", "\r", System.Text.RegularExpressions.RegexOptions.Multiline);
            s = System.Text.RegularExpressions.Regex.Replace(s, "\r+", "\r", System.Text.RegularExpressions.RegexOptions.Multiline);
            return s.Split('\r');
        }

        #endregion CR-LF

        #region Filenames

        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars reports, and each space, with
        /// "-". For example, "a b:c" gives "a-b-c" on Windows.
        /// </summary>
        public static string StripNonFileNameChars(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            return Path.GetInvalidFileNameChars()
                .Aggregate(s, (current, c) => current.Replace(c.ToString(), "-")).Replace(' ', '-');
        }

        #endregion Filenames

        #region RoboCopy job

        /// <summary>
        /// Prepares a path from a text box for a command line. A path containing a space loses one
        /// trailing backslash and is wrapped in quotes. For example, C:\My Files\ becomes "C:\My
        /// Files". Without the trim, the command line would see \" and read it as an escaped quote.
        /// A path without spaces is only trimmed.
        /// </summary>
        public static string GetPath(Control textBox)
        {
            string path = textBox.Text.Trim();
            if (path.IndexOf(' ') > -1)
            {
                if (path.EndsWith("\\"))
                {
                    path = path.Substring(0, path.Length - 1);
                }
                path = string.Format("\"{0}\"", path);
            }
            return path;
        }

        #endregion RoboCopy job

        #region Dialogs

        /// <summary>
        /// A length of zero or less gives an empty string.
        /// </summary>
        public static string CharRepeat(this char c, int length)
        {
            var sb = new StringBuilder();
            for (var c1 = 0; c1 < length; c1++)
            {
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Removes any trailing CR and LF characters and appends exactly one CRLF. Null or empty
        /// input gives just "\r\n".
        /// </summary>
        public static string TerminateLine(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "\r\n";
            }
            return string.Format("{0}\r\n", s.TrimEnd('\r', '\n'));
        }

        /// <summary>
        /// Unlike GetPath, this keeps a trailing backslash when it adds quotes.
        /// </summary>
        public static string QuoteSpaces(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            if (s.IndexOf(" ") <= -1)
            {
                return s;
            }
            return string.Format("\"{0}\"", s);
        }

        #endregion Dialogs

        #region Status

        /// <summary>
        /// Increments the stored count, stopping at int.MaxValue so the value cannot overflow. It
        /// then saves the count and shows it.
        /// </summary>
        public static void IncrementRoboCount(ToolStripStatusLabel toolStripStatusLabel)
        {
            int roboCount = RegistrySettings.RoboCount;
            if (roboCount < int.MaxValue)
            {
                roboCount++;
            }
            RegistrySettings.RoboCount = roboCount;
            ShowRoboCount(roboCount, toolStripStatusLabel);
        }

        public static void ShowRoboCount(int roboCount, ToolStripStatusLabel toolStripStatusLabel)
        {
            // A roboCount of -1 means the value is read from the stored settings.
            if (roboCount == -1)
            {
                roboCount = RegistrySettings.RoboCount;
            }
            // For example, 1234567 shows as "RoboCount: 1,234,567", using the current culture's
            // group separator, and zero shows as "0".
            toolStripStatusLabel.Text = string.Format("RoboCount: {0:#,###,###,##0}", roboCount);
        }

        #endregion Status

        /// <summary>
        /// Turns the text box red while the message box shows the message followed by the box's
        /// text. After the dialog closes, it waits half a second on the calling thread, then
        /// restores the normal colour and focuses the box.
        /// </summary>
        public static void Warn(Form form, string message, TextBox tb)
        {
            tb.BackColor = Color.Red;

            MessageBoxEx.Show(form, string.Format("{0}\r\n\r\n{1}", message , tb.Text),
                    "WinRoboCopy", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);

            System.Threading.Thread.Sleep(500);
            tb.BackColor = SystemColors.Window;
            tb.Focus();
        }

        #region RoboJob

        /// <summary>
        /// Moves recognised switches out of the free-text Other options into RoboJob fields. Items
        /// are matched after trimming and upper-casing. Unrecognised items keep their original
        /// spelling, and empty items from repeated spaces are dropped. The flags are only ever set
        /// to true, never cleared. For example, "/xo /mt:4 /R:3" sets Xo, sets Mt to 4, and leaves
        /// Other as "/R:3".
        /// </summary>
        public static void UpdateRoboJob(RoboJob roboJob)
        {
            var otherItems = roboJob.Other.Split(' ').ToList();
            var updated = new List<string>();
            foreach (var otherItem in otherItems)
            {
                switch (otherItem.Trim().ToUpper())
                {
                    case "/XC":
                        {
                            roboJob.Xc = true;
                            break;
                        }
                    case "/XN":
                        {
                            roboJob.Xn = true;
                            break;
                        }
                    case "/XO":
                        {
                            roboJob.Xo = true;
                            break;
                        }
                    case "/XX":
                        {
                            roboJob.Xx = true;
                            break;
                        }
                    case "/XL":
                        {
                            roboJob.Xl = true;
                            break;
                        }
                    case "/IS":
                        {
                            roboJob.Is = true;
                            break;
                        }
                    case "/IT":
                        {
                            roboJob.It = true;
                            break;
                        }
                    case "/FFT":
                        {
                            roboJob.Fft = true;
                            break;
                        }
                    default:
                        {
                            var item = otherItem.Trim().ToUpper();
                            // /MT and /MT: with no number take 8 threads. A /MT: followed by a
                            // non-number stays in Other.
                            if (item == "/MT" || item.StartsWith("/MT:"))
                            {
                                if (item == "/MT")
                                {
                                    item += ":8";
                                }
                                if (item == "/MT:")
                                {
                                    item += "8";
                                }
                                var sa = item.Split(':');
                                string s = sa[1];
                                int n;
                                if (Int32.TryParse(s, out n))
                                {
                                    roboJob.Mt = n;
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(otherItem))
                                    {
                                        updated.Add(otherItem);
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(otherItem))
                                {
                                    updated.Add(otherItem);
                                }
                            }
                            break;
                        }
                }
            }
            // When nothing remains, Other becomes an empty string rather than null.
            roboJob.Other = updated.Count == 0 ? string.Empty : string.Join(" ", updated.ToArray());
        }

        #endregion RoboJob

        #region DataUse

        /// <summary>
        /// Removes "%" and parses the rest with the current culture. If that throws
        /// FormatException, it retries with dots changed to commas. A second failure, or any other
        /// exception, reaches the caller.
        /// </summary>
        public static decimal GetPercent(string line)
        {
            try
            {
                return Convert.ToDecimal(line.Replace("%", ""));
            }
            catch (FormatException)
            {
                // due to continents
                return Convert.ToDecimal(line.Replace(".", ",").Replace("%", ""));
            }
        }

        /// <summary>
        /// Tests the trimmed text against each marker in order, case-insensitively, and returns on
        /// the first match with that marker in the out parameter. Each marker is used as a regular
        /// expression anchored at the start, so regex metacharacters in a marker act as pattern
        /// syntax. An empty marker list returns false with an empty marker.
        /// </summary>
        public static bool HasMarker(IEnumerable<string> markers, string text, out string marker)
        {
            bool marked = false;
            marker = string.Empty;
            foreach (string m in markers)
            {
                marked = System.Text.RegularExpressions.Regex.IsMatch(text.Trim(), string.Format("^{0}", m),
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (marked)
                {
                    marker = m;
                    break;
                }
            }
            return marked;
        }

        #endregion DataUse
        
        #region OpenFolder
        public static void OpenFolder(Form form, string folder)
        {
            // if nothing in the UI, open nothing
            if (folder.Length == 0)
            {
                return;
            }
            
            // A path that does not exist produces a message instead of an Explorer window.
            if (!Directory.Exists(folder))
            {
                MessageBoxEx.Show(form,
                    string.Format("Cannot open directory because it does not exist.\r\n\r\nDirectory: {0}",
                        folder),
                    "WinRoboCopy");
                return;
            }
            // Starts Explorer with the folder quoted, so paths containing spaces stay a single
            // argument.
            var process = new Process
            {
                StartInfo =
                {
                    UseShellExecute = true,
                    RedirectStandardOutput = false,
                    FileName = "explorer.exe",
                    Arguments = string.Format("\"{0}\"", folder),
                    CreateNoWindow = false
                }
            };
            process.Start();
        }

        #endregion OpenFolder

        #region Windows Utilities

        /// <summary>
        /// Appending int.MinValue means an empty argument list returns int.MinValue instead of
        /// throwing, as Max does on an empty sequence.
        /// </summary>
        public static int Max(params int[] width)
        {
            return width.Concat(new[] { int.MinValue }).Max();
        }

        // for stacking forms

        public static void PutBelow(Control top, Control bottom)
        {
            // Places the bottom control 20 pixels below the top control's top edge, at the same
            // left position.
            bottom.Left = top.Left;
            bottom.Top = top.Top + 20;
        }

        #endregion Windows Utilities
        
        #region License

        /// <summary>
        /// Shows the license dialog only until acceptance is stored. Declining calls
        /// Application.Exit and stores nothing, so the dialog appears again on the next start.
        /// </summary>
        public static void CheckLicense(Form form)
        {
            if (RegistrySettings.LicenseAccepted)
            {
                return;
            }

            var dialog = new License();
            DialogResult result = dialog.ShowDialog(form);
            if (result != DialogResult.OK)
            {
                Application.Exit();
                return;
            }
            RegistrySettings.LicenseAccepted = true;
        }

        #endregion License

        #region Registry

        /// <summary>
        /// CreateSubKey opens the product key under the current user, creating it if it does not
        /// exist yet. Values are always written there, never to the local machine.
        /// </summary>
        public static void SetRegSetting(string name, object value)
        {
            // we can only set the user level
            RegistryKey k = Utility.RegistryKeyCurrentUser.CreateSubKey(@"SOFTWARE\" + Application.ProductName);
            if (k != null)
            {
                k.SetValue(name, value);        // set current user value
                k.Close();
            }
        }

        public static string GetRegSetting(string name)
        {
            return GetRegSetting(name, string.Empty);
        }

        public static string GetRegSetting(string name, string defaultValue)
        {
            return GetRegSettingObject(name, defaultValue).ToString();
        }

        public static bool GetRegSettingBool(string name)
        {
            return GetRegSettingBool(name, false);
        }

        public static bool GetRegSettingBool(string name, bool defaultValue)
        {
            // Compares the stored text with "true", ignoring case. Any other value, including a
            // missing one with a false default, gives false.
            return GetRegSettingObject(name, defaultValue).ToString().ToLower() == true.ToString().ToLower();
        }

        public static Guid GetRegSettingGuid(string name)
        {
            return GetRegSettingGuid(name, new Guid());
        }

        /// <summary>
        /// A stored value that is empty or not a valid Guid gives defaultValue.
        /// </summary>
        public static Guid GetRegSettingGuid(string name, Guid defaultValue)
        {
            string guid = GetRegSetting(name, defaultValue.ToString());
            if (string.IsNullOrEmpty(guid))
            {
                return defaultValue;
            }
            Guid value;
            try
            {
                value = new Guid(guid);
            }
            catch
            {
                return defaultValue;
            }
            return value;
        }

        public static Guid? GetRegSettingNullableGuid(string name)
        {
            return GetRegSettingNullableGuid(name, default(Guid?));
        }

        public static Guid? GetRegSettingNullableGuid(string name, Guid? defaultValue)
        {
            // A null default turns into an empty string here, which leads to returning the null
            // default when nothing is stored.
            String guid = GetRegSetting(name, defaultValue.ToString());
            if (string.IsNullOrEmpty(guid))
            {
                return defaultValue;
            }
            Guid value;
            try
            {
                value = new Guid(guid);
            }
            catch
            {
                return defaultValue;
            }
            return value;
        }

        public static int GetRegSettingInt(string name)
        {
            return GetRegSettingInt(name, 0);
        }

        public static int GetRegSettingInt(string name, int defaultValue)
        {
            // Convert.ToInt32 throws if a stored value is not numeric.
            return Convert.ToInt32(GetRegSettingObject(name, defaultValue));
        }

        /// <summary>
        /// Reads from the current user first. The returned object is compared by reference with
        /// defaultValue, which works because the inner lookup returns that same object when the
        /// value is missing. Only then is the local machine read, and any exception there is
        /// ignored. For example, GetRegSettingInt boxes its default once and passes the same box
        /// through both lookups.
        /// </summary>
        public static object GetRegSettingObject(string name, object defaultValue)
        {
            object value = GetRegSettingObject(RegistryKeyCurrentUser, name, defaultValue);
            if (value == defaultValue)
            {
                try
                {
                    value = GetRegSettingObject(RegistryKeyLocalMachine, name, defaultValue);
                }
                catch
                {
                }
            }
            return value;
        }

        /// <summary>
        /// Returns defaultValue when the product key or the named value is missing, or when reading
        /// throws. The key is closed in every case.
        /// </summary>
        public static object GetRegSettingObject(RegistryKey registryKey, string name, object defaultValue)
        {
            RegistryKey k = registryKey.OpenSubKey(@"SOFTWARE\" + Application.ProductName);
            if (k == null)
            {
                return defaultValue;
            }

            try
            {
                return k.GetValue(name) ?? defaultValue;
            }
            catch (Exception)
            {
                return defaultValue;
            }
            finally
            {
                k.Close();
            }
        }

        #endregion Registry

        #region Control manipulation

        /// <summary>
        /// Restores the Text, Top and Left saved in an OrigControlInfo Tag. A control without such
        /// a Tag is left unchanged.
        /// </summary>
        public static void ControlRestore(Control control)
        {
            if (control.Tag == null)
            {
                return;
            }
            if (!(control.Tag is OrigControlInfo))
            {
                return;
            }
            control.Text = ((OrigControlInfo) control.Tag).Text;
            control.Top = ((OrigControlInfo) control.Tag).Top;
            control.Left = ((OrigControlInfo) control.Tag).Left;
        }

        public static string LowerAndCapitalize(string s)
        {
            // For example, "hELLO" gives "Hello".
            return string.IsNullOrEmpty(s) ? s : s.Substring(0, 1).ToUpper() + s.Substring(1).ToLower();
        }

        #endregion Control manipulation

        #region Screen

        /// <summary>
        /// True when the point lies in the working area of any screen, which excludes taskbars.
        /// </summary>
        public static bool IsOnScreen(Point p)
        {
            Screen[] screens = Screen.AllScreens;
            return screens.Any(screen => screen.WorkingArea.Contains(p));
        }

        /// <summary>
        /// Checks all four corners of the rectangle. Each corner may lie on a different screen, so
        /// a window spanning two monitors still counts as on screen.
        /// </summary>
        public static bool IsOnScreen(Point p, int width, int height)
        {
            var topRight = new Point(p.X + width, p.Y);
            var bottomLeft = new Point(p.X, p.Y + height);
            var bottomRight = new Point(p.X + width, p.Y + height);

            return IsOnScreen(p) && IsOnScreen(topRight) && IsOnScreen(bottomLeft) && IsOnScreen(bottomRight);
        }

        #endregion Screen

        #region SafeStreamReader

        /// <summary>
        /// A null reader counts as ended. An ArgumentException is logged and reported as not ended,
        /// so a read loop keeps going.
        /// </summary>
        public static bool SafeEndOfStream(this StreamReader sr)
        {
            if (sr == null)
            {
                return true;
            }

            try
            {
                return sr.EndOfStream;
            }
            catch (ArgumentException argumentException)
            {
                _logFile.Write("SafeEndOfStream-ArgumentException!!!!!!!!!!!!!");
                _logFile.Write(argumentException.GetExceptionDescription());
                return false;
            }
        }

        /// <summary>
        /// Returns the trimmed line. End of stream and an ArgumentException both give an empty
        /// string, so callers cannot tell these apart from a blank line.
        /// </summary>
        public static string SafeGetLine(this StreamReader streamReader)
        {
            string line = string.Empty;
            try
            {
                line = streamReader.ReadLine();
            }
            catch (ArgumentException argumentException)
            {
                _logFile.Write("SafeGetLine-ArgumentException!!!!!!!!!!!!!");
                _logFile.Write(argumentException.GetExceptionDescription());
            }
            line = line != null ? line.Trim() : string.Empty;
            return line;
        }

        #endregion SafeStreamReader

    }
}
