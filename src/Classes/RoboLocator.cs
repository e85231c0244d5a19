/*
 * Runs a given executable with the "/???" argument and captures its standard output as help text.
 * Presence is decided by whether that text mentions "robocopy" in any letter case, and the
 * language is guessed from localized phrases in the same text. A failed start or read is treated
 * as empty help text rather than an error. LanguageString turns a detected language into a display
 * name.
 */
using System.Diagnostics;

namespace BrateTro.WinRoboCopy.Classes
{
    public static class RoboLocator
    {
        public enum Language
        {
            Unknown,
            English, 
            French, 
            German, 
            Spanish, 
            Italian,
            BrazilPort,
            PortPort
        }
        public static bool RoboCopyIsOnPath()
        {
            // A bare file name is passed on, so the system's executable search decides which copy,
            // if any, is started.
            return RoboCopyIsInLocation("robocopy.exe");
        }

        public static bool RoboCopyIsInLocation(string fullPath)
        {
            string helpText;
            try
            {
                helpText = GetHelpText(fullPath);
            }
            catch
            {
                // Any failure to start or read, such as a missing file, becomes empty text, so the
                // check below returns false instead of throwing.
                helpText = string.Empty;
            }

            return helpText.ToLower().IndexOf("robocopy") > -1;
        }
        public static string GetHelpText(string fullPath)
        {
            using (var p = new Process
         {
             StartInfo = {UseShellExecute = false, RedirectStandardOutput = true, FileName = fullPath, Arguments = "/???", CreateNoWindow = true}
         })
            {
                p.Start();

                // Output is read to the end before waiting, so the child cannot stall on a full
                // output pipe while this waits for it to exit.
                var returnString = p.StandardOutput.ReadToEnd();

                p.WaitForExit();
                return returnString;
            }
        }
        public static Language RoboCopyLanguage(string fullPath)
        {
            string helpText;
            try
            {
                helpText = GetHelpText(fullPath);
            }
            catch
            {
                helpText = string.Empty;
            }

            // Spanish and both Portuguese variants share this phrase, so marker words split them
            // in order; text containing "Inicio" is Spanish even if it also has a Portuguese
            // marker.
            if (helpText.ToLower().IndexOf("Robust File Copy para Windows".ToLower()) > -1)
            {
                // Spanish
                if (helpText.ToLower().IndexOf("Inicio".ToLower()) > -1)
                {
                    return Language.Spanish;
                }
                // Port/Port
                if (helpText.ToLower().IndexOf("ficheiros".ToLower()) > -1)
                {
                    return Language.PortPort;
                }
                // Brazil/Port
                if (helpText.ToLower().IndexOf("criptografados".ToLower()) > -1)
                {
                    return Language.BrazilPort;
                }
                // If all else fails, return spanish
                return Language.Spanish;
            }
            // Phrases are tried in turn and the first match wins; no match, including empty text
            // after a failed start, gives English, so Unknown is never returned.
            if (helpText.ToLower().IndexOf("Copia di file efficace per Windows".ToLower()) > -1)
            {
                return Language.Italian;
            }
            if (helpText.ToLower().IndexOf("Robustes Dateikopieren".ToLower()) > -1)
            {
                return Language.German;
            }
            if (helpText.ToLower().IndexOf("Copie de fichiers robuste pour Windows".ToLower()) > -1)
            {
                return Language.French;
            }
            return Language.English;
        }
        public static string LanguageString(Language language)
        {
            switch (language)
            {
                case Language.French:
                    return "Français";
                case Language.German:
                    return "Deutsch";
                case Language.Spanish:
                    return "Español";
                case Language.Italian:
                    return "Italiano";
                case Language.BrazilPort:
                    return "Português (Brazil)";
                case Language.PortPort:
                    return "Português (Portugal)";
                case Language.English:
                    return "English";
                default:
                    return "Unknown";
            }

        }  
    }
  
}
