/*
 * Holds the names used for log files and builds the path of RoboJobs.xml in the user's application
 * data folder.
 */
#region NameSpaces

using System;
using System.IO;

#endregion

namespace BrateTro.WinRoboCopy.App
{
    public static class Files
    {
        public const string ExceptionLog = "ExceptionLog";
        public const string RoboLog = "RoboLog";
        public const string FeatureServiceExceptionLog = "FeatureServiceExceptionLog";

        public static string RoboJobsXml
        {
            get
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WinRoboCopy");
                // Runs on every read, so callers can write the file without creating the folder
                // first.
                Directory.CreateDirectory(folder);
                return Path.Combine(folder, "RoboJobs.xml");
            }
        }
    }
}
