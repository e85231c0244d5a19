// Stand-in for Windows' robocopy.exe, which these machines lack. It copies for real for the options
// that WinRoboCopy emits and those a user types (/MIR, /PURGE, /LOG:, /LOG+:, /TEE), prints its output
// in robocopy's layout (header, folder and file lines, percentages, dated ERROR lines, summary), and
// answers any other option with robocopy's "Invalid Parameter" error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;

static class Program
{
    /// <summary>
    /// /Z is accepted but never read, so no restartable-mode copy is made as robocopy /Z does.
    /// </summary>
    static readonly string[] Flags = { "S", "E", "V", "Z", "L", "X", "XC", "XN", "XO", "XX", "XL", "IS", "IT", "FFT", "MIR", "PURGE", "TEE" };
    /// <summary>
    /// /MT is checked for digits but never read, so files are copied one at a time, unlike
    /// robocopy, which runs several copy threads with /MT.
    /// </summary>
    static readonly string[] Valued = { "R", "W", "MT", "LOG", "LOG+" };

    static readonly HashSet<string> Options = new HashSet<string>();
    static readonly Dictionary<string, string> Values = new Dictionary<string, string>();
    static readonly List<string> FilePatterns = new List<string>();
    static readonly List<string> ExcludedFiles = new List<string>();
    static readonly List<string> ExcludedDirs = new List<string>();
    static TextWriter _console;
    static TextWriter _log;
    static int _retries, _wait;
    static long _copiedFiles, _skippedFiles, _failedFiles, _extraFiles, _copiedDirs, _totalDirs, _extraDirs, _copiedBytes;

    static bool On(string option)
    {
        return Options.Contains(option);
    }

    static void Out(string line)
    {
        if (_log == null || On("TEE"))
        {
            _console.WriteLine(line);
        }
        if (_log != null)
        {
            _log.WriteLine(line);
        }
    }

    static int Main(string[] args)
    {
        _console = new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true };
        // Only a short option list is printed here, not robocopy's full help text.
        if (args.Length > 0 && args[0].StartsWith("/?"))
        {
            Help();
            return 16;
        }
        var invalid = Parse(args);
        var source = args.Length > 0 ? args[0] : "";
        var dest = args.Length > 1 ? args[1] : "";
        if (invalid == 0)
        {
            var logName = Values.ContainsKey("LOG") ? Values["LOG"] : Values.ContainsKey("LOG+") ? Values["LOG+"] : null;
            if (logName != null)
            {
                _log = new StreamWriter(logName, Values.ContainsKey("LOG+")) { AutoFlush = true };
            }
        }
        Header(source, dest, args);
        if (invalid > 0)
        {
            Out(string.Format("ERROR : Invalid Parameter #{0} : \"{1}\"", invalid, args[invalid - 1]));
            Out("");
            Out("       Simple Usage :: ROBOCOPY source destination /MIR");
            return 16;
        }
        if (!Directory.Exists(source))
        {
            Error(2, "Accessing Source Directory " + Slash(source), "The system cannot find the file specified.");
            return 16;
        }
        if (On("MIR"))
        {
            Options.Add("E");
            Options.Add("PURGE");
        }
        _retries = Values.ContainsKey("R") ? int.Parse(Values["R"]) : 1000000;
        _wait = Values.ContainsKey("W") ? int.Parse(Values["W"]) : 30;
        CopyDirectory(Path.GetFullPath(source), Path.GetFullPath(dest));
        Summary();
        if (_log != null)
        {
            _log.Close();
        }
        // Exit bit 4 never occurs here because no mismatches are counted; robocopy sets it when it
        // finds mismatched files or folders.
        return (_copiedFiles > 0 ? 1 : 0) | (_extraFiles + _extraDirs > 0 ? 2 : 0) | (_failedFiles > 0 ? 8 : 0);
    }

    /// <summary>
    /// Source, destination and file patterns come first; then the options. Returns the number of
    /// the first argument that is no option robocopy knows here, or 0.
    /// </summary>
    static int Parse(string[] args)
    {
        List<string> list = FilePatterns;
        for (var i = 2; i < args.Length; i++)
        {
            var match = Regex.Match(args[i], @"^/([A-Za-z]+\+?)(?::(.*))?$");
            if (!match.Success || File.Exists(args[i]) || Directory.Exists(args[i]))
            {
                if (list == null)
                {
                    return i + 1;
                }
                list.Add(args[i]);
                continue;
            }
            var name = match.Groups[1].Value.ToUpper();
            list = null;
            if (name == "XF" || name == "XD")
            {
                list = name == "XF" ? ExcludedFiles : ExcludedDirs;
            }
            else if (Flags.Contains(name) && !match.Groups[2].Success)
            {
                Options.Add(name);
            }
            else if (Valued.Contains(name) && match.Groups[2].Success)
            {
                Values[name] = match.Groups[2].Value;
                if ((name == "R" || name == "W" || name == "MT") && !Regex.IsMatch(Values[name], @"^\d+$"))
                {
                    return i + 1;
                }
            }
            else
            {
                return i + 1;
            }
        }
        if (FilePatterns.Count == 0)
        {
            FilePatterns.Add("*.*");
        }
        return 0;
    }

    static void Help()
    {
        Out("");
        Out("-------------------------------------------------------------------------------");
        Out("   ROBOCOPY     ::     Robust File Copy for Windows");
        Out("-------------------------------------------------------------------------------");
        Out("");
        Out("              Usage :: ROBOCOPY source destination [file [file]...] [options]");
        Out("");
        Out("             source :: Source Directory (drive:\\path or \\\\server\\share\\path).");
        Out("        destination :: Destination Dir  (drive:\\path or \\\\server\\share\\path).");
        Out("               file :: File(s) to copy  (names/wildcards: default is \"*.*\").");
        Out("");
        Out("  Options :: /S /E /L /V /X /Z /XC /XN /XO /XX /XL /IS /IT /FFT /MIR /PURGE");
        Out("             /R:n /W:n /MT:n /XF file [file]... /XD dirs [dirs]... /LOG:file /LOG+:file /TEE");
    }

    static string Line(char c)
    {
        return new string(c, 79);
    }

    static string Slash(string path)
    {
        return path.EndsWith("/") || path.EndsWith("\\") ? path : path + "/";
    }

    static void Header(string source, string dest, string[] args)
    {
        Out("");
        Out(Line('-'));
        Out("   ROBOCOPY     ::     Robust File Copy for Windows");
        Out(Line('-'));
        Out("");
        Out("  Started : " + DateTime.Now.ToString("dddd, d MMMM yyyy HH:mm:ss"));
        Out("   Source : " + Slash(source));
        Out("     Dest : " + Slash(dest));
        Out("");
        Out("    Files : " + string.Join(" ", FilePatterns));
        if (ExcludedFiles.Count > 0)
        {
            Out("");
            Out("Exc Files : " + string.Join(" ", ExcludedFiles));
        }
        if (ExcludedDirs.Count > 0)
        {
            Out("");
            Out(" Exc Dirs : " + string.Join(" ", ExcludedDirs));
        }
        Out("");
        // Only the options that were typed are echoed; robocopy also lists the defaults it
        // applies, such as /R:1000000 /W:30.
        Out("  Options : " + string.Join(" ", args.Skip(2).Where(a => a.StartsWith("/") && !FilePatterns.Contains(a))));
        Out("");
        Out(Line('-'));
        Out("");
    }

    static void Error(int code, string action, string message)
    {
        Out(string.Format("{0:yyyy/MM/dd HH:mm:ss} ERROR {1} (0x{1:X8}) {2}", DateTime.Now, code, action));
        Out(message);
    }

    static bool Matches(string name, IEnumerable<string> patterns)
    {
        return patterns.Any(p => Regex.IsMatch(name, "^" + Regex.Escape(p.Trim('"')).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase)
            || string.Equals(Path.GetFullPath(p.Trim('"')).TrimEnd('/'), name, StringComparison.OrdinalIgnoreCase));
    }

    static bool Included(string file)
    {
        var name = Path.GetFileName(file);
        return (Matches(name, FilePatterns) || FilePatterns.Contains("*.*")) && !Matches(name, ExcludedFiles) && !Matches(file, ExcludedFiles);
    }

    static bool DirIncluded(string dir)
    {
        return !Matches(Path.GetFileName(dir), ExcludedDirs) && !Matches(dir, ExcludedDirs);
    }

    static bool HasFiles(string dir)
    {
        return Directory.GetFiles(dir).Any(Included) || Directory.GetDirectories(dir).Where(DirIncluded).Any(HasFiles);
    }

    static void CopyDirectory(string source, string dest)
    {
        var files = Directory.GetFiles(source).Where(Included).OrderBy(f => f).ToList();
        var isNew = !Directory.Exists(dest);
        _totalDirs++;
        Out(string.Format("\t{0,-10}{1,9}\t{2}", isNew ? "  New Dir" : "", files.Count, Slash(source)));
        if (isNew)
        {
            _copiedDirs++;
            if (!On("L"))
            {
                Directory.CreateDirectory(dest);
            }
        }
        if (!isNew && !On("XX"))
        {
            foreach (var extra in Directory.GetFiles(dest).Where(f => Included(f) && !File.Exists(Path.Combine(source, Path.GetFileName(f)))).OrderBy(f => f))
            {
                _extraFiles++;
                Out(string.Format("\t    *EXTRA File \t\t{0,10}\t{1}", new FileInfo(extra).Length, Path.GetFileName(extra)));
                if (On("PURGE") && !On("L"))
                {
                    File.Delete(extra);
                }
            }
        }
        foreach (var file in files)
        {
            CopyFile(file, Path.Combine(dest, Path.GetFileName(file)));
        }
        if (!On("S") && !On("E"))
        {
            return;
        }
        var subdirs = Directory.GetDirectories(source).Where(DirIncluded).OrderBy(d => d).ToList();
        if (!isNew && !On("XX"))
        {
            foreach (var extra in Directory.GetDirectories(dest).Where(d => DirIncluded(d) && !Directory.Exists(Path.Combine(source, Path.GetFileName(d)))).OrderBy(d => d))
            {
                _extraDirs++;
                Out(string.Format("\t*EXTRA Dir        -1\t{0}", Slash(extra)));
                if (On("PURGE") && !On("L"))
                {
                    Directory.Delete(extra, true);
                }
            }
        }
        foreach (var subdir in subdirs)
        {
            if (On("E") || HasFiles(subdir))
            {
                CopyDirectory(subdir, Path.Combine(dest, Path.GetFileName(subdir)));
            }
        }
    }

    static void CopyFile(string source, string dest)
    {
        var sourceInfo = new FileInfo(source);
        var destInfo = new FileInfo(dest);
        string fileClass;
        if (!destInfo.Exists)
        {
            fileClass = On("XL") ? null : "New File";
        }
        else
        {
            var difference = (sourceInfo.LastWriteTimeUtc - destInfo.LastWriteTimeUtc).TotalSeconds;
            // Mono sets a copy's time to the second only, so times within a second count as the same
            var granularity = On("FFT") ? 2 : 1;
            if (difference > granularity)
            {
                fileClass = On("XN") ? null : "Newer";
            }
            else if (difference < -granularity)
            {
                fileClass = On("XO") ? null : "Older";
            }
            else if (sourceInfo.Length != destInfo.Length)
            {
                fileClass = On("XC") ? null : "Changed";
            }
            else
            {
                fileClass = On("IS") ? "same" : null;
                if (fileClass == null && On("V"))
                {
                    Out(string.Format("\t\t    same\t\t{0,10}\t{1}", sourceInfo.Length, sourceInfo.Name));
                }
            }
        }
        if (fileClass == null)
        {
            _skippedFiles++;
            return;
        }
        Out(string.Format("\t    {0,-10}\t\t{1,10}\t{2}", fileClass, sourceInfo.Length, sourceInfo.Name));
        if (On("L"))
        {
            return;
        }
        for (var attempt = 0; ; attempt++)
        {
            try
            {
                Copy(sourceInfo, dest);
                _copiedFiles++;
                _copiedBytes += sourceInfo.Length;
                return;
            }
            catch (Exception ex)
            {
                var code = ex is UnauthorizedAccessException ? 5 : Marshal.GetHRForException(ex) & 0xFFFF;
                Error(code, "Copying File " + source, ex.Message);
                if (attempt >= _retries)
                {
                    Out("ERROR: RETRY LIMIT EXCEEDED.");
                    _failedFiles++;
                    return;
                }
                Out(string.Format("Waiting {0} seconds... Retrying...", _wait));
                Thread.Sleep(_wait * 1000);
            }
        }
    }

    static void Copy(FileInfo source, string dest)
    {
        var buffer = new byte[1 << 20];
        var shown = -10;
        using (var input = source.OpenRead())
        using (var output = new FileStream(dest, FileMode.Create, FileAccess.Write))
        {
            long done = 0;
            do
            {
                var percent = source.Length == 0 ? 100 : (int)(done * 100 / source.Length);
                if (percent / 10 != shown / 10)
                {
                    shown = percent;
                    Out(string.Format("{0,3}%", percent));
                }
                var read = input.Read(buffer, 0, buffer.Length);
                output.Write(buffer, 0, read);
                done += read;
            }
            while (done < source.Length);
        }
        File.SetLastWriteTimeUtc(dest, source.LastWriteTimeUtc);
        if (shown != 100)
        {
            Out("100%");
        }
    }

    static void Summary()
    {
        Out("");
        Out(Line('-'));
        Out("");
        Out("               Total    Copied   Skipped  Mismatch    FAILED    Extras");
        // The Mismatch columns and failed folders are always 0 here, and the Bytes row counts only
        // copied bytes; robocopy counts skipped, mismatched and failed items too.
        Out(string.Format("    Dirs : {0,9} {1,9} {2,9} {3,9} {4,9} {5,9}", _totalDirs, _copiedDirs, _totalDirs - _copiedDirs, 0, 0, _extraDirs));
        Out(string.Format("   Files : {0,9} {1,9} {2,9} {3,9} {4,9} {5,9}", _copiedFiles + _skippedFiles + _failedFiles, _copiedFiles, _skippedFiles, 0, _failedFiles, _extraFiles));
        Out(string.Format("   Bytes : {0,9} {1,9} {2,9} {3,9} {4,9} {5,9}", _copiedBytes, _copiedBytes, 0, 0, 0, 0));
        Out("");
        Out("   Ended : " + DateTime.Now.ToString("dddd, d MMMM yyyy HH:mm:ss"));
    }
}
