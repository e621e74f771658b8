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
        /// <param name="strLog"></param> нужно ли записывать в лог
        /// <param name="except"></param> исключение для вывода
        public static void LogAction(LogFile logFile, string actionString, bool showMessageBox = false, ViewParam view = null, bool strLog = true, Exception except = null)
        {
            try
            {
                if (strLog)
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
        public static Dictionary<string, double> AllProcessPercent = new Dictionary<string, double>();

        public static Dictionary<string, double> SelectedProcessPercent = new Dictionary<string, double>();

        /// <summary>
        /// Builds fresh dictionaries on every call, so calling it again never hits a duplicate-key
        /// error from Add.
        /// </summary>
        public static void InitializationPercentOfProcess()
        {
            // Relative weights rather than percentages. They sum to 101, and the heaviest steps
            // are hashing (25) and LantevioPlotter (20).
            AllProcessPercent = new Dictionary<string, double>();
            AllProcessPercent.Add("LoadCurrentClientData", 1);
            AllProcessPercent.Add("DownloadEtalonInfoForClient", 2);
            AllProcessPercent.Add("CheckClientVersions", 1);
            AllProcessPercent.Add("DownloadEtalonClientData", 1);
            AllProcessPercent.Add("HashLocalClientData", 25);
            AllProcessPercent.Add("CheckClientEtalonFiles", 15);
            AllProcessPercent.Add("CheckModsFiles", 2);
            AllProcessPercent.Add("CheckClientOtherFiles", 10);
            AllProcessPercent.Add("CreateOtherLogs", 2);
            AllProcessPercent.Add("CreateDxDiagReport", 4);
            AllProcessPercent.Add("GetSystemInfo", 1);
            AllProcessPercent.Add("GetRuningProcesses", 2);
            AllProcessPercent.Add("GetInstalledPrograms", 1);
            AllProcessPercent.Add("GetWindowsLogs", 2);
            AllProcessPercent.Add("OpenFirewallPorts", 1);
            AllProcessPercent.Add("CreatePathPingReport", 5);
            AllProcessPercent.Add("CreateLantevioPlotter", 20);
            AllProcessPercent.Add("CreatePingMTU", 5);
            AllProcessPercent.Add("PackReportsToArchive", 1);

            // Despite its name, this holds every step, each scaled against the total weight of all
            // steps, so the shares add up to 100.
            SelectedProcessPercent = new Dictionary<string, double>();

            // The weights are positive, so totalWeight is never zero here. With doubles a zero total
            // would give Infinity or NaN rather than throw.
            double totalWeight = 0;

            foreach (double weight in AllProcessPercent.Values)
            {
                totalWeight += weight;
            }

            // Share = 100 * weight / 101, e.g. HashLocalClientData 100*25/101 ≈ 24.75 and
            // LoadCurrentClientData ≈ 0.99. Every key is added above, so the fallback weight of 1
            // is never used.
            SelectedProcessPercent.Add("LoadCurrentClientData", 100 * (AllProcessPercent.ContainsKey("LoadCurrentClientData") ? AllProcessPercent["LoadCurrentClientData"] : 1) / totalWeight);
            SelectedProcessPercent.Add("DownloadEtalonInfoForClient", 100 * (AllProcessPercent.ContainsKey("DownloadEtalonInfoForClient") ? AllProcessPercent["DownloadEtalonInfoForClient"] : 1) / totalWeight);
            SelectedProcessPercent.Add("CheckClientVersions", 100 * (AllProcessPercent.ContainsKey("CheckClientVersions") ? AllProcessPercent["CheckClientVersions"] : 1) / totalWeight);
            SelectedProcessPercent.Add("DownloadEtalonClientData", 100 * (AllProcessPercent.ContainsKey("DownloadEtalonClientData") ? AllProcessPercent["DownloadEtalonClientData"] : 1) / totalWeight);
            SelectedProcessPercent.Add("HashLocalClientData", 100 * (AllProcessPercent.ContainsKey("HashLocalClientData") ? AllProcessPercent["HashLocalClientData"] : 1) / totalWeight);
            SelectedProcessPercent.Add("CheckClientEtalonFiles", 100 * (AllProcessPercent.ContainsKey("CheckClientEtalonFiles") ? AllProcessPercent["CheckClientEtalonFiles"] : 1) / totalWeight);
            SelectedProcessPercent.Add("CheckModsFiles", 100 * (AllProcessPercent.ContainsKey("CheckModsFiles") ? AllProcessPercent["CheckModsFiles"] : 1) / totalWeight);
            SelectedProcessPercent.Add("CheckClientOtherFiles", 100 * (AllProcessPercent.ContainsKey("CheckClientOtherFiles") ? AllProcessPercent["CheckClientOtherFiles"] : 1) / totalWeight);
            SelectedProcessPercent.Add("CreateOtherLogs", 100 * (AllProcessPercent.ContainsKey("CreateOtherLogs") ? AllProcessPercent["CreateOtherLogs"] : 1) / totalWeight);
            SelectedProcessPercent.Add("CreateDxDiagReport", 100 * (AllProcessPercent.ContainsKey("CreateDxDiagReport") ? AllProcessPercent["CreateDxDiagReport"] : 1) / totalWeight);
            SelectedProcessPercent.Add("GetSystemInfo", 100 * (AllProcessPercent.ContainsKey("GetSystemInfo") ? AllProcessPercent["GetSystemInfo"] : 1) / totalWeight);
            SelectedProcessPercent.Add("GetRuningProcesses", 100 * (AllProcessPercent.ContainsKey("GetRuningProcesses") ? AllProcessPercent["GetRuningProcesses"] : 1) / totalWeight);
            SelectedProcessPercent.Add("GetInstalledPrograms", 100 * (AllProcessPercent.ContainsKey("GetInstalledPrograms") ? AllProcessPercent["GetInstalledPrograms"] : 1) / totalWeight);
            SelectedProcessPercent.Add("GetWindowsLogs", 100 * (AllProcessPercent.ContainsKey("GetWindowsLogs") ? AllProcessPercent["GetWindowsLogs"] : 1) / totalWeight);
            SelectedProcessPercent.Add("OpenFirewallPorts", 100 * (AllProcessPercent.ContainsKey("OpenFirewallPorts") ? AllProcessPercent["OpenFirewallPorts"] : 1) / totalWeight);
            SelectedProcessPercent.Add("CreatePathPingReport", 100 * (AllProcessPercent.ContainsKey("CreatePathPingReport") ? AllProcessPercent["CreatePathPingReport"] : 1) / totalWeight);
            SelectedProcessPercent.Add("CreateLantevioPlotter", 100 * (AllProcessPercent.ContainsKey("CreateLantevioPlotter") ? AllProcessPercent["CreateLantevioPlotter"] : 1) / totalWeight);
            SelectedProcessPercent.Add("CreatePingMTU", 100 * (AllProcessPercent.ContainsKey("CreatePingMTU") ? AllProcessPercent["CreatePingMTU"] : 1) / totalWeight);
            SelectedProcessPercent.Add("PackReportsToArchive", 100 * (AllProcessPercent.ContainsKey("PackReportsToArchive") ? AllProcessPercent["PackReportsToArchive"] : 1) / totalWeight);
        }
    }
}
