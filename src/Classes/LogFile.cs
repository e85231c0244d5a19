using System;
using System.IO;
using System.Threading;         

namespace BrateTro.WinRoboCopy.Classes
{
    public class LogFile : IDisposable
    {
        private string _fileName = "";

        public string FileName
        {
            get
            {
                // Replace the date string and time string
                string filename = _fileName.Replace("<datestring/>", DateString).Replace("<timestring/>", TimeString);

                return filename;
            }
            set
            {
                string filename = value;

                filename = filename.ToLower();

                // Remove the extension
                if (filename.EndsWith("." + _optionExt))
                {
                    filename = filename.Substring(0, filename.Length - ("." + _optionExt).Length);
                }

                // Add the date string if we don't have it
                if (filename.IndexOf("<datestring/>") < 1)
                {
                    filename = filename + "_<datestring/>";
                }

                // Add the directory if we don't have it
                if (filename.IndexOf(":\\") <= 0 && filename.IndexOf("\\\\") < 0)
                {
                    filename = @"c:\logfiles\" + filename;
                }

                // Add the extension if we don't have it
                if (!filename.EndsWith(_optionExt) && _optionExt.Length > 0)
                {
                    filename = filename + "." + _optionExt;
                }

                _fileName = filename;
            }
        }

        public string DateString
        {
            get { return string.Format("{0:0000}_{1:00}_{2:00}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day); }
        }

        public string TimeString
        {
            get { return string.Format("{0:00}.{1:00}.{2:00}", DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second); }
        }

        public string DateTimeString
        {
            get { return (DateTime.Now).ToString(); }
        }

        #region Properties

        private string _lastOpenFileName = "";
        private StreamWriter _fileStream;
        private readonly bool _optionAddDateTime = true;
        private readonly bool _optionAddCrlf = true;
        private readonly bool _optionKeepOpen = false;

        /// <summary>
        /// If true (default), ignore and write exceptions.  Otherwise, throw exceptions
        /// </summary>
        public bool IgnoreExceptions = true;


        /// <summary>
        /// Sets the extension of the log file. Default is "log"
        /// </summary>
        private readonly string _optionExt = "log";
        #endregion

        public LogFile()
        {
            FileName = "logfile";
        }

        #region Constructors

        public LogFile(string filename)
        {
            FileName = filename;
        }

        public LogFile(string filename, bool keepOpen)
        {
            FileName = filename;
            _optionKeepOpen = keepOpen;
        }

        public LogFile(string filename, bool keepOpen, bool addDateTime)
        {
            FileName = filename;
            _optionKeepOpen = keepOpen;
            _optionAddDateTime = addDateTime;
        }

        public LogFile(string filename, bool keepOpen, bool addDateTime, bool addCrlf)
        {
            FileName = filename;
            _optionKeepOpen = keepOpen;
            _optionAddDateTime = addDateTime;
            _optionAddCrlf = addCrlf;
        }

        public LogFile(string filename, bool keepOpen, bool addDateTime, bool addCrlf, string ext)
        {
            _optionExt = ext;

            FileName = filename;
            _optionKeepOpen = keepOpen;
            _optionAddDateTime = addDateTime;
            _optionAddCrlf = addCrlf;
        }
        #endregion
        #region Private methods

        private void Open()
        {
            int retryCount = 0;

            // It's already open, close it first
            if (_lastOpenFileName != "")
            {
                // Close the file
                Close();
            }

            // Get the possibly new file name
            _lastOpenFileName = FileName;

            // Check for the file existence
            if (!File.Exists(_lastOpenFileName))
            {
                // Check for the directory existence
                if (!Directory.Exists(FileDirectory(_lastOpenFileName)))
                {
                    // Create the directory
                    Directory.CreateDirectory(FileDirectory(_lastOpenFileName));
                }

                // Create the file and close it
                FileStream fs = File.Create(_lastOpenFileName);

                // Close it
                fs.Close();
            }

            do
            {
                try
                {
                    _fileStream = File.AppendText(_lastOpenFileName);
                    retryCount = 0;
                }
                catch (Exception)
                {
                    // Increment the retry count
                    if (retryCount++ > 3)
                    {
                        // Ok, we're bailing
                        throw;
                    }
                    Thread.Sleep(1000);
                }
            } while (retryCount > 0);
        }

        // Return the directory path of a file path - NULL safe
        private static string FileDirectory(string fullPath)
        {
            // Is it a file path?
            if (fullPath == null) return null;

            int pos = fullPath.LastIndexOf('\\');
            // No directory specified
            if (pos == -1) return "";

            // Return it
            return fullPath.Substring(0, pos + 1);

        }

        #endregion

        #region Public methods

        /// <summary>
        /// Write a line to the log file
        /// </summary>
        /// <param name="logMessage"></param>
        public void Write(string logMessage)
        {
            try
            {
                if (!_optionKeepOpen || _lastOpenFileName != FileName)
                {
                    //	OPEN LOG FILE
                    Open();
                }

                if (_optionAddDateTime)
                {
                    logMessage = DateTimeString + " " + logMessage;
                }

                if (_optionAddCrlf)
                {
                    logMessage += "\r\n";
                }

                //	AND WRITE THE LINE
                _fileStream.Write(logMessage);
                
                // If we don't need to keep it open, don't
                if (!_optionKeepOpen)
                {
                    Close();
                }
            }
            catch (Exception)
            {
                // Throw if we're supposed to
                if (!IgnoreExceptions)
                {
                    throw;
                }
            }
            finally
            {
                // Finally close the file if we're supposed to
                try
                {
                    if (!_optionKeepOpen)
                    {
                        Close();
                    }
                }
                catch (Exception)
                {
                    // Throw if we're supposed to
                    if (!IgnoreExceptions)
                    {
                        throw;
                    }
                }
            }
        }


        #endregion
        #region Private methods

        private void Close()
        {
            _lastOpenFileName = "";

            // Close it
            _fileStream.Close();
        }

        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                if (_fileStream != null)
                {
                    _fileStream.Close();
                }
            }
            catch{}
        }
        #endregion
    }
}
