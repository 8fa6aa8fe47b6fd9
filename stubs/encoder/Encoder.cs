// Stand-in for the bundled Windows ffmpeg build (embedded as encoder2.bin). It takes the old
// ffmpeg options the program passes, hands the job on to Debian's ffmpeg with today's options,
// and prints progress on stderr in the old line shape that EncoderController reads.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

static class Encoder
{
    static readonly Dictionary<string, string> Metadata = new Dictionary<string, string> {
        { "-title", "title" }, { "-author", "author" }, { "-copyright", "copyright" },
        { "-comment", "comment" }, { "-timestamp", "creation_time" } };

    static int Main(string[] args)
    {
        List<string> output = new List<string>(), options = new List<string>(), moved = new List<string>();
        // The last argument is always taken as the only output file; ffmpeg itself accepts several
        // outputs.
        for (int i = 0; i < args.Length - 1; i++)
        {
            string a = args[i];
            if (a == "-i")
            {
                output.AddRange(options);
                output.Add("-i");
                output.Add(FileName(args[++i]));
                options.Clear();
            }
            else if (a == "-vframes")
                moved.AddRange(new[] { "-frames:v", args[++i] });
            else if (a == "-loop_input")
                options.AddRange(new[] { "-loop", "1" });
            else if (a == "-sameq")
                options.AddRange(new[] { "-q:v", "1" });
            else if (a == "-deinterlace")
                options.AddRange(new[] { "-vf", "yadif" });
            else if (a == "-b" || a == "-ab")
                options.AddRange(new[] { a == "-b" ? "-b:v" : "-b:a", KiloBits(args[++i]) });
            else if (a == "-ss" || a == "-r" || a == "-t")
                options.AddRange(new[] { a, args[++i].Replace(',', '.') });
            else if (Metadata.ContainsKey(a))
                options.AddRange(new[] { "-metadata", Metadata[a] + "=" + args[++i] });
            else
                options.Add(a);
        }
        output.AddRange(moved);
        output.AddRange(options);
        output.Add(FileName(args[args.Length - 1]));

        ProcessStartInfo info = new ProcessStartInfo("ffmpeg", "-hide_banner -nostdin -loglevel error -nostats -progress pipe:1 "
            + String.Join(" ", output.Select(Quote)));
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        using (Process ffmpeg = Process.Start(info))
        {
            Dictionary<string, string> state = new Dictionary<string, string>();
            string line;
            while ((line = ffmpeg.StandardOutput.ReadLine()) != null)
            {
                int eq = line.IndexOf('=');
                if (eq < 0)
                    continue;
                state[line.Substring(0, eq)] = line.Substring(eq + 1).Trim();
                if (line.StartsWith("progress="))
                    Console.Error.WriteLine(String.Format(CultureInfo.InvariantCulture, "frame={0,5} fps={1,3} q={2:0.0} size={3,8}kB time={4:0.00} bitrate={5,6:0.0}kbits/s",
                        (long)Value(state, "frame"), (long)Value(state, "fps"), Value(state, "stream_0_0_q"),
                        (long)Value(state, "total_size") / 1024, Value(state, "out_time_us") / 1e6, Value(state, "bitrate")));
            }
            ffmpeg.WaitForExit();
            return ffmpeg.ExitCode;
        }
    }

    /// <summary>Old ffmpeg took bit rates in kbit/s ("500", "360Kb").</summary>
    static string KiloBits(string value)
    {
        return value.TrimEnd('b', 'B', 'k', 'K') + "k";
    }

    /// <summary>A progress value as a number not below 0 ("N/A" and "-1.0" give 0).</summary>
    static double Value(Dictionary<string, string> state, string key)
    {
        double value;
        return state.ContainsKey(key) && double.TryParse(state[key].Replace("kbits/s", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? Math.Max(0, value) : 0;
    }

    /// <summary>The program passes Windows paths: their separators become this system's.</summary>
    static string FileName(string path)
    {
        return path.Replace('\\', System.IO.Path.DirectorySeparatorChar);
    }

    static string Quote(string arg)
    {
        return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
