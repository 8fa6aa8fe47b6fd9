// Stand-in helper: the capture, playback and sound stand-ins of stubs/lib hand their work on to
// Debian's ffmpeg and ffprobe through this class.
using System;
using System.Diagnostics;
using System.Globalization;

namespace NorveBex.Capture.Core
{
    internal static class Ffmpeg
    {
        /// <summary>Starts ffmpeg (or ffprobe) with the given arguments; stdin and stdout are piped.</summary>
        public static Process Start(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }

        /// <summary>Length of a media file in seconds, 0 when ffprobe can't read it.</summary>
        public static double Duration(string file)
        {
            using (Process p = Start("ffprobe", "-v error -show_entries format=duration -of default=nw=1:nk=1 " + Quote(file)))
            {
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                double seconds;
                return double.TryParse(output, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) ? seconds : 0;
            }
        }

        /// <summary>A file name quoted for ffmpeg; the program's Windows separators become this system's.</summary>
        public static string Quote(string file)
        {
            return "\"" + file.Replace('\\', System.IO.Path.DirectorySeparatorChar) + "\"";
        }

        /// <summary>Number in the invariant form ffmpeg reads.</summary>
        public static string Num(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
