using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Runs one of Windows' console programs without a window and returns what it printed.
    /// </summary>
    public static class ConsoleProcess
    {
        /// <summary>
        /// Waits for the program to end; it is killed when the token is cancelled first. The
        /// output is read in the console's code page, as the program writes it.
        /// </summary>
        public static string Run(string fileName, string arguments, CancellationToken cancelToken, out int exitCode)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage)
            };
            using (Process process = Process.Start(startInfo))
            {
                StringBuilder output = new StringBuilder();
                process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                while (!process.WaitForExit(200))
                {
                    if (cancelToken.IsCancellationRequested)
                    {
                        process.Kill();
                        break;
                    }
                }
                process.WaitForExit();
                exitCode = process.HasExited ? process.ExitCode : -1;
                lock (output) return output.ToString();
            }
        }

        public static string Run(string fileName, string arguments)
        {
            int exitCode;
            return Run(fileName, arguments, CancellationToken.None, out exitCode);
        }
    }
}
