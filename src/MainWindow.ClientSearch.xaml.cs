/*
 * Fills and keeps in step the window's six per-game client collections (WOT, WOWP, WOWS, TWA,
 * CLBR, WOTBlitz) and two shared collections, ClientInfoList_NET and ClientInfoList_REP, which
 * hold CloneForNet and CloneForRep copies of those clients. FindClients takes each game's installs
 * from the registry through ClientManager, and OpenExeSelectionDialog adds one client the user
 * picks by its executable. Both paths add to the game collection first and then derive the NET and
 * REP copies from that same client. A REP copy is kept only when its LastCreatedReportPath names
 * an existing file. Clients are mostly matched by their ClientDirectoryPath strings, and the
 * sorted helpers place new items by ClientType order. Several methods append failures to
 * TalnoNorError.log, while the insert helpers swallow them silently.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using TalnoNor.Client.Model;
using TalnoNor.Manager;

namespace TalnoNor
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        //Добавление клиентов в список
        private void FindClients()
        {
            // Runs one block per ClientType in a fixed order: tanks, warplanes, warships, Arena,
            // Caliber, Blitz. Each block does its registry lookup on the calling thread. It then
            // applies the results through a synchronous Dispatcher.Invoke, so the collections and
            // list boxes change only on the window's thread, and each block finishes before the
            // next lookup starts.
            try
            {
                // A single ClientManager instance serves all six registry lookups.
                ClientManager clientManager = new ClientManager();
                //World of Tanks
                var foundClientInfoList = clientManager.FindClientsInRegistry(ClientType.WorldOfTanks);
                // The lambda captures the variable foundClientInfoList, not its current value.
                // Reassigning it for the next game right after this call is still correct because
                // Invoke returns only after the lambda has run.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Each registry result is looked at once. Results for a game whose collection
                    // is null are dropped and are not added to NET or REP either.
                    foreach (var client in foundClientInfoList)
                    {
                        // The null check is made per client, so a null collection skips the whole
                        // batch, but the list box selection below still runs.
                        if (ClientInfoList_WOT != null)
                        {
                            //Уникальные элементы
                            ClientInfo item = ClientInfoList_WOT.FirstOrDefault(existing => existing.ClientDirectoryPath != null && existing.ClientDirectoryPath.Equals(client.ClientDirectoryPath));
                            // Duplicates are found by an ordinal, case-sensitive comparison of
                            // ClientDirectoryPath, so two paths that differ only in letter case
                            // are both kept here. A found client whose own path is null never
                            // matches and is always added.
                            if (item == null)
                            {
                                // Only a client that is new to its game collection reaches this
                                // branch, so the game list, NET and REP grow together here and
                                // nowhere else in this method.
                                ClientInfoList_WOT.Add(client);
                                // The NET copy is appended without checking ClientInfoList_NET
                                // itself. Uniqueness in NET depends on the game-list check above.
                                ClientInfoList_NET.Add(client.CloneForNet());
                                ClientInfo report = client.CloneForRep();
                                // The test is made on the REP clone. When LastCreatedReportPath is
                                // empty or the file is gone, the clone is discarded, so a client
                                // can be in NET without being in REP.
                                if (!string.IsNullOrEmpty(report.LastCreatedReportPath) && File.Exists(report.LastCreatedReportPath))
                                {
                                    ClientInfoList_REP.Add(report);
                                }
                            }
                        }
                    }
                    // SelectedIndex is -1 when nothing is selected. Moving it to 0 picks the first
                    // entry and leaves any selection the user already made as it is.
                    if (ListBoxClientInfo_WOT.SelectedIndex < 0)
                    {
                        ListBoxClientInfo_WOT.SelectedIndex = 0;
                    }
                }), null);

                //World of Warplanes
                foundClientInfoList = clientManager.FindClientsInRegistry(ClientType.WorldOfWarplanes);
                // Warplanes go through the same steps as the tanks block, using
                // ClientInfoList_WOWP and ListBoxClientInfo_WOWP.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    foreach (var client in foundClientInfoList)
                    {
                        if (ClientInfoList_WOWP != null)
                        {
                            //Уникальные элементы
                            ClientInfo item = ClientInfoList_WOWP.FirstOrDefault(existing => existing.ClientDirectoryPath != null && existing.ClientDirectoryPath.Equals(client.ClientDirectoryPath));
                            if (item == null)
                            {
                                ClientInfoList_WOWP.Add(client);
                                ClientInfoList_NET.Add(client.CloneForNet());
                                ClientInfo report = client.CloneForRep();
                                if (!string.IsNullOrEmpty(report.LastCreatedReportPath) && File.Exists(report.LastCreatedReportPath))
                                {
                                    ClientInfoList_REP.Add(report);
                                }
                            }
                        }
                    }
                    if (ListBoxClientInfo_WOWP.SelectedIndex < 0)
                    {
                        ListBoxClientInfo_WOWP.SelectedIndex = 0;
                    }
                }), null);

                //World of Warships
                foundClientInfoList = clientManager.FindClientsInRegistry(ClientType.WorldOfWarships);
                // Warships go through the same steps, using ClientInfoList_WOWS and
                // ListBoxClientInfo_WOWS.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    foreach (var client in foundClientInfoList)
                    {
                        if (ClientInfoList_WOWS != null)
                        {
                            //Уникальные элементы
                            ClientInfo item = ClientInfoList_WOWS.FirstOrDefault(existing => existing.ClientDirectoryPath != null && existing.ClientDirectoryPath.Equals(client.ClientDirectoryPath));
                            if (item == null)
                            {
                                ClientInfoList_WOWS.Add(client);
                                ClientInfoList_NET.Add(client.CloneForNet());
                                ClientInfo report = client.CloneForRep();
                                if (!string.IsNullOrEmpty(report.LastCreatedReportPath) && File.Exists(report.LastCreatedReportPath))
                                {
                                    ClientInfoList_REP.Add(report);
                                }
                            }
                        }
                    }
                    if (ListBoxClientInfo_WOWS.SelectedIndex < 0)
                    {
                        ListBoxClientInfo_WOWS.SelectedIndex = 0;
                    }
                }), null);

                //Arena
                foundClientInfoList = clientManager.FindClientsInRegistry(ClientType.Arena);
                // Arena goes through the same steps, using ClientInfoList_TWA and
                // ListBoxClientInfo_TWA.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    foreach (var client in foundClientInfoList)
                    {
                        if (ClientInfoList_TWA != null)
                        {
                            //Уникальные элементы
                            ClientInfo item = ClientInfoList_TWA.FirstOrDefault(existing => existing.ClientDirectoryPath != null && existing.ClientDirectoryPath.Equals(client.ClientDirectoryPath));
                            if (item == null)
                            {
                                ClientInfoList_TWA.Add(client);
                                ClientInfoList_NET.Add(client.CloneForNet());
                                ClientInfo report = client.CloneForRep();
                                if (!string.IsNullOrEmpty(report.LastCreatedReportPath) && File.Exists(report.LastCreatedReportPath))
                                {
                                    ClientInfoList_REP.Add(report);
                                }
                            }
                        }
                    }
                    if (ListBoxClientInfo_TWA.SelectedIndex < 0)
                    {
                        ListBoxClientInfo_TWA.SelectedIndex = 0;
                    }
                }), null);

                //Caliber battlefront
                foundClientInfoList = clientManager.FindClientsInRegistry(ClientType.Caliber);
                // Caliber goes through the same steps, using ClientInfoList_CLBR and
                // ListBoxClientInfo_CLBR.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    foreach (var client in foundClientInfoList)
                    {
                        if (ClientInfoList_CLBR != null)
                        {
                            //Уникальные элементы
                            ClientInfo item = ClientInfoList_CLBR.FirstOrDefault(existing =>  existing.ClientDirectoryPath!=null && existing.ClientDirectoryPath.Equals(client.ClientDirectoryPath));
                            if (item == null)
                            {
                                ClientInfoList_CLBR.Add(client);
                                ClientInfoList_NET.Add(client.CloneForNet());
                                ClientInfo report = client.CloneForRep();
                                if (!string.IsNullOrEmpty(report.LastCreatedReportPath) && File.Exists(report.LastCreatedReportPath))
                                {
                                    ClientInfoList_REP.Add(report);
                                }
                            }
                        }
                    }
                    if (ListBoxClientInfo_CLBR.SelectedIndex < 0)
                    {
                        ListBoxClientInfo_CLBR.SelectedIndex = 0;
                    }
                }), null);

                //World of Tanks Blitz
                foundClientInfoList = clientManager.FindClientsInRegistry(ClientType.Wotblitz);
                // Blitz goes through the same steps, using ClientInfoList_WOTBlitz and
                // ListBoxClientInfo_WOTBlitz.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    foreach (var client in foundClientInfoList)
                    {
                        if (ClientInfoList_WOTBlitz != null)
                        {
                            //Уникальные элементы
                            ClientInfo item = ClientInfoList_WOTBlitz.FirstOrDefault(existing => existing.ClientDirectoryPath != null && existing.ClientDirectoryPath.Equals(client.ClientDirectoryPath));
                            if (item == null)
                            {
                                ClientInfoList_WOTBlitz.Add(client);
                                ClientInfoList_NET.Add(client.CloneForNet());
                                ClientInfo report = client.CloneForRep();
                                if (!string.IsNullOrEmpty(report.LastCreatedReportPath) && File.Exists(report.LastCreatedReportPath))
                                {
                                    ClientInfoList_REP.Add(report);
                                }
                            }
                        }
                    }
                    if (ListBoxClientInfo_WOTBlitz.SelectedIndex < 0)
                    {
                        ListBoxClientInfo_WOTBlitz.SelectedIndex = 0;
                    }
                }), null);

                this.Dispatcher.Invoke(new Action(() =>
                {
                }), null);
            }
            catch (Exception ex)
            {
                // An exception in any game's block ends the whole search, so games after it are
                // not listed. The error is written as one line of TalnoNorError.log in the
                // application folder, with a timestamp in the current culture's format.
                try
                {
                    // The message joins ex.Message and ex.StackTrace with a vertical bar. The
                    // inner try swallows any failure to write the log, so the catch itself cannot
                    // throw and the method returns normally.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), $"{DateTime.Now.ToString()} - Ошибка при формировании списка клиентов после поиска в реестре: {ex.Message + "|" + ex.StackTrace}" + Environment.NewLine);
                }
                catch (Exception) { }
            }
        }

        //Добавление клиента в список
        private void OpenExeSelectionDialog()
        {
            // The dialog, the ClientManager call and every collection change are wrapped together,
            // so an exception from any of them is logged and does not reach the caller.
            try
            {
                // There is one filter entry whose pattern lists six exact executable names
                // separated by semicolons. The dialog therefore shows only files with those names,
                // not every .exe.
                string clientFileFilter = "Client Exe file|WorldOfTanks.exe; WorldOfWarplanes.exe; WorldOfWarships.exe; Arena.exe; Caliber.exe; wotblitz.exe";

                // With RestoreDirectory set, the dialog puts the process's current directory back
                // when it closes, so browsing here does not shift relative paths used elsewhere.
                Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog
                {
                    Filter = clientFileFilter,
                    RestoreDirectory = true
                };

                // ShowDialog returns a nullable bool. Comparing it with true treats both a cancel
                // (false) and null as no selection.
                if (dialog.ShowDialog() == true)
                {
                    // Only the folder of the chosen file is passed on. The branch below is chosen
                    // by the ClientType that GetClientInfo reports for that folder, not by the
                    // file name.
                    string fileDirectory = Path.GetDirectoryName(dialog.FileName);
                    ClientManager manager = new ClientManager();
                    // If the result is null, or its type's collection is null, none of the
                    // branches match, so nothing is added and no tab changes.
                    ClientInfo clientInfo = manager.GetClientInfo(fileDirectory);
                    //World Of Tanks
                    if (this.ClientInfoList_WOT != null && clientInfo != null && clientInfo.ClientType == ClientType.WorldOfTanks)
                    {
                        // Folder paths are matched without regard to case, as Windows does. An
                        // already listed client is selected instead of being added again.
                        ClientInfo item = ClientInfoList_WOT.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfo.ClientDirectoryPath, StringComparison.OrdinalIgnoreCase));
                        if (item == null)
                        {
                            // For a new client, the game list gets the object itself and NET and
                            // REP get clones through the sorted insert helpers.
                            // InsertClientInfoToCollection also prunes REP entries without reports
                            // and adds the REP clone only if its report file exists.
                            ClientInfoList_WOT.Add(clientInfo);
                            InsertClientInfoToCollectionNet(ClientInfoList_NET, clientInfo.CloneForNet());
                            InsertClientInfoToCollection(ClientInfoList_REP, clientInfo.CloneForRep());
                            ListBoxClientInfo_WOT.SelectedItem = clientInfo;
                        }
                        else
                        {
                            // Picking a client that is already listed only selects the existing
                            // entry. NET and REP are not touched in that case.
                            ListBoxClientInfo_WOT.SelectedItem = item;
                        }
                        // The game's tab is opened whether the client was new or already listed.
                        TabItemWot.IsSelected = true;
                    }
                    //World Of Warplanes
                    else if (this.ClientInfoList_WOWP != null && clientInfo != null && clientInfo.ClientType == ClientType.WorldOfWarplanes)
                    {
                        // Warplanes follow the tanks branch exactly, with the same
                        // case-insensitive path match.
                        ClientInfo item = ClientInfoList_WOWP.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfo.ClientDirectoryPath, StringComparison.OrdinalIgnoreCase));
                        if (item == null)
                        {
                            ClientInfoList_WOWP.Add(clientInfo);
                            InsertClientInfoToCollectionNet(ClientInfoList_NET, clientInfo.CloneForNet());
                            InsertClientInfoToCollection(ClientInfoList_REP, clientInfo.CloneForRep());
                            ListBoxClientInfo_WOWP.SelectedItem = clientInfo;
                        }
                        else
                        {
                            ListBoxClientInfo_WOWP.SelectedItem = item;
                        }
                        TabItemWoWp.IsSelected = true;
                    }
                    //World Of Warships
                    else if (this.ClientInfoList_WOWS != null && clientInfo != null && clientInfo.ClientType == ClientType.WorldOfWarships)
                    {
                        // Warships follow the tanks branch exactly.
                        ClientInfo item = ClientInfoList_WOWS.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfo.ClientDirectoryPath, StringComparison.OrdinalIgnoreCase));
                        if (item == null)
                        {
                            ClientInfoList_WOWS.Add(clientInfo);
                            InsertClientInfoToCollectionNet(ClientInfoList_NET, clientInfo.CloneForNet());
                            InsertClientInfoToCollection(ClientInfoList_REP, clientInfo.CloneForRep());
                            ListBoxClientInfo_WOWS.SelectedItem = clientInfo;
                        }
                        else
                        {
                            ListBoxClientInfo_WOWS.SelectedItem = item;
                        }
                        TabItemWoWs.IsSelected = true;
                    }
                    //Arena
                    else if (this.ClientInfoList_TWA != null && clientInfo != null && clientInfo.ClientType == ClientType.Arena)
                    {
                        // Arena follows the tanks branch exactly.
                        ClientInfo item = ClientInfoList_TWA.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfo.ClientDirectoryPath, StringComparison.OrdinalIgnoreCase));
                        if (item == null)
                        {
                            ClientInfoList_TWA.Add(clientInfo);
                            InsertClientInfoToCollectionNet(ClientInfoList_NET, clientInfo.CloneForNet());
                            InsertClientInfoToCollection(ClientInfoList_REP, clientInfo.CloneForRep());
                            ListBoxClientInfo_TWA.SelectedItem = clientInfo;
                        }
                        else
                        {
                            ListBoxClientInfo_TWA.SelectedItem = item;
                        }
                        TabItemTWA.IsSelected = true;
                    }
                    //Caliber battlefront
                    else if (this.ClientInfoList_CLBR != null && clientInfo != null && clientInfo.ClientType == ClientType.Caliber)
                    {
                        // Caliber follows the tanks branch exactly.
                        ClientInfo item = ClientInfoList_CLBR.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfo.ClientDirectoryPath, StringComparison.OrdinalIgnoreCase));
                        if (item == null)
                        {
                            ClientInfoList_CLBR.Add(clientInfo);
                            InsertClientInfoToCollectionNet(ClientInfoList_NET, clientInfo.CloneForNet());
                            InsertClientInfoToCollection(ClientInfoList_REP, clientInfo.CloneForRep());
                            ListBoxClientInfo_CLBR.SelectedItem = clientInfo;
                        }
                        else
                        {
                            ListBoxClientInfo_CLBR.SelectedItem = item;
                        }
                        TabItemCLBR.IsSelected = true;
                    }
                    //World of Tanks Blitz
                    else if (this.ClientInfoList_WOTBlitz != null && clientInfo != null && clientInfo.ClientType == ClientType.Wotblitz)
                    {
                        // Blitz follows the tanks branch exactly.
                        ClientInfo item = ClientInfoList_WOTBlitz.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfo.ClientDirectoryPath, StringComparison.OrdinalIgnoreCase));
                        if (item == null)
                        {
                            ClientInfoList_WOTBlitz.Add(clientInfo);
                            InsertClientInfoToCollectionNet(ClientInfoList_NET, clientInfo.CloneForNet());
                            InsertClientInfoToCollection(ClientInfoList_REP, clientInfo.CloneForRep());
                            ListBoxClientInfo_WOTBlitz.SelectedItem = clientInfo;
                        }
                        else
                        {
                            ListBoxClientInfo_WOTBlitz.SelectedItem = item;
                        }
                        TabItemWOTBlitz.IsSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), $"{DateTime.Now.ToString()} - Ошибка при добавлении клиента игры: {ex.Message + "|" + ex.StackTrace}" + Environment.NewLine);
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Re-syncs NET and REP from all six game collections, adding only the clients each one
        /// lacks. Entries already there are left in place, and new ones are appended at the end.
        /// </summary>
        private void RefreshNetRepClients()
        {
            try
            {
                // The order here puts warships before warplanes, unlike FindClients, and it sets
                // the order of any appended entries. A null game collection makes the helper's
                // foreach throw, and the catch logs it, so the collections after that one are
                // skipped.
                CloneClientInfoListToNetRep(ClientInfoList_WOT);
                CloneClientInfoListToNetRep(ClientInfoList_WOWS);
                CloneClientInfoListToNetRep(ClientInfoList_WOWP);
                CloneClientInfoListToNetRep(ClientInfoList_TWA);
                CloneClientInfoListToNetRep(ClientInfoList_CLBR);
                CloneClientInfoListToNetRep(ClientInfoList_WOTBlitz);
            }
            catch (Exception ex)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), $"{DateTime.Now.ToString()} - Ошибка при обновлении списка клиентов во вкладке сетевой диагностики: {ex.Message + "|" + ex.StackTrace}" + Environment.NewLine);
                }
                catch (Exception) { }
            }
        }

        //Добавление клиенов в список для проверки на сетевом уровне
        private void CloneClientInfoListToNetRep(ObservableCollection<ClientInfo> clientInfoList)
        {
            // There is no try/catch here, so an exception leaves this method. RefreshNetRepClients
            // catches and logs it.
            foreach (ClientInfo clientInfoItem in clientInfoList)
            {
                // A client counts as present in NET when its ClientDirectoryPath is equal
                // (case-sensitive) to an existing one. A missing client is appended, not sorted
                // in.
                ClientInfo item = ClientInfoList_NET.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfoItem.ClientDirectoryPath));
                if (item == null)
                {
                    ClientInfoList_NET.Add(clientInfoItem.CloneForNet());
                }
                // item is reused for the REP lookup. The two checks are independent, so a client
                // already in NET can still be added to REP, and the reverse.
                item = ClientInfoList_REP.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfoItem.ClientDirectoryPath));
                if (item == null)
                {
                    // The report file test is made on the source item before cloning, whereas
                    // FindClients tests the clone.
                    if (!string.IsNullOrEmpty(clientInfoItem.LastCreatedReportPath) && File.Exists(clientInfoItem.LastCreatedReportPath))
                    {
                        ClientInfoList_REP.Add(clientInfoItem.CloneForRep());
                    }
                }
            }
        }
        /// <summary>
        /// Works like CloneClientInfoListToNetRep, but a missing NET clone is inserted at its
        /// ClientType position and a missing REP clone goes to the front. Errors are logged instead
        /// of passed on.
        /// </summary>
        private void CloneClientInfoListToNetRepSorted(ObservableCollection<ClientInfo> clientInfoList)
        {
            try
            {
                foreach (ClientInfo clientInfoItem in clientInfoList)
                {
                    ClientInfo item = ClientInfoList_NET.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfoItem.ClientDirectoryPath));
                    if (item == null)
                    {
                        // The position comes from copying NET, appending the clone, ordering the
                        // copy by ClientType and taking the clone's index there. Example: NET
                        // types A, A, C with A < B < C and a clone of type B give an ordered copy
                        // A, A, B, C, index 2, and NET becomes A, A, B, C. OrderBy is stable, so a
                        // clone of type A lands after both existing A entries, also at index 2.
                        List<ClientInfo> duplicateList = new List<ClientInfo>();
                        foreach (var itemInList in ClientInfoList_NET)
                        {
                            duplicateList.Add(itemInList);
                        }
                        ClientInfo netClone = clientInfoItem.CloneForNet();
                        duplicateList.Add(netClone);
                        // ClientType values are compared by their underlying numbers. The index is
                        // the intended slot only while NET is already ordered this way.
                        List<ClientInfo> sortList = duplicateList.OrderBy(client => client.ClientType).ToList();
                        int indexItem = sortList.IndexOf(netClone);
                        ClientInfoList_NET.Insert(indexItem, netClone);
                    }
                    item = ClientInfoList_REP.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(clientInfoItem.ClientDirectoryPath));
                    if (item == null)
                    {
                        if (!string.IsNullOrEmpty(clientInfoItem.LastCreatedReportPath) && File.Exists(clientInfoItem.LastCreatedReportPath))
                        {
                            // REP is not sorted here. Each new REP clone goes to index 0, so
                            // within one call later clients end up ahead of earlier ones.
                            ClientInfoList_REP.Insert(0, clientInfoItem.CloneForRep());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), $"{DateTime.Now.ToString()} - Ошибка при копировании списка клиентов в списки сетевой диагностики и отчеты: {ex.Message + "|" + ex.StackTrace}" + Environment.NewLine);
                }
                catch (Exception) { }
            }
        }

        //Добавление элемента списка с последующей сортировкой во вкладку отчетов
        private void InsertClientInfoCloneToCollection_Rep(ClientInfo itemForInsert)
        {
            // Inserts the given object into REP as it is, with no clone and no report file check.
            // It goes at its ClientType position, but only when no REP entry has the same
            // ClientDirectoryPath. Exceptions are swallowed without logging.
            try
            {
                ClientInfo item = ClientInfoList_REP.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(itemForInsert.ClientDirectoryPath));
                if (item == null)
                {
                    // This uses the same ordering method as CloneClientInfoListToNetRepSorted: the
                    // item's index in an ordered copy of REP becomes its insert position.
                    List<ClientInfo> unSortList = new List<ClientInfo>();
                    foreach (var itemInCollection in ClientInfoList_REP)
                    {
                        unSortList.Add(itemInCollection);
                    }
                    unSortList.Add(itemForInsert);
                    List<ClientInfo> sortList = unSortList.OrderBy(client => client.ClientType).ToList();
                    int indexItem = sortList.IndexOf(itemForInsert);
                    ClientInfoList_REP.Insert(indexItem, itemForInsert);
                }
            }
            catch (Exception) { }
        }

        //Добавление элемента списка с последующей сортировкой во вкладку сетевой диагностики
        private void InsertClientInfoCloneToCollection_Net(ClientInfo itemForInsert)
        {
            // This is the NET counterpart of the REP helper above, with the same case-sensitive
            // duplicate check, the same sorted insert and the same silent catch.
            try
            {
                ClientInfo item = ClientInfoList_NET.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(itemForInsert.ClientDirectoryPath));
                if (item == null)
                {
                    List<ClientInfo> unSortList = new List<ClientInfo>();
                    foreach (var itemInCollection in ClientInfoList_NET)
                    {
                        unSortList.Add(itemInCollection);
                    }
                    unSortList.Add(itemForInsert);
                    List<ClientInfo> sortList = unSortList.OrderBy(client => client.ClientType).ToList();
                    int indexItem = sortList.IndexOf(itemForInsert);
                    ClientInfoList_NET.Insert(indexItem, itemForInsert);
                }
            }
            catch (Exception) { }
        }

        //Добавление элемента с последующей сортировкой в коллекцию
        private void InsertClientInfoToCollection(ObservableCollection<ClientInfo> collectionForInsert, ClientInfo itemForInsert)
        {
            // Works in two phases on the given collection. It first removes every entry whose
            // ReportsList is empty. It then inserts itemForInsert at its ClientType position, if
            // it is new and its last report file exists. OpenExeSelectionDialog uses it for REP.
            try
            {
                // Entries to remove are collected first and removed in a second loop, because
                // changing an ObservableCollection inside its own foreach throws
                // InvalidOperationException. A null ReportsList makes the first loop throw before
                // anything is removed, and the silent catch leaves the collection unchanged.
                List<ClientInfo> removeList = new List<ClientInfo>();
                foreach (ClientInfo item in collectionForInsert)
                {
                    if (item.ReportsList.Count <= 0)
                        removeList.Add(item);
                }
                foreach (ClientInfo item in removeList)
                {
                    collectionForInsert.Remove(item);
                }
                // Here a match needs equal ClientDirectoryPath, ClientRegion and ClientName, all
                // compared case-sensitively. If either side has a null region or name, nothing
                // matches and the item counts as new.
                ClientInfo element = collectionForInsert.FirstOrDefault(client => client.ClientDirectoryPath != null && client.ClientDirectoryPath.Equals(itemForInsert.ClientDirectoryPath) && client.ClientRegion != null && itemForInsert.ClientRegion != null && client.ClientRegion.Equals(itemForInsert.ClientRegion) && client.ClientName != null && itemForInsert.ClientName != null && client.ClientName.Equals(itemForInsert.ClientName));
                if (element == null)
                {
                    // The item's own ReportsList is not checked; it only needs an existing
                    // LastCreatedReportPath file. An item that fails this test is dropped, but the
                    // pruning above has already happened.
                    if (!string.IsNullOrEmpty(itemForInsert.LastCreatedReportPath) && File.Exists(itemForInsert.LastCreatedReportPath))
                    {
                        List<ClientInfo> duplicateList = new List<ClientInfo>();
                        foreach (var item in collectionForInsert)
                        {
                            duplicateList.Add(item);
                        }
                        duplicateList.Add(itemForInsert);
                        // The insert index is worked out over the entries left after pruning,
                        // using the same ordered-copy method as the other sorted helpers.
                        List<ClientInfo> sortList = duplicateList.OrderBy(client => client.ClientType).ToList();
                        int indexItem = sortList.IndexOf(itemForInsert);
                        collectionForInsert.Insert(indexItem, itemForInsert);
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
