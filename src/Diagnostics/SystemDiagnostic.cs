/*
 * Gathers the PC's state into a check's LogFile, one step per public method except
 * AuthorizeApplication. Each step starts in BeginStep, which stops it on a cancelled token and
 * otherwise logs the step, shows its message key in the client's view and adds the step's share
 * from Logging.ProcessPercent to the progress. The steps put their results into LogFile fields,
 * replacing them, except GetSystemInfo, which appends to TalnoNorLog. Errors are logged instead of
 * being thrown, except in GetRuningProcesses, which has no catch. Cancellation inside a step
 * leaves that step's field as it was.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using NetFwTypeLib;
using TalnoNor.Client.Model;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Model.SystemConfig;
using WGDevTools.model;

namespace TalnoNor.Diagnostics
{
    /// <summary>
    /// Puts the PC's state into a check's report: dxdiag's report, the running processes, the
    /// installed programs, a Windows event log, the firewall rules for the game and the PC's
    /// configuration. Each step shows itself in the client's view, stops at the token and writes
    /// what failed into the log.
    /// </summary>
    public static class SystemDiagnostic
    {
        /// <summary>
        /// Lets the program at path through the Windows Firewall, through its COM objects.
        /// </summary>
        public static void AuthorizeApplication(string name, string path, NET_FW_SCOPE_ scope, NET_FW_IP_VERSION_ ipVersion)
        {
            // Creates the firewall's authorized-application object from its ProgID and sets its
            // properties late-bound through dynamic. The NET_FW enums are cast to int for those
            // properties.
            dynamic application = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwAuthorizedApplication"));
            application.Name = name;
            application.ProcessImageFileName = path;
            application.Scope = (int)scope;
            application.IpVersion = (int)ipVersion;
            application.Enabled = true;
            // Filling the object changes nothing on its own. It takes effect only once it is added
            // to the authorized applications of the current profile of the local policy.
            dynamic manager = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwMgr"));
            manager.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(application);
        }

        /// <summary>
        /// dxdiag's text report, when the check's settings ask for it. It is written to DXDiag.txt
        /// in the working folder, which the next check deletes.
        /// </summary>
        public static void CreateDxDiagReport(ClientInfo client, LogFile logFile, CancellationToken cancelToken)
        {
            // The settings flag is tested first, so a disabled step neither logs nor moves the
            // progress.
            if (!client.SettingsForClientCheck.IsCheckDxDiag || !BeginStep(client, logFile, cancelToken, "Message_Creating_DxDiag_Report", "CreateDxDiagReport"))
                return;
            try
            {
                // A full path is needed because dxdiag receives it as an argument and the report
                // is read back from that same place.
                string reportPath = Path.GetFullPath("DXDiag.txt");
                int exitCode;
                // dxdiag is started from the system folder. The path is quoted because the working
                // folder may contain spaces.
                ConsoleProcess.Run(Path.Combine(Environment.SystemDirectory, "dxdiag.exe"), "/t \"" + reportPath + "\"", cancelToken, out exitCode);
                // A cancelled run may have left no report or only part of one, so the file is not
                // read.
                if (!cancelToken.IsCancellationRequested)
                {
                    // The report is read with Encoding.Default, the system's ANSI code page.
                    logFile.DXDiagLog = FileManager.ReadStringFromFile(reportPath, Encoding.Default);
                }
            }
            catch (Exception ex)
            {
                // A failure to run dxdiag or to read its report is only logged, and DXDiagLog
                // keeps its previous value.
                Logging.LogAction(logFile, LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DxDiag") + ex.Message);
            }
        }

        public static void GetRuningProcesses(ClientInfo client, LogFile logFile, CancellationToken cancelToken)
        {
            if (!BeginStep(client, logFile, cancelToken, "Message_Getting_Runing_Processes", "GetRuningProcesses"))
                return;
            logFile.RuningProcesses = WMIManager.GetRuningProcesses();
        }

        /// <summary>
        /// The programs listed under the registry's uninstall keys, of the machine (both views) and
        /// of the user: name, version and publisher, a line each, sorted.
        /// </summary>
        public static void GetInstalledPrograms(ClientInfo client, LogFile logFile, CancellationToken cancelToken)
        {
            if (!BeginStep(client, logFile, cancelToken, "Message_Getting_Installed_Programs", "GetInstalledPrograms"))
                return;
            // The same subkey path is used under each root. Under the machine's 32-bit view it
            // reaches the entries of 32-bit programs.
            const string uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            // The set ignores case, so a program listed under several roots with the same name,
            // version and publisher appears once. Its lines come out sorted alphabetically.
            SortedSet<string> programs = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                // There are three roots: the machine's 64-bit view, its 32-bit view and the user's
                // default view. On 32-bit Windows both machine views are the same key, and the set
                // drops the repeats.
                foreach (RegistryKey root in new[] { RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64), RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32), RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default) })
                {
                    // Each root is disposed after its pass, even when its uninstall key is missing
                    // or the token ends the loop.
                    using (root)
                    using (RegistryKey programsKey = root.OpenSubKey(uninstall))
                    {
                        if (programsKey == null)
                            continue;
                        foreach (string name in programsKey.GetSubKeyNames())
                        {
                            // Cancelling returns before InstaledPrograms is written, so a partial
                            // list is not stored.
                            if (cancelToken.IsCancellationRequested)
                                return;
                            using (RegistryKey program = programsKey.OpenSubKey(name))
                            {
                                // A subkey that cannot be opened or has no string DisplayName is
                                // skipped.
                                string displayName = program == null ? null : program.GetValue("DisplayName") as string;
                                if (!String.IsNullOrEmpty(displayName))
                                {
                                    // The name is padded to 60 characters and the version to 20,
                                    // with tabs between them. A missing version or publisher
                                    // formats as empty.
                                    programs.Add(String.Format("{0,-60} \t {1,-20} \t {2}", displayName, program.GetValue("DisplayVersion"), program.GetValue("Publisher")));
                                }
                            }
                        }
                    }
                }
                // The list is joined only after all roots are read. A registry error before this
                // point leaves the field unset and goes to the log.
                logFile.InstaledPrograms = String.Join(Environment.NewLine, programs);
            }
            catch (Exception ex)
            {
                Logging.LogAction(logFile, String.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message));
            }
        }

        /// <summary>
        /// The entries of the Windows event log logName written between from and to, newest first.
        /// </summary>
        public static void GetEventLog(ClientInfo client, LogFile logFile, string logName, DateTime from, DateTime to, CancellationToken cancelToken)
        {
            // The progress share for this step is looked up under GetWindowsLogs, not under the
            // method name.
            if (!BeginStep(client, logFile, cancelToken, "Message_Getting_Windows_Event_Log", "GetWindowsLogs"))
                return;
            try
            {
                StringBuilder entries = new StringBuilder();
                using (EventLog eventLog = new EventLog(logName))
                {
                    // Both bounds are inclusive and are compared with TimeGenerated, which is
                    // local time. All entries are read and filtered in memory, then sorted newest
                    // first before any line is written.
                    foreach (EventLogEntry entry in eventLog.Entries.Cast<EventLogEntry>().Where(item => item.TimeGenerated >= from && item.TimeGenerated <= to).OrderByDescending(item => item.TimeGenerated))
                    {
                        if (cancelToken.IsCancellationRequested)
                            return;
                        // Each entry becomes one tab-separated line. CR LF pairs inside the
                        // message become spaces.
                        entries.AppendLine(String.Format("{0}\t{1}\t{2}\t{3}\t{4}", entry.TimeGenerated, entry.EntryType, entry.Source, entry.InstanceId, entry.Message.Replace(Environment.NewLine, " ")));
                    }
                }
                // This runs only when the loop finishes, so a cancel leaves WindowsLogs untouched.
                logFile.WindowsLogs = entries.ToString();
            }
            catch (Exception ex)
            {
                Logging.LogAction(logFile, String.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message));
            }
        }

        /// <summary>
        /// When the check's settings ask for it, lets the game and its launcher through the
        /// firewall, which opens the ports they use.
        /// </summary>
        public static void OpenFirewallPorts(ClientInfo client, LogFile logFile, CancellationToken cancelToken)
        {
            if (!client.SettingsForClientCheck.IsAddToFirewall || !BeginStep(client, logFile, cancelToken, "Message_Opening_Firewall_Ports", "OpenFirewallPorts"))
                return;
            // Only paths that exist are authorized, because File.Exists is false for null or
            // missing files. A client with neither file still gets its progress moved.
            foreach (string path in new[] { client.ClientFilePath, client.LauncherExePath }.Where(File.Exists))
            {
                try
                {
                    // The rule name joins the client name and the file name. For example, client
                    // "Game" with path C:\G\game.exe gives "Game (game.exe)". The rule applies to
                    // every scope and IP version.
                    AuthorizeApplication(client.ClientName + " (" + Path.GetFileName(path) + ")", path, NET_FW_SCOPE_.NET_FW_SCOPE_ALL, NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY);
                    Logging.LogAction(logFile, String.Format(LocalizationManager.GetLocalizedString("Message_Firewall_Application_Authorized"), path));
                }
                catch (Exception ex)
                {
                    // A failure for one file is logged, and the next file is still tried.
                    Logging.LogAction(logFile, String.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message));
                }
            }
        }

        /// <summary>
        /// The PC's configuration, read through WMI and dxdiag, into the check's log.
        /// </summary>
        public static void GetSystemInfo(ClientInfo client, LogFile logFile, CancellationToken cancelToken)
        {
            if (!BeginStep(client, logFile, cancelToken, "Message_Getting_System_Info", "GetSystemInfo"))
                return;
            try
            {
                // Each part becomes a line only when WMI returns it, so a missing part leaves out
                // a line instead of failing the step.
                StringBuilder info = new StringBuilder();
                OSInfo os = WMIManager.GetOperatingSystem();
                if (os != null)
                    info.AppendLine(String.Format("OS: {0} {1} ({2}), {3}", os.Caption, os.Version, os.OSArchitecture, os.CSDVersion));
                ProcessorInfo processor = WMIManager.GetProcessor();
                if (processor != null)
                    info.AppendLine(String.Format("CPU: {0}, {1}/{2}, {3} MHz", processor.Name, processor.NumberOfCores, processor.NumberOfLogicalProcessors, processor.CurrentClockSpeed));
                MemoryInfo memory = WMIManager.GetMemoryInfo();
                if (memory != null)
                    info.AppendLine(String.Format("RAM: {0} MB", memory.TotalRamMemoryView));
                // A null list of video cards or disks counts as empty.
                foreach (VideoCardInfo card in WMIManager.GetVideoController() ?? Enumerable.Empty<VideoCardInfo>())
                    info.AppendLine(String.Format("GPU: {0}, {1}, {2} ({3})", card.CardName, card.VideoModeDescription, card.DriverVersion, card.DriverDate));
                foreach (DisplayDevice display in DxDiagManager.GetDisplayDevices())
                    info.AppendLine(String.Format("Display: {0}, {1}, {2}", display.CardName, display.DisplayMemory, display.CurrentMode));
                foreach (DiskDriveInfo disk in WMIManager.GetDiskDrive() ?? Enumerable.Empty<DiskDriveInfo>())
                    info.AppendLine(String.Format("Disk: {0}, {1}, {2}", disk.Model, disk.InterfaceType, disk.MediaStatus));
                MotherBoardInfo board = WMIManager.GetMotherboard();
                if (board != null)
                    info.AppendLine(String.Format("Motherboard: {0} {1} {2}", board.Manufacturer, board.Product, board.Version));
                BiosInfo bios = WMIManager.GetBios();
                if (bios != null)
                    info.AppendLine(String.Format("BIOS: {0} {1}", bios.Manufacturer, bios.SMBIOSBIOSVersion));
                // The text is appended to the existing log text rather than replacing it.
                logFile.TalnoNorLog += info.ToString();
            }
            catch (Exception ex)
            {
                Logging.LogAction(logFile, String.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message));
            }
        }

        /// <summary>
        /// False when the token is cancelled; else logs the step, shows it in the client's view and
        /// moves the progress by the step's share.
        /// </summary>
        private static bool BeginStep(ClientInfo client, LogFile logFile, CancellationToken cancelToken, string messageKey, string processKey)
        {
            // A cancelled token makes every step return before logging, so nothing reaches the log
            // or the progress after cancellation.
            if (cancelToken.IsCancellationRequested)
                return false;
            Logging.LogAction(logFile, LocalizationManager.GetLocalizedString(messageKey), false, client.ViewClientCheckInfo);
            // Without a view the step is still logged, but no message or progress is set.
            if (client.ViewClientCheckInfo != null)
            {
                // The view's message holds the key itself, not its localized text.
                client.ViewClientCheckInfo.Message = messageKey;
                // A step missing from ProcessPercent moves the progress by 1.
                client.ViewClientCheckInfo.ProgressValue += Logging.ProcessPercent.ContainsKey(processKey) ? Logging.ProcessPercent[processKey] : 1;
            }
            return true;
        }
    }
}
