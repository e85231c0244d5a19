/*
 * Reports program activity to a remote HTTP feature service and reads product information back
 * from it. Feature usage and installation attributes are each sent as a GET on a new background
 * thread, only when RegistrySettings.AllowFeatureService is set. An attribute is recorded in the
 * registry after the server confirms it, so the same value is not sent again. GetProductInfo runs
 * synchronously on the caller's thread and returns null on any failure. ReportException POSTs one
 * report per exception in an InnerException chain, linked by generated keys. Failures inside this
 * class go to a dedicated log, and only when exception logging is enabled.
 */
namespace BrateTro.WinRoboCopy.Classes
{
    using System;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Web.Script.Serialization;

    public static class FeatureService
    {
        public const string FeatureServiceDomain = "services.example";

        /// <summary>
        /// Base URL with a trailing slash, so every request appends "Feature.aspx?m=..." directly
        /// to it.
        /// </summary>
        private static string FeatureServicePath
        {
            get
            {
                return string.Format("http://{0}/FeatureService/1.0/", FeatureServiceDomain);
            }
        }

        public const string FeatureStatDeny = "852293C2-7812-4438-B69E-E0F054E21860";
        public const string FeatureStatAllow = "AC1AA41F-37E8-4D7A-9D49-EF31A38A0AC8";

        /// <summary>
        /// Read once from the executing assembly and sent as the v= parameter in feature, version
        /// and exception requests.
        /// </summary>
        public static readonly string CurrentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Receives the failures caught in this class, through LogException.
        /// </summary>
        private static readonly LogFile FeatureServiceExceptionLog = new LogFile(App.Files.FeatureServiceExceptionLog);

        #region Feature

        /// <summary>
        /// Identifiers passed to FeatureUsed. They go into the f= query parameter without URL
        /// encoding, so any new value must contain only URL-safe characters.
        /// </summary>
        public const string FeatureStartUp = "B79B6ADB-6425-4F15-A8C0-A570524DD5DA";
        public const string FeatureShutdown = "C262947B-8BBE-48C8-948C-C95AD850933A";
        public const string FeatureSaveJob = "B1D2FBB0-8A4D-4586-B103-8FB01F097385";
        public const string FeatureDeleteJob = "2D0975F5-48CA-4483-8A68-0F432FB970FB";
        public const string FeatureClearForm = "65793FAF-D539-41C2-AEFD-8B1139A324D1";
        public const string FeatureBrowseFrom = "6BAFF125-1BF9-4067-B688-307BCF60E395";
        public const string FeatureOpenFrom = "EC3BCF76-6592-4CC9-A065-E9BFA17DCC78";
        public const string FeatureBrowseTo = "B1D2A54E-A9B8-4527-9247-905D5B8BA64E";
        public const string FeatureOpenTo = "2722A2AC-D38B-4D27-BEC0-4F228E85874F";
        public const string FeatureRoboCopyStart = "9CB8DB25-9F6C-4EF0-AF69-2DECE3030403";
        public const string FeatureRoboCopyStop = "3B4F4641-2B7F-420D-A30C-B05289F4EED3";
        public const string FeatureClearOutput = "CFF9A8ED-E9E7-49A4-A9DD-AEFB5FE54A93";
        public const string FeatureWebSiteClick = "95E0211B-D4E9-4806-B732-EF5E7E10CD01";
        public const string FeaturePayPalClick = "6A8B99A7-B525-4A8B-B1B7-976773D88C7E";
        public const string FeatureLoggingOn = "3B3309DD-A16E-4455-9057-8FECECE89F70";
        public const string FeatureLoggingOff = "6057E129-794A-4AFB-81B5-46B8666A453A";
        public const string FeatureRoboCopyHelp = "6F7E5C6F-C4C2-4980-B354-8B529FCE93EF";
        public const string FeatureWinRoboCopyHelp = "9FBD343E-7A89-41CB-B810-0BA85E71759A";
        public const string FeatureInstallationInfo = "C5D25669-376B-4989-9ECC-4D3608F0125E";
        public const string FeatureRoboCopyLocation = "030E371A-4BEA-4C44-A39C-0B9CCF1E6367";
        public const string FeatureLocationSetPath = "8BF32841-0EBB-42B4-9235-FBDE01A1C19A";
        public const string FeatureLocationSetSpecific = "31170290-DC3D-4447-B709-586BF3B7280A";
        public const string FeatureCopyOptions = "3A3EF297-C325-4E83-9FB3-43B2F0E81AA5";
        public const string FeatureTestFeature = "B91DA32C-E165-4385-969C-9BE5E44607F2";
        public const string FeatureScheduleJob = "C5560FFC-6647-4646-9279-5DAB9E5B229C";
        public const string FeatureOptions = "EF320204-C32F-4888-A229-D804D67FCDF4";
        public const string FeatureDragDropFiles = "8CCBFD25-3F3B-4FD1-812A-BB340752BAC5";
        public const string FeatureAbout = "145CFDCD-7853-4771-9852-D4E01A9E1E01";
        public const string FeatureSaveAsCmd = "9FDCEDB7-744A-48BA-81BA-750B0F2CD4AE";
        public const string FeaturePreCopyScriptUsed = "942f82c7-24e1-45a2-b59e-353331f332eb";
        public const string FeaturePostCopyScriptUsed = "69ca7e58-d19e-436f-b4b9-666db0b916c1";
        public const string FeatureScriptsHelpClick = "aa12c722-b70a-4078-a730-488a65e14fa1";

        #endregion Feature

        #region FeatureUsed

        /// <summary>
        /// Same as FeatureUsed(featureId, null), so the request carries no d= parameter.
        /// </summary>
        public static void FeatureUsed(string featureId)
        {
            FeatureUsed(featureId, null);
        }

        /// <summary>
        /// Builds a GET URL carrying the installation id, the feature id and the version, then
        /// sends it on a new background thread, so the caller never waits for the network. Because
        /// the thread is a background thread, it does not keep the process alive, and a request
        /// still in flight at exit may be dropped. Every call starts its own thread.
        /// </summary>
        public static void FeatureUsed(String featureId, string data)
        {
            // The opt-out check comes before any URL is built, so nothing is sent when reporting
            // is disallowed.
            if (!RegistrySettings.AllowFeatureService)
            {
                // disable logging if user denied
                return;
            }

            // Null or empty data yields an empty d, and the d= parameter is then left off
            // entirely.
            string d = data != null ? Utility.UrlEncode(data) : string.Empty;

            var url = new StringBuilder(string.Format("{0}Feature.aspx?m=feature&i={1}&f={2}&v={3}",
                FeatureServicePath, Program.InstallationId, featureId, CurrentVersion));
            if (!string.IsNullOrEmpty(d))
            {
                url.AppendFormat("&d={0}", d);
            }

            var thread = new Thread(() => LogUsageThread(url.ToString())) { IsBackground = true };
            thread.Start();
        }

        #endregion FeatureUsed

        #region InstallationAttribute

        /// <summary>
        /// Sends an attribute and value pair once per change. The registry value named after the
        /// attribute holds the last value the server accepted. If it already equals value, nothing
        /// is sent. The registry is updated only when the server answers with Success, so a failed
        /// send is tried again on the next call.
        /// </summary>
        public static void InstallationAttribute(String attribute, string value)
        {
            if (!RegistrySettings.AllowFeatureService)
            {
                // disable logging if user denied
                return;
            }

            if (Utility.GetRegSetting(attribute) == value)
            {
                // already logged
                return;
            }

            string a = attribute != null ? Utility.UrlEncode(attribute) : string.Empty;
            string v = value != null ? Utility.UrlEncode(value) : string.Empty;

            // A null or empty attribute or value ends the call without a request.
            if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(v))
            {
                return;
            }

            var url = new StringBuilder(string.Format("{0}Feature.aspx?m=option&i={1}&a={2}&v={3}",
                FeatureServicePath, Program.InstallationId, a, v));

            var thread = new Thread(() => LogUsageThread(url.ToString(), attribute, value)) { IsBackground = true };
            thread.Start();
        }

        #endregion InstallationAttribute
        
        #region Get product information

        /// <summary>
        /// Asks the service for current version information and deserializes its JSON reply. The
        /// call blocks for up to 10000 ms and does not check AllowFeatureService. It returns null
        /// when the request throws, when the response is empty, or when the JSON cannot be
        /// deserialized. Each of those failures is logged.
        /// </summary>
        public static CurrentVersionAjaxResult GetProductInfo()
        {
            var url = new StringBuilder(string.Format("{0}Feature.aspx?m=currentversion&i={1}&v={2}",
                FeatureServicePath, Program.InstallationId, CurrentVersion));

            string response = null;
            try
            {
                response = Utility.GetHtml(url.ToString(), 10000);
            }
            catch (Exception ex)
            {
                LogException("Using Feature Service.", ex);
            }
            if (string.IsNullOrEmpty(response))
            {
                return null;
            }

            var serializer = new JavaScriptSerializer();
            try
            {
                return serializer.Deserialize<CurrentVersionAjaxResult>(response);
            }
            catch (Exception ex)
            {
                LogException("Using Feature Service.", ex);
                return null;
            }
        }

        #endregion Get product information

        #region LogUsageThread

        /// <summary>
        /// Runs on the background thread started by FeatureUsed and ignores the response. Every
        /// exception is caught here, because an unhandled exception on a worker thread would end
        /// the whole process.
        /// </summary>
        private static void LogUsageThread(string url)
        {
            try
            {
                Utility.GetHtml(url, 10000);
            }
            catch (Exception ex)
            {
                LogException("Using Feature Service.", ex);
            }
        }

        /// <summary>
        /// Runs on the thread started by InstallationAttribute. It stores the value in the registry
        /// only when the reply deserializes and reports Success. Any exception, from the request or
        /// from parsing, is logged and leaves the registry unchanged.
        /// </summary>
        private static void LogUsageThread(string url, string attribute, string value)
        {
            try
            {
                string response = Utility.GetHtml(url, 10000);
                var serializer = new JavaScriptSerializer();
                var result = serializer.Deserialize<CurrentVersionAjaxResult>(response);
                if (result.Success)
                {
                    // remember it has been logged
                    Utility.SetRegSetting(attribute, value);
                }
            }
            catch (Exception ex)
            {
                LogException("Using Feature Service.", ex);
            }
        }

        #endregion LogUsageThread

        #region LogException

        /// <summary>
        /// Writes the description and the exception details to FeatureServiceExceptionLog, but only
        /// while exception logging is enabled in the settings.
        /// </summary>
        private static void LogException(string desc, Exception ex)
        {
            if (RegistrySettings.ExceptionLoggingEnabled)
            {
                FeatureServiceExceptionLog.Write(ExceptionHelper.GetExceptionDescription(desc, ex));
            }
        }
        #endregion LogException

        #region ReportException

        /// <summary>
        /// Reports one exception per call, then recurses into InnerException. Each report gets a
        /// fresh key, sent as e=, and an inner exception's report carries its outer exception's key
        /// as p=, so the service can rebuild the chain. The null check below ends the recursion.
        /// The POST runs synchronously, and its exceptions are not caught here.
        /// </summary>
        public static void ReportException(Exception exception, Guid? parentKey = default(Guid?),
            bool recurse = true)
        {
            if (exception == null)
            {
                return;
            }
            var key = Guid.NewGuid();

            // The exception fields are URL-encoded because they go into a form-encoded body, where
            // a raw & or = would split parameters.
            string exceptionType = HttpUtility.UrlEncode(exception.GetType().ToString());
            string exceptionTargetSite = HttpUtility.UrlEncode(exception.TargetSite != null
                ? exception.TargetSite.ToString() : string.Empty);
            string exceptionMessage = HttpUtility.UrlEncode(exception.Message);
            string exceptionStackTrace = HttpUtility.UrlEncode(exception.StackTrace);
            string osPlatform = Environment.OSVersion.ToString();
            string osVersion = Environment.OSVersion.Version.ToString();
            string languageName = Utility.GetRegSetting("Language");

            // the strings may have & and = in them
            var parameters =
                new StringBuilder(string.Format("t={0}&ts={1}&me={2}&s={3}&i={4}&v={5}&e={6}&os={7}&ov={8}&l={9}",
                exceptionType, exceptionTargetSite, exceptionMessage, exceptionStackTrace,
                Program.InstallationId, CurrentVersion, key, osPlatform, osVersion,
                languageName));

            // Set only for inner exceptions, or when a caller links a report to an earlier key.
            if (parentKey != null)
            {
                parameters.AppendFormat("&p={0}", parentKey.Value);
            }
            
            string url = string.Format("{0}Feature.aspx?m=exceptionReport", FeatureServicePath);
            Utility.GetHtml(url, parameters.ToString());

            // With recurse false, only this exception is reported.
            if (recurse)
            {
                ReportException(exception.InnerException, key, true);
            }
        }

        #endregion ReportException
    }
}
