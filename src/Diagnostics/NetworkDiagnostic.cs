using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TalnoNor.Client.Model;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model;

namespace TalnoNor.Diagnostics
{
    /// <summary>
    /// The network reports of a client check, against the client's servers: the selected one, or
    /// else all of the client's. Each report returns a summary for the check's log ([0]) and its
    /// full text ([1]).
    /// </summary>
    public class NetworkDiagnostic
    {
        /// <summary>
        /// The route test of LantevioPlotter for the given seconds, run on all servers at once,
        /// written as the reports tab reads it back (GetKirplotterReport).
        /// </summary>
        public string[] CreateLantevioPlotterReport(ClientInfo client, int seconds, CancellationToken cancelToken)
        {
            List<Task<LantevioPlotter>> tests = Servers(client).Select(server => Task.Factory.StartNew(() => new LantevioPlotter().RunNetDiagnostic(server.ServerIp, seconds, cancelToken))).ToList();
            if (tests.Count == 0)
                return NoServer();
            StringBuilder summary = new StringBuilder();
            StringBuilder report = new StringBuilder();
            foreach (LantevioPlotter plotter in tests.Select(test => test.Result))
            {
                summary.Append(plotter.MessageForLogs);
                report.Append(String.Format("-[{0}({1})]-", plotter.HostNameOrAdress, DateTime.Now.ToString("dd.MM.yy")) + Environment.NewLine);
                report.Append(plotter.SaveReportToStringInLine() + Environment.NewLine);
                report.Append("-----------" + Environment.NewLine);
            }
            return new[] { summary.ToString(), report.ToString() };
        }

        /// <summary>
        /// Windows' tracert to each server, without name lookups.
        /// </summary>
        public string[] CreateTracertReport(ClientInfo client, CancellationToken cancelToken)
        {
            List<PathPingInfo> servers = Servers(client);
            if (servers.Count == 0)
                return NoServer();
            StringBuilder summary = new StringBuilder();
            StringBuilder report = new StringBuilder();
            foreach (PathPingInfo server in servers.TakeWhile(item => !cancelToken.IsCancellationRequested))
            {
                summary.Append(LogLine(String.Format(LocalizationManager.GetLocalizedString("Message_Creating_Tracert_Report"), server.ServerIp)));
                report.Append(Run("tracert", "-d -w 1000 " + server.ServerIp, cancelToken, summary));
            }
            return new[] { summary.ToString(), report.ToString() };
        }

        /// <summary>
        /// Windows' ipconfig /all: the PC's network adapters and their settings.
        /// </summary>
        public string[] CreateIpConfigReport(ClientInfo client, CancellationToken cancelToken)
        {
            StringBuilder summary = new StringBuilder(LogLine(LocalizationManager.GetLocalizedString("Message_Creating_IpConfig_Report")));
            string report = Run("ipconfig", "/all", cancelToken, summary);
            return new[] { summary.ToString(), report };
        }

        /// <summary>
        /// The largest packet that reaches each server unfragmented, found with Windows' ping and
        /// its don't-fragment flag; the MTU is that payload plus 28 bytes of headers.
        /// </summary>
        public string[] CreatePingMtuReport(ClientInfo client, CancellationToken cancelToken)
        {
            List<PathPingInfo> servers = Servers(client);
            if (servers.Count == 0)
                return NoServer();
            StringBuilder summary = new StringBuilder();
            StringBuilder report = new StringBuilder();
            foreach (PathPingInfo server in servers)
            {
                int passes = 0, fails = 1473;
                while (fails - passes > 1 && !cancelToken.IsCancellationRequested)
                {
                    int size = (passes + fails) / 2;
                    int exitCode;
                    string output = ConsoleProcess.Run("ping", String.Format("-f -n 1 -w 1000 -l {0} {1}", size, server.ServerIp), cancelToken, out exitCode);
                    report.Append(output);
                    if (exitCode == 0)
                        passes = size;
                    else
                        fails = size;
                }
                summary.Append(LogLine(String.Format(LocalizationManager.GetLocalizedString("Message_Creating_PingMtu_Report"), server.ServerIp, passes > 0 ? (passes + 28).ToString() : "-")));
            }
            return new[] { summary.ToString(), report.ToString() };
        }

        /// <summary>
        /// Windows' netstat -ano: the PC's connections and listening ports with their processes.
        /// </summary>
        public string[] CreateConnectionReport(ClientInfo client, CancellationToken cancelToken)
        {
            StringBuilder summary = new StringBuilder(LogLine(LocalizationManager.GetLocalizedString("Message_Creating_Connections_Report")));
            string report = Run("netstat", "-ano", cancelToken, summary);
            return new[] { summary.ToString(), report };
        }

        private static List<PathPingInfo> Servers(ClientInfo client)
        {
            if (client.SelectedServer != null)
                return new List<PathPingInfo>() { client.SelectedServer };
            return client.Servers != null ? client.Servers.ToList() : new List<PathPingInfo>();
        }

        private static string[] NoServer()
        {
            return new[] { LogLine(LocalizationManager.GetLocalizedString("Message_No_Server_For_Network_Diagnostics")), string.Empty };
        }

        /// <summary>
        /// A line of the check's log, stamped as Logging.LogAction stamps its lines.
        /// </summary>
        private static string LogLine(string message)
        {
            return DateTime.Now.ToUniversalTime() + ": " + message + Environment.NewLine;
        }

        /// <summary>
        /// The program's output; a failure to run it goes into the summary instead.
        /// </summary>
        private static string Run(string fileName, string arguments, CancellationToken cancelToken, StringBuilder summary)
        {
            try
            {
                int exitCode;
                return ConsoleProcess.Run(fileName, arguments, cancelToken, out exitCode);
            }
            catch (Exception ex)
            {
                summary.Append(LogLine(String.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message)));
                return string.Empty;
            }
        }
    }
}
