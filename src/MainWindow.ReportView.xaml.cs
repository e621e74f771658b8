/*
 * Handlers for the report area of the main window: opening a client's last report from a per-game
 * text box, showing the selected report file or its folder in Explorer, loading a chosen report
 * archive into the client selected in the reports list, and showing a chosen embedded text log. A
 * click on a report link calls AddClientToReport and switches to the reports tab; choosing a file
 * in ComboBoxReportsList_REP then reads it through FileManager and hands the result to
 * CheckClientLog. The handlers share the window's list boxes and combo boxes, and the ones with a
 * try block write failures to TalnoNorError.log in the application base directory rather than
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TalnoNor.Localization;
using TalnoNor.Manager;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using System.Linq;
using System.Windows.Media.TextFormatting;
using System.Text;
using TalnoNor.Client.Model;
using TalnoNor.Controls;
using TalnoNor.Model.Client;
using WGDevTools.model;

namespace TalnoNor
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region ListBox ClientInfo & TextBox ReportView

        /// <summary>
        /// Opens the report behind the clicked report text box: it uses the client's last created
        /// report if that file still exists, and otherwise warns and falls back to the first entry
        /// of the client's reports list.
        /// </summary>
        private void TextBoxViewReport_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) /* Report link handler */
        {
            TextBox textBox = sender as TextBox;

            if (textBox != null)
            {
                ClientInfo clientInfo = null;
                // The client comes from whichever game list box belongs to the clicked text box;
                // if the sender matches none of them, clientInfo stays null and only the expander
                // is closed.
                if (textBox == TextBoxViewReport_WOT) { clientInfo = this.ListBoxClientInfo_WOT.SelectedItem as ClientInfo; }
                else if (textBox == TextBoxViewReport_WOWS) { clientInfo = this.ListBoxClientInfo_WOWS.SelectedItem as ClientInfo; }
                else if (textBox == TextBoxViewReport_WOWP) { clientInfo = this.ListBoxClientInfo_WOWP.SelectedItem as ClientInfo; }
                else if (textBox == TextBoxViewReport_TWA) { clientInfo = this.ListBoxClientInfo_TWA.SelectedItem  as ClientInfo; }
                else if (textBox == TextBoxViewReport_CLBR) { clientInfo = this.ListBoxClientInfo_CLBR.SelectedItem as ClientInfo; }
                else if (textBox == TextBoxViewReport_WOTBlitz) { clientInfo = this.ListBoxClientInfo_WOTBlitz.SelectedItem as ClientInfo; }
                else if (textBox == TextBoxViewReport_NET) { clientInfo = this.ListBoxClientInfo_NET.SelectedItem as ClientInfo; }

                // Both the selected client and its last report file are needed before switching to
                // the reports tab.
                if (clientInfo != null && File.Exists(clientInfo.LastCreatedReportPath)) /* existing report file check */
                {
                    // Добавление в список и переход на вкладку отчеты
                    AddClientToReport(clientInfo);

                    // Выведение вкладки с отчетом
                    this.TabItemVewReports.IsSelected = true;
                }
                else
                {
                    // The missing-file dialog is shown only when a client was selected, so a click
                    // with no selection does nothing here.
                    if (clientInfo != null)
                    { 
                        // Сообщение об ошибке, что отчет не найден
                        Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_FileReport_Not_Found"), clientInfo.LastCreatedReportPath), InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);

                        clientInfo.LastCreatedReportPath = clientInfo.LastCreatedReportPath;

                        // обновляем список отчетов и добавляем клиент в список
                        if (clientInfo.ReportsList.Count > 0)
                        {
                            // Fallback: the first path in ReportsList becomes the selected report,
                            // and the client is added to the reports view without switching tabs.
                            clientInfo.SelectedReportPath = clientInfo.ReportsList[0];

                            AddClientToReport(clientInfo);
                        }
                    }
                }
            }

            // Runs on every path, including when no client was found or the file was missing.
            CloseStartButtonExpander(textBox);
        }

        /// <summary>
        /// Opens Explorer with the report file chosen in ComboBoxReportsList_REP highlighted, or
        /// warns if that path is empty or no longer exists.
        /// </summary>
        private void ButonSendReport_REP_Click(object sender, RoutedEventArgs e) /* Explorer Process: select report file */
        {
            try
            {
                string filePath = this.ComboBoxReportsList_REP.SelectedItem as string;
                if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    // Explorer's /select switch opens the containing folder with the file
                    // selected; the path is quoted so spaces in it stay part of one argument.
                    string arguments = $@"/e, /select, ""{filePath}""";
                    ProcessStartInfo startInfo = new ProcessStartInfo() { FileName= "explorer" , Arguments= arguments };
                    Process.Start(startInfo);
                }
                else
                {
                    // Сообщение об ошибке, если файл не существует
                    Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_FileReport_Not_Found"), filePath), InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Logging is wrapped in its own try so that a failure to write the log file
                    // cannot escape the click handler.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка при переходе к файлу отчета: {1}" + Environment.NewLine, DateTime.Now.ToString(), ex.Message + "|" + ex.StackTrace));
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Same check as the send button, but Explorer opens the folder that contains the selected
        /// report instead of highlighting the file.
        /// </summary>
        private void TextBoxOpenFolder_REP_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) /* Explorer Process: open report folder */
        {
            try
            {
                string filePath = this.ComboBoxReportsList_REP.SelectedItem as string;
                if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    // Path.GetDirectoryName turns, for example, C:\Reports\a.zip into C:\Reports,
                    // which is what Explorer is given.
                    string arguments = $@"/e, ""{Path.GetDirectoryName(filePath)}""";
                    ProcessStartInfo startInfo = new ProcessStartInfo() { FileName = "explorer", Arguments = arguments };
                    Process.Start(startInfo);
                }
                else
                {
                    // Сообщение об ошибке, если файл не существует
                    Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_FileReport_Not_Found"), filePath), InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка при переходе к файлу отчета: {1}" + Environment.NewLine, DateTime.Now.ToString(), ex.Message + "|" + ex.StackTrace));
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Loads the chosen .evretia or .zip report archive into the client selected in the reports
        /// list and re-checks its log.
        /// </summary>
        private void ComboBoxReportsList_REP_SelectionChanged(object sender, SelectionChangedEventArgs e) /* Report Combobox handler */
        {
            try
            {
                if (e.AddedItems != null && e.AddedItems.Count > 0)
                {
                    string filePath = e.AddedItems[0] as string;

                    if (File.Exists(filePath))
                    {
                        // The wait cursor covers the file read; it is reset right after loading,
                        // and the catch block resets it as well if reading throws.
                        Mouse.OverrideCursor = Cursors.Wait;

                        LogFile logFile = null;

                        FileInfo fileInfo = new FileInfo(filePath);

                        // Contains is a substring test, so any extension holding "evretia" is read as
                        // a gzip log and ".evretia" wins over "zip"; any other extension leaves
                        // logFile null and nothing is shown.
                        if (fileInfo.Extension.Contains("evretia"))/* чтение сжатого evretia файла */
                        {
                            // A .evretia file is read directly as a gzip log.
                            logFile = FileManager.GetDataFromGzipLog(filePath, true);
                        }
                        else if (fileInfo.Extension.Contains("zip"))
                        {
                            // A .zip archive is searched for its inner .evretia entry, which is
                            // then read the same way.
                            logFile = FileManager.GetDataFromZipFile(filePath, ".evretia", true);
                        }

                        Mouse.OverrideCursor = null;

                        // Nothing changes on screen unless the read produced a log with
                        // TalnoNorLog content and a client is selected in ListBoxClientInfo_REP.
                        if (logFile != null && logFile.TalnoNorLog != null)
                        {
                            ClientInfo clientInfo = this.ListBoxClientInfo_REP.SelectedItem as ClientInfo;

                            if (clientInfo != null)
                            {
                                clientInfo.SelectedLogFile = logFile;

                                if (logFile.CreationTime != null) /* если дата не записана в лог, то она берется из FileInfo */
                                {
                                    // The creation time stored in the log takes priority; the
                                    // file's last write time is used only when the log has none.
                                    this.RunBlockReportCreated_REP.Text = logFile.CreationTime;
                                }
                                else
                                {
                                    this.RunBlockReportCreated_REP.Text = new FileInfo(filePath).LastWriteTime.ToString();
                                }

                                if (clientInfo.ViewClientCheckInfo == null)
                                {
                                    // Created on demand so the message key below always has an
                                    // object to go on.
                                    clientInfo.ViewClientCheckInfo = new ViewParam();
                                }

                                // The message key is set before CheckClientLog so the check result
                                // is shown in report-view mode.
                                clientInfo.ViewClientCheckInfo.Message = "Message_ReportView_ToReport";
                                
                                CheckClientLog(clientInfo);
                            }
                        }
                    }
                    else
                    {
                        // Сообщение об ошибке, если файл не существует
                        Logging.ShowDialog(string.Format(LocalizationManager.GetLocalizedString("Message_FileReport_Not_Found"), filePath), InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;

                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка при выборе пути файла в списке отчетов: {1}" + Environment.NewLine, DateTime.Now.ToString(), ex.Message + "|" + ex.StackTrace));
                }
                catch (Exception) { }
            }
        }

        #endregion

        #region Log & text file & TextBox handlers

        /// <summary>
        /// Shows the chosen embedded log in the report view: the combo box items hold a name and
        /// the raw bytes of a text log.
        /// </summary>
        private void ComboBoxLogList_SelectionChanged(object sender, SelectionChangedEventArgs e)/*Log combbox items open*/
        {
            try
            {
                if (e.AddedItems != null && e.AddedItems.Count > 0)
                {
                    // The item is cast directly; an item of any other type throws, and the
                    // exception is logged by the catch below.
                    KeyValuePair<string, byte[]> pair = (KeyValuePair<string, byte[]>)e.AddedItems[0];

                    if (pair.Key != null && pair.Value != null)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        // The bytes are decoded as UTF-8 and shown without wrapping, so long log
                        // lines keep their original layout.
                        ViewTextLogInListBoxReport(Encoding.UTF8.GetString(pair.Value), TextWrapping.NoWrap);

                        Mouse.OverrideCursor = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Restores the normal cursor if decoding or display threw while the wait cursor
                // was on.
                Mouse.OverrideCursor = null;
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка при выборе дампа из списка: {1}" + Environment.NewLine, DateTime.Now.ToString(), ex.Message + "|" + ex.StackTrace));
                }
                catch (Exception) { }
            }
        }

        #endregion
    }
}
