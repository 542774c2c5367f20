// Stand-in for the session restorer helper program, which is not in this tree. It reads the
// protocol the Spellchecker's SessionRestoreService writes to its standard input (UTF-8, one
// double-quoted document path per line, then a line END), reopens nothing, and reports the paths
// it received: to standard output, and to SessionRestorer.txt beside this program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SessionRestorer
{
    public static class Program
    {
        public static int Main()
        {
            var paths = new List<string>();
            var ended = false;
            using (var input = new StreamReader(Console.OpenStandardInput(), Encoding.UTF8))
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    line = line.Trim('\uFEFF', ' ');
                    if (line == "END")
                    {
                        ended = true;
                        break;
                    }
                    if (line.Length > 0)
                        paths.Add(line.Trim('"'));
                }
            }

            var report = new List<string>(paths);
            report.Add(ended ? "END" : "(chybí END)");
            foreach (var path in report)
                Console.WriteLine("SessionRestorer: " + path);

            // Written under another name and then renamed, so a reader never sees half a report.
            var reportFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SessionRestorer.txt");
            File.WriteAllLines(reportFile + ".tmp", report, Encoding.UTF8);
            if (File.Exists(reportFile))
                File.Delete(reportFile);
            File.Move(reportFile + ".tmp", reportFile);
            return ended ? 0 : 1;
        }
    }
}
