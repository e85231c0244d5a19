namespace BrateTro.WinRoboCopy.Classes
{
    public static class Language
    {
        /// <summary>
        /// robocopy's English words for its folder and file classes; [6] and [7] are the extra
        /// folder and extra file words. Other languages use these too until their wording is known.
        /// </summary>
        private static readonly string[] EnglishTerms =
        {
            "New Dir", "New File", "Newer", "Older", "Changed", "same", "*EXTRA Dir", "*EXTRA File"
        };

        public static RoboLocator.Language RoboCopyLanguage { get; private set; }

        public static string[] LanguageTerms
        {
            get { return EnglishTerms; }
        }

        public static string[] SetDirTextTerms
        {
            get { return new[] { LanguageTerms[0], LanguageTerms[6] }; }
        }

        public static string[] SetFileTextTerms
        {
            get { return new[] { LanguageTerms[1], LanguageTerms[2], LanguageTerms[3], LanguageTerms[4], LanguageTerms[5], LanguageTerms[7] }; }
        }

        public static string[] DirectoryProgressTerms
        {
            get { return new[] { LanguageTerms[5] }; }
        }

        public static void SetRoboCopyLanguage()
        {
            RoboCopyLanguage = RoboLocator.RoboCopyLanguage(WinRoboCopyForm.RoboCopyRunLocation);
        }
    }
}
