// Stand-in for the 2007 Windows ffmpeg.exe (a Cygwin build) that iTunesVideoBridge embeds and runs:
// that build can't be had. This program takes the command lines FormMain builds, in the old ffmpeg's
// options, and hands the work to the ffmpeg on PATH with the options it knows today. ffmpeg's output
// is passed on line by line, with "time=HH:MM:SS.ss" written in seconds as the old ffmpeg wrote it,
// and ffmpeg's exit code is returned. ffmpeg is started through setpriv --pdeathsig, so that it ends
// when this program is killed (FormMain's Cancel).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace ffmpeg
{
    static class Program
    {
        static int Main(string[] args)
        {
            List<string> arguments = new List<string>(new string[] { "--pdeathsig", "TERM", "ffmpeg", "-nostdin" });
            int cropTop = 0, cropBottom = 0, cropLeft = 0, cropRight = 0;
            string size = null;

            // the last argument is the output file
            for (int i = 0; i < args.Length - 1; i++)
            {
                switch (args[i])
                {
                    case "-b": arguments.Add("-b:v"); arguments.Add(args[++i]); break;
                    case "-vcodec": arguments.Add("-c:v"); arguments.Add(args[++i] == "xvid" ? "libxvid" : args[i]); break;
                    case "-vprofile": arguments.Add("-profile:v"); arguments.Add(args[++i] == "SP" ? "0" : args[i]); break;
                    case "-4mv": arguments.Add("-flags"); arguments.Add("+mv4"); break;
                    case "-ab": arguments.Add("-b:a"); arguments.Add(args[++i] + "k"); break;
                    case "-croptop": cropTop = int.Parse(args[++i]); break;
                    case "-cropbottom": cropBottom = int.Parse(args[++i]); break;
                    case "-cropleft": cropLeft = int.Parse(args[++i]); break;
                    case "-cropright": cropRight = int.Parse(args[++i]); break;
                    case "-s": size = args[++i]; break;
                    default: arguments.Add(args[i]); break;
                }
            }
            // The crop values take effect only when -s is also given; the old ffmpeg's -croptop
            // and related options cropped without a size.
            if (size != null)
            {
                arguments.Add("-vf");
                arguments.Add(string.Format("crop=iw-{0}:ih-{1}:{2}:{3},scale={4}",
                    cropLeft + cropRight, cropTop + cropBottom, cropLeft, cropTop, size.Replace('x', ':')));
            }
            arguments.Add(args[args.Length - 1]);

            StringBuilder line = new StringBuilder();
            foreach (string argument in arguments)
                line.Append(" \"").Append(argument.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');

            ProcessStartInfo psi = new ProcessStartInfo("setpriv", line.ToString());
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            Process process = Process.Start(psi);

            // pass ffmpeg's output on, one line at a time; today's ffmpeg ends its progress lines with \r
            Regex time = new Regex(@"time=(\d+):(\d+):(\d+(\.\d+)?)");
            line.Length = 0;
            int c;
            while ((c = process.StandardError.Read()) != -1)
            {
                if (c != '\r' && c != '\n')
                {
                    line.Append((char)c);
                    continue;
                }
                if (line.Length == 0) continue;
                Console.Error.WriteLine(time.Replace(line.ToString(), delegate(Match m)
                {
                    double seconds = 3600 * int.Parse(m.Groups[1].Value) + 60 * int.Parse(m.Groups[2].Value)
                        + double.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
                    return "time=" + seconds.ToString("0.00", CultureInfo.InvariantCulture);
                }));
                line.Length = 0;
            }
            if (line.Length > 0) Console.Error.WriteLine(line);
            process.WaitForExit();
            return process.ExitCode;
        }
    }
}
