/*
 * Shows report text in ListBoxReportLog, blocks clipboard commands in the report text box, and
 * lets the user pick screenshot and replay files for the client selected in
 * ListBoxClientInfo_WOWS. The two report methods take either a raw log string split into lines or
 * a ready list of strings. Both pick an item template by wrap mode, rebind the list box and scroll
 * to its first line. Both also hold a wait cursor until they finish. The two file-picking handlers
 * replace the selected client's ScrinsFiles or ReplayFiles with whatever the dialog returns, and
 * append any failure to an error log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using TalnoNor.Client.Model;

namespace TalnoNor
{
    /// <summary>
    /// MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// StringReader.ReadLine treats "\r\n", "\n" and "\r" as line ends and drops a trailing
        /// terminator, so "a\r\nb\n" becomes ["a", "b"]. An empty log gives no lines. A null log
        /// throws in the StringReader constructor; the empty catch swallows that, and the cursor is
        /// still reset.
        /// </summary>
        private void ViewTextLogInListBoxReport(string log, TextWrapping textwrapping)
        {
            try
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                List<string> lines = new List<string>();
                using (StringReader reader = new StringReader(log))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                }

                DataTemplate template = null;
                // Wrap and WrapWithOverflow share one template. Any other value, or a missing
                // resource (TryFindResource then returns null), leaves the list box's current
                // ItemTemplate in place.
                switch (textwrapping)
                {
                    case TextWrapping.NoWrap:
                        template = TryFindResource("ListBoxReportLogWithNoWrapTemplate") as DataTemplate;
                        break;
                    case TextWrapping.Wrap:
                        template = TryFindResource("ListBoxReportLogWithWrapTemplate") as DataTemplate;
                        break;
                    case TextWrapping.WrapWithOverflow:
                        template = TryFindResource("ListBoxReportLogWithWrapTemplate") as DataTemplate;
                        break;
                    default:
                        break;
                }

                if (template != null)
                {
                    this.ListBoxReportLog.ItemTemplate = template;
                }

                this.ListBoxReportLog.ItemsSource = null;
                this.ListBoxReportLog.ItemsSource = lines;
                if (lines.Count > 0)
                {
                    // Scrolls back to the top after rebinding. ScrollIntoView finds an item by
                    // value, and the first match for lines[0] is index 0 even when later lines
                    // repeat it.
                    this.ListBoxReportLog.ScrollIntoView(lines[0]);
                }
            }
            catch (Exception)
            {
            }

            // Sits outside the try, so the wait cursor is cleared whether the body succeeded or
            // threw.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Binds the caller's list directly rather than a copy, so later changes the caller makes
        /// to it are not announced to the list box.
        /// </summary>
        private void ViewCollectionInListBoxReport(List<string> collection, TextWrapping textwrapping)
        {
            try
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                DataTemplate template = null;
                switch (textwrapping)
                {
                    case TextWrapping.NoWrap:
                        template = TryFindResource("ListBoxReportLogWithNoWrapTemplate") as DataTemplate;
                        break;
                    case TextWrapping.Wrap:
                        template = TryFindResource("ListBoxReportLogWithWrapTemplate") as DataTemplate;
                        break;
                    case TextWrapping.WrapWithOverflow:
                        template = TryFindResource("ListBoxReportLogWithWrapTemplate") as DataTemplate;
                        break;
                    default:
                        break;
                }

                if (template != null)
                {
                    this.ListBoxReportLog.ItemTemplate = template;
                }

                // Clearing first matters when the caller passes the same list instance again:
                // setting ItemsSource to an unchanged reference would not rebuild the items. With
                // a null collection, ItemsSource ends up null and the Count check throws into the
                // empty catch, leaving the list box empty.
                this.ListBoxReportLog.ItemsSource = null;
                this.ListBoxReportLog.ItemsSource = collection;
                if (collection.Count > 0)
                {
                    this.ListBoxReportLog.ScrollIntoView(collection[0]);
                }
            }
            catch (Exception)
            {
            }

            Mouse.OverrideCursor = null;
        }

        private void TextBoxReportLog_PreviewExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Marking these commands handled in the preview phase stops the text box from ever
            // running them. All other commands pass through.
            if (e.Command == System.Windows.Input.ApplicationCommands.Copy || e.Command == System.Windows.Input.ApplicationCommands.Cut || e.Command == System.Windows.Input.ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }

        private void TextBlockSensors_PC_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void ButtonSelectScrins_WOWS_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Controls.Button button = sender as System.Windows.Controls.Button;
                if (button != null)
                {
                    ClientInfo wows = null;

                    // The handler acts only when it was raised by this specific button and a
                    // ClientInfo is selected; otherwise nothing changes.
                    if (button == this.ButtonSelectScrins_WOWS)
                    {
                        wows = this.ListBoxClientInfo_WOWS.SelectedItem as ClientInfo;
                    }

                    if (wows != null)
                    {
                        OpenFileDialog dlg = new OpenFileDialog();
                        // Windows file matching ignores case, so lowercase extensions such as .png
                        // are also offered.
                        dlg.Filter = "Screenshot files|*.JPEG;*.JPG;*.PNG";
                        dlg.RestoreDirectory = true;

                        dlg.Multiselect = true;

                        // ShowDialog returns bool?, so both Cancel (false) and null skip the block
                        // and keep the client's existing list untouched.
                        if (dlg.ShowDialog() == true)
                        {
                            // Clearing reuses the existing ObservableCollection, so anything bound
                            // to it stays attached and sees the change. A new collection is made
                            // only when none exists. A new selection replaces the old files rather
                            // than adding to them.
                            if (wows.SettingsForClientCheck.ScrinsFiles != null)
                            {
                                wows.SettingsForClientCheck.ScrinsFiles.Clear();
                            }
                            else
                            {
                                wows.SettingsForClientCheck.ScrinsFiles = new System.Collections.ObjectModel.ObservableCollection<FileInfo>();
                            }

                            foreach (var item in dlg.FileNames)
                            {
                                // Each chosen path is wrapped in a FileInfo; no existence check is
                                // made here.
                                wows.SettingsForClientCheck.ScrinsFiles.Add(new FileInfo(item));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Each failure is appended to TalnoNorError.log in the application folder, with a
                // timestamp, message and stack trace.
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - {1}: {2}{3}", DateTime.Now.ToString(), "Ошибка при добавлении файлов скриншотов", ex.Message + "|" + ex.StackTrace, Environment.NewLine));
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Mirrors the screenshot handler, but uses the replay extensions and fills ReplayFiles
        /// instead of ScrinsFiles.
        /// </summary>
        private void ButtonSelectReplays_WOWS_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Controls.Button button = sender as System.Windows.Controls.Button;
                if (button != null)
                {
                    ClientInfo wows = null;

                    if (button == this.ButtonSelectReplays_WOWS)
                    {
                        wows = this.ListBoxClientInfo_WOWS.SelectedItem as ClientInfo;
                    }

                    if (wows != null)
                    {
                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.Filter = "Replay files|*.wowsreplay;*.wotreplay;*.wowpreplay";
                        dlg.RestoreDirectory = true;

                        dlg.Multiselect = true;

                        if (dlg.ShowDialog() == true)
                        {

                            // As with screenshots, an existing collection is cleared in place so
                            // bindings survive, and a new one is made only when it is null.
                            if (wows.SettingsForClientCheck.ReplayFiles != null)
                            {
                                wows.SettingsForClientCheck.ReplayFiles.Clear();
                            }
                            else
                            {
                                wows.SettingsForClientCheck.ReplayFiles = new System.Collections.ObjectModel.ObservableCollection<FileInfo>();
                            }

                            foreach (var item in dlg.FileNames)
                            {
                                wows.SettingsForClientCheck.ReplayFiles.Add(new FileInfo(item));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The logging write has its own empty catch, so a failure to write the log never
                // escapes the click handler.
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - {1}: {2}{3}", DateTime.Now.ToString(), "Ошибка при добавлении реплеев", ex.Message + "|" + ex.StackTrace, Environment.NewLine));
                }
                catch (Exception) { }
            }
        }
    }
}
