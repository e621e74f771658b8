using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalnoNor.Model.Client;
using TalnoNor.Controls;
using System.Windows;
using TalnoNor.Localization;
using System.Windows.Controls;
using System.Windows.Media;
using WGDevTools.model;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Менеджер для вывода информации о ходе проверки
    /// </summary>
    public static class Logging
    {
        /// <summary>
        /// Визуальный элемент для отображения информации о ходе проверки
        /// </summary>
        public static TalnoNor.Controls.ModalDialog Dialog { get; set; }
        /// <summary>
        /// Grid that hosts the dialogs ShowDialog creates; while null, ShowDialog shows nothing and
        /// returns false.
        /// </summary>
        public static Grid GridWithDialogs { get; set; }

        /// <summary>
        /// отображение сообщения в существующем диалоге без его скрытия
        /// </summary>
        /// <param name="message"></param> текст сообщения
        /// <param name="infoBlockIcon"></param> тип оформляющей иконки
        /// <param name="dialogButtons"></param> тип кнопки диалога
        public static bool ShowDialogWithoutHide(string message, InfoBlockIcon infoBlockIcon, ModalDialogButtons dialogButtons)
        {
            // Stays false when Dialog is null or the call throws, so callers cannot tell a refusal
            // from a failure.
            bool result = false;

            try
            {
                //отображение диалога подтверждения
                if (Dialog != null)
                {
                    // Invoke is synchronous, so the calling thread blocks until the user closes
                    // the dialog.
                    Dialog.Dispatcher.Invoke(new Action(() =>
                    {
                        result = Dialog.ShowDialog(message, infoBlockIcon, dialogButtons);
                    }));
                }
            }
            //возникло исключение
            catch (Exception)
            {
            }

            return result;
        }
        /// <summary>
        /// отображение сообщения в новом диалоге с последующим его скрытием
        /// </summary>
        /// <param name="message"></param> текст сообщения
        /// <param name="infoBlockIcon"></param> тип оформляющей иконки
        /// <param name="dialogButtons"></param> тип кнопки диалога
        public static bool ShowDialog(string message, InfoBlockIcon infoBlockIcon, ModalDialogButtons dialogButtons)
        {
            // Also false when GridWithDialogs is null or anything inside throws.
            bool result = false;

            try
            {


                //отображение диалога подтверждения
                if (GridWithDialogs != null)
                {
                    GridWithDialogs.Dispatcher.Invoke(new Action(() =>
                    {
                        ModalDialog dialog = new ModalDialog();

                        // The old background is saved before dimming so it can be put back after
                        // the dialog is removed. The order add, show, remove, restore keeps the
                        // dim layer up for exactly as long as the dialog.
                        Brush savedBackground = GridWithDialogs.Background;
                        // The colour string is ARGB, so its first byte sets the opacity of the dim
                        // layer.
                        GridWithDialogs.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(@"#BF1E1E1E"));
                        GridWithDialogs.Children.Add(dialog);
                        result = dialog.ShowDialog(message, infoBlockIcon, dialogButtons);
                        GridWithDialogs.Children.Remove(dialog);
                        GridWithDialogs.Background = savedBackground;
                    }));
                }
            }
            //возникло исключение
            catch (Exception)
            {
            }

            return result;
        }
        /// <summary>
        /// логгирование текстового сообщения
        /// </summary>
        /// <param name="logFile"></param> файл лога для записи
        /// <param name="actionString"></param> текст сообщения
        /// <param name="showMessageBox"></param> нужно ли отображать диалоог
        /// <param name="view"></param> модель основного окна для отображения сообщений внутри(!) диалога
        /// <param name="writeToLog"></param> нужно ли записывать в лог
        /// <param name="except"></param> исключение для вывода
        public static void LogAction(LogFile logFile, string actionString, bool showMessageBox = false, ViewParam view = null, bool writeToLog = true, Exception except = null)
        {
            try
            {
                if (writeToLog)
                {
                    StringBuilder debuginfo = new StringBuilder();
                    // A message that contains "[" is written as is; any other gets a UTC timestamp
                    // prefix. Line breaks become spaces, so each entry stays on one line of the
                    // log.
                    debuginfo.AppendLine((actionString.Contains("[") ? actionString : DateTime.Now.ToUniversalTime() + ": " + actionString).Replace(System.Environment.NewLine, " ").Replace("\n", " "));
                    logFile.TalnoNorLog += debuginfo;
                }
                //обрезаем квадратные скобки в начале и в конце, если необходимо
                if (actionString.StartsWith("[") && actionString.EndsWith("]"))
                {
                    actionString = actionString.Remove(0, 1);
                    actionString = actionString.Remove(actionString.Length - 1, 1);
                }
                if (view != null)
                {
                    view.Message = actionString;
                }

                //если установлена опция отображения диалога, отображаем
                if (showMessageBox)
                {
                    ShowDialog(actionString, InfoBlockIcon.Info, ModalDialogButtons.OK);
                }


                // An exception that was never thrown has no stack trace, so it is skipped. This
                // log uses local time, unlike the UTC time in the main log.
                if (except != null && except.Message != null && except.StackTrace != null)
                {
                    StringBuilder exception = new StringBuilder();
                    exception.AppendLine(DateTime.Now + "|" + except.Message + "|" + except.StackTrace + System.Environment.NewLine);
                    logFile.TalnoNorExceptions += exception;
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// логгирование текстового сообщения с отображением в диалоге
        /// </summary>
        /// <param name="logFile"></param> файл лога для записи
        /// <param name="actionString"></param> текст сообщения
        /// <param name="infoBlockIcon"></param> тип оформляющей иконки
        /// <param name="view"></param> модель основного окна для отображения сообщений внутри(!) диалога
        /// <param name="writeToLog"></param> нужно ли записывать в лог
        /// <param name="except"></param> исключение для вывода
        public static void LogAction(LogFile logFile, string actionString, InfoBlockIcon infoBlockIcon, ViewParam view, WriteToLog writeToLog, Exception except = null)
        {
            // This overload has no try/catch, so a null actionString or logFile throws to the
            // caller.
            if (writeToLog == WriteToLog.Yes)
            {
                StringBuilder debuginfo = new StringBuilder();
                debuginfo.AppendLine((actionString.Contains("[") ? actionString : DateTime.Now.ToUniversalTime() + ": " + actionString).Replace(System.Environment.NewLine, " ").Replace("\n", " "));
                logFile.TalnoNorLog += debuginfo;
            }
            //обрезаем квадратные скобки в начале и в конце, если необходимо
            if (actionString.StartsWith("[") && actionString.EndsWith("]"))
            {
                actionString = actionString.Remove(0, 1);
                actionString = actionString.Remove(actionString.Length - 1, 1);
            }

            //если установлена опция отображения диалога, отображаем
            if (infoBlockIcon != InfoBlockIcon.None)
            {
                if (Dialog != null)
                {
                    Dialog.Dispatcher.Invoke(new Action(() => { Dialog.ShowDialog(actionString, infoBlockIcon, ModalDialogButtons.OK); }));
                }
            }

            // Here the status text is set only after the dialog closes, the reverse of the other
            // overload.
            if (view != null)
            {
                view.Message = actionString;
            }

            if (except != null && except.Message != null && except.StackTrace != null)
            {
                StringBuilder exception = new StringBuilder();
                exception.AppendLine(DateTime.Now + "|" + except.Message + "|" + except.StackTrace + System.Environment.NewLine);
                logFile.TalnoNorExceptions += exception;
            }
        }

        /// <summary>
        /// Step weights and their share of the progress bar, keyed by step name; shared by the
        /// whole process and rebuilt by InitializationPercentOfProcess.
        /// </summary>
        public static Dictionary<string, double> ProcessWeights = new Dictionary<string, double>();

        public static Dictionary<string, double> ProcessPercent = new Dictionary<string, double>();

        /// <summary>
        /// Builds fresh dictionaries on every call, so calling it again never hits a duplicate-key
        /// error from Add.
        /// </summary>
        public static void InitializationPercentOfProcess()
        {
            // Relative weights rather than percentages. They sum to 101, and the heaviest steps
            // are hashing (25) and LantevioPlotter (20).
            ProcessWeights = new Dictionary<string, double>();
            ProcessWeights.Add("LoadCurrentClientData", 1);
            ProcessWeights.Add("DownloadEtalonInfoForClient", 2);
            ProcessWeights.Add("CheckClientVersions", 1);
            ProcessWeights.Add("DownloadEtalonClientData", 1);
            ProcessWeights.Add("HashLocalClientData", 25);
            ProcessWeights.Add("CheckClientEtalonFiles", 15);
            ProcessWeights.Add("CheckModsFiles", 2);
            ProcessWeights.Add("CheckClientOtherFiles", 10);
            ProcessWeights.Add("CreateOtherLogs", 2);
            ProcessWeights.Add("CreateDxDiagReport", 4);
            ProcessWeights.Add("GetSystemInfo", 1);
            ProcessWeights.Add("GetRuningProcesses", 2);
            ProcessWeights.Add("GetInstalledPrograms", 1);
            ProcessWeights.Add("GetWindowsLogs", 2);
            ProcessWeights.Add("OpenFirewallPorts", 1);
            ProcessWeights.Add("CreatePathPingReport", 5);
            ProcessWeights.Add("CreateLantevioPlotter", 20);
            ProcessWeights.Add("CreatePingMTU", 5);
            ProcessWeights.Add("PackReportsToArchive", 1);

            // This holds every step, each scaled against the total weight of all steps, so the
            // shares add up to 100.
            ProcessPercent = new Dictionary<string, double>();

            // The weights are positive, so totalWeight is never zero here. With doubles a zero total
            // would give Infinity or NaN rather than throw.
            double totalWeight = 0;

            foreach (double weight in ProcessWeights.Values)
            {
                totalWeight += weight;
            }

            // Share = 100 * weight / 101, e.g. HashLocalClientData 100*25/101 ≈ 24.75 and
            // LoadCurrentClientData ≈ 0.99. Every key is added above, so the fallback weight of 1
            // is never used.
            ProcessPercent.Add("LoadCurrentClientData", 100 * (ProcessWeights.ContainsKey("LoadCurrentClientData") ? ProcessWeights["LoadCurrentClientData"] : 1) / totalWeight);
            ProcessPercent.Add("DownloadEtalonInfoForClient", 100 * (ProcessWeights.ContainsKey("DownloadEtalonInfoForClient") ? ProcessWeights["DownloadEtalonInfoForClient"] : 1) / totalWeight);
            ProcessPercent.Add("CheckClientVersions", 100 * (ProcessWeights.ContainsKey("CheckClientVersions") ? ProcessWeights["CheckClientVersions"] : 1) / totalWeight);
            ProcessPercent.Add("DownloadEtalonClientData", 100 * (ProcessWeights.ContainsKey("DownloadEtalonClientData") ? ProcessWeights["DownloadEtalonClientData"] : 1) / totalWeight);
            ProcessPercent.Add("HashLocalClientData", 100 * (ProcessWeights.ContainsKey("HashLocalClientData") ? ProcessWeights["HashLocalClientData"] : 1) / totalWeight);
            ProcessPercent.Add("CheckClientEtalonFiles", 100 * (ProcessWeights.ContainsKey("CheckClientEtalonFiles") ? ProcessWeights["CheckClientEtalonFiles"] : 1) / totalWeight);
            ProcessPercent.Add("CheckModsFiles", 100 * (ProcessWeights.ContainsKey("CheckModsFiles") ? ProcessWeights["CheckModsFiles"] : 1) / totalWeight);
            ProcessPercent.Add("CheckClientOtherFiles", 100 * (ProcessWeights.ContainsKey("CheckClientOtherFiles") ? ProcessWeights["CheckClientOtherFiles"] : 1) / totalWeight);
            ProcessPercent.Add("CreateOtherLogs", 100 * (ProcessWeights.ContainsKey("CreateOtherLogs") ? ProcessWeights["CreateOtherLogs"] : 1) / totalWeight);
            ProcessPercent.Add("CreateDxDiagReport", 100 * (ProcessWeights.ContainsKey("CreateDxDiagReport") ? ProcessWeights["CreateDxDiagReport"] : 1) / totalWeight);
            ProcessPercent.Add("GetSystemInfo", 100 * (ProcessWeights.ContainsKey("GetSystemInfo") ? ProcessWeights["GetSystemInfo"] : 1) / totalWeight);
            ProcessPercent.Add("GetRuningProcesses", 100 * (ProcessWeights.ContainsKey("GetRuningProcesses") ? ProcessWeights["GetRuningProcesses"] : 1) / totalWeight);
            ProcessPercent.Add("GetInstalledPrograms", 100 * (ProcessWeights.ContainsKey("GetInstalledPrograms") ? ProcessWeights["GetInstalledPrograms"] : 1) / totalWeight);
            ProcessPercent.Add("GetWindowsLogs", 100 * (ProcessWeights.ContainsKey("GetWindowsLogs") ? ProcessWeights["GetWindowsLogs"] : 1) / totalWeight);
            ProcessPercent.Add("OpenFirewallPorts", 100 * (ProcessWeights.ContainsKey("OpenFirewallPorts") ? ProcessWeights["OpenFirewallPorts"] : 1) / totalWeight);
            ProcessPercent.Add("CreatePathPingReport", 100 * (ProcessWeights.ContainsKey("CreatePathPingReport") ? ProcessWeights["CreatePathPingReport"] : 1) / totalWeight);
            ProcessPercent.Add("CreateLantevioPlotter", 100 * (ProcessWeights.ContainsKey("CreateLantevioPlotter") ? ProcessWeights["CreateLantevioPlotter"] : 1) / totalWeight);
            ProcessPercent.Add("CreatePingMTU", 100 * (ProcessWeights.ContainsKey("CreatePingMTU") ? ProcessWeights["CreatePingMTU"] : 1) / totalWeight);
            ProcessPercent.Add("PackReportsToArchive", 100 * (ProcessWeights.ContainsKey("PackReportsToArchive") ? ProcessWeights["PackReportsToArchive"] : 1) / totalWeight);
        }
    }
}
