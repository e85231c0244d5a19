/*
 * Maps setting names to typed properties that read or write through Utility's registry helpers on
 * every access, with nothing cached. Only AllowFeatureService and ExceptionLoggingEnabled pass a
 * default, which is true; for the other getters an unset value is whatever Utility returns.
 */
#region NameSpaces

using System;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public static class RegistrySettings
    {
        /// <summary>
        /// Guid.Empty is taken as not stored: the first read makes and stores a new Guid, and later
        /// reads return that one.
        /// </summary>
        public static Guid InstallationId
        {
            get
            {
                var installationId = Utility.GetRegSettingGuid("InstallationId");
                if (installationId == Guid.Empty)
                {
                    installationId = Guid.NewGuid();
                    Utility.SetRegSetting("InstallationId", installationId.ToString());
                }
                return installationId;
            }
        }

        public static bool AllowFeatureService
        {
            get { return Utility.GetRegSettingBool("AllowFeatureService", true); }
        }

        public static bool ExceptionLoggingEnabled
        {
            get { return Utility.GetRegSettingBool("ExceptionLoggingEnabled", true); }
        }

        public static bool LoggingEnabled
        {
            get { return Utility.GetRegSettingBool("LoggingEnabled"); }
            set { Utility.SetRegSetting("LoggingEnabled", value); }
        }

        public static bool LicenseAccepted
        {
            get { return Utility.GetRegSettingBool("LicenseAccepted"); }
            set { Utility.SetRegSetting("LicenseAccepted", value); }
        }

        /// <summary>
        /// No setter here; WarningWithOption stores true under any setting name it is given.
        /// </summary>
        public static bool MirWarningAccepted
        {
            get { return Utility.GetRegSettingBool("MirWarningAccepted"); }
        }

        public static bool PurgeWarningAccepted
        {
            get { return Utility.GetRegSettingBool("PurgeWarningAccepted"); }
        }

        /// <summary>
        /// The main form sets this to the trimmed name in the job box on Save and RoboCopy, and to
        /// the job's name when a job is loaded.
        /// </summary>
        public static string LastRoboJob
        {
            get { return Utility.GetRegSetting("LastRoboJob"); }
            set { Utility.SetRegSetting("LastRoboJob", value); }
        }

        public static int RoboCount
        {
            get { return Utility.GetRegSettingInt("RoboCount"); }
            set { Utility.SetRegSetting("RoboCount", value); }
        }

        public static int ScriptFormHeight
        {
            get { return Utility.GetRegSettingInt("ScriptFormHeight"); }
            set { Utility.SetRegSetting("ScriptFormHeight", value); }
        }

        public static int ScriptFormWidth
        {
            get { return Utility.GetRegSettingInt("ScriptFormWidth"); }
            set { Utility.SetRegSetting("ScriptFormWidth", value); }
        }
    }
}
