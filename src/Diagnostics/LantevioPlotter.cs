/*
 * Runs a route-and-latency diagnostic against one host and turns the result into tab-separated
 * text or stacked per-hop bar charts. GetRoute resolves the name through GetHostAdresses and
 * records HostIP. It then probes hops by increasing TTL into a node list. The two Run methods take
 * that list as NetworkNodes and start a ping round to every node about once a second until time
 * runs out or cancellation is requested. The Save methods write NetworkNodes as text, the Read
 * methods rebuild it from the line format, and the chart methods draw it, so a route must be
 * gathered or read before saving or charting. NetworkNodes, HostIP, IsError and MessageForLogs are
 * instance state that each of these calls reads or overwrites.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.DataVisualization.Charting;

using TalnoNor.Controls;
using TalnoNor.Localization;
using TalnoNor.Model;
using TalnoNor.Manager;
using TalnoNor.Diagnostics;
using TalnoNor.Client.Model;


namespace TalnoNor.Diagnostics
{
    /// <summary>
    /// An instance keeps only the results of its latest call: each Run or Read call replaces
    /// NetworkNodes, and each failure appends to MessageForLogs.
    /// </summary>
    public class LantevioPlotter
    {
        public string HostNameOrAdress { get; set; }

        /// <summary>
        /// Written only by GetRoute, as the text form of the resolved address; the Run methods use
        /// it to recognise the node that is the target itself.
        /// </summary>
        public string HostIP { get; set; }

        //удобное поле для работы с графиком
        public  ObservableCollection<NetworkNode> NetworkNodes = new ObservableCollection<NetworkNode>();
        /// <summary>
        /// Set by every catch block, but cleared only at the start of the Run methods, so a failed
        /// report or chart call leaves it true until the next run.
        /// </summary>
        public  bool IsError = false;
        /// <summary>
        /// The Run methods replace it with a header line; GetRoute, GetHostAdresses and every catch
        /// block append one localized line ending in NewLine.
        /// </summary>
        public string MessageForLogs = string.Empty;

        // Дополнительное поле для работы с билиотекой 
        ManualResetEvent alwaysSignaled = new ManualResetEvent(true);

        //основной метод 
        public LantevioPlotter RunNetDiagnosticWithTimerText(string hostNameOrAdress, int toDoTime, CancellationToken cancelToken, ListView listView = null, TextBlock textBlok =null, int deltaSleep = 0, bool showErrorMessage = false)
        {

            try
            {
                //время старта
                DateTime startTime = DateTime.Now;
                // Captured by two kinds of UI lambdas: the first BeginInvoke fills it, and the
                // per-round BeginInvoke calls read it. Work queued on one dispatcher at the same
                // priority runs in order, so the label is set before the first timer update uses
                // it.
                string timerForNetString = string.Empty;

                if (textBlok != null)
                {
                    // The TextBlock's current text is read once and kept as a prefix, so each
                    // later update rewrites prefix + label + elapsed instead of growing the text.
                    textBlok.Dispatcher.BeginInvoke(new Action(() => 
                    { 
                        timerForNetString = string.Format("{0} {1}", textBlok.Text, LocalizationManager.GetLocalizedString("Message_TextBlockTimerForNet")); 
                    }));
                }

                //обнуляем
                IsError = false;
                HostNameOrAdress = hostNameOrAdress;
                // Assigned, not appended, so the log from any earlier run is dropped here.
                MessageForLogs = string.Format(LocalizationManager.GetLocalizedString("Message_Creating_ExtendedNet_Diagnostics_Info"), hostNameOrAdress) + Environment.NewLine;
                
                //получаем ноды
                NetworkNodes = GetRoute(hostNameOrAdress, cancelToken, listView);

                //выходим если нет нод и выдаем пустой результат
                if (NetworkNodes != null && NetworkNodes.Count > 1 && NetworkNodes.FirstOrDefault(item => item.ServerIP.Equals(HostIP)) != null)
                {

                    // Reached only when the route has at least two nodes and one of them answered
                    // from HostIP. The single placeholder for an unresolved host, or a route that
                    // never reached the target, goes to the else branch and is only displayed.
                    if (listView != null)
                    {
                        listView.Dispatcher.Invoke(new Action(() => 
                        { 
                            // Clearing ItemsSource first makes WPF rebind even if NetworkNodes is
                            // the same collection instance that was bound before.
                            listView.ItemsSource = null; 
                            listView.ItemsSource = NetworkNodes; 
                        }));
                    }

                    // A local copy gives the queued callbacks one fixed value for the whole run,
                    // whatever later happens to the HostIP property.
                    string hostIP = HostIP;

                    // Rounds are numbered from 0. The report methods later read each node's
                    // PingsDictionary by keys 0 to Count − 1.
                    int reqCount = 0;
            
                    //цикл диагностики загружается по времени и необходимости остановки 
                    while ((DateTime.Now - startTime).TotalSeconds <= toDoTime && !cancelToken.IsCancellationRequested)
                    {
                        //время старта одной диагностики
                        DateTime date = DateTime.Now;

                        // отправление пакета на каждую node
                        int req = reqCount;

                        // The node loop runs on a pool thread so the round's pings are started
                        // while this thread sleeps. With 10 nodes spaced 50 ms apart, starting one
                        // round takes about 450 ms.
                        ThreadPool.QueueUserWorkItem(r =>
                        {

                            for (int i = 0; i < NetworkNodes.Count; i++)
                            {

                                // The loop variable is copied because a for variable is shared by
                                // every iteration, so without the copy each callback would read
                                // the final index. The node is taken now, since the removal pass
                                // below may shorten the list before the callback runs.
                                int j = i;
                                NetworkNode node = NetworkNodes[j];
                                // alwaysSignaled is created set and never reset, so the wait
                                // completes at once. With executeOnlyOnce true and no timeout, the
                                // callback runs exactly once on a pool thread, so each node's ping
                                // starts without waiting for the previous one.
                                ThreadPool.RegisterWaitForSingleObject(alwaysSignaled, new WaitOrTimerCallback((a, c) =>
                                {
                                    //  обновление данных Ping  по соответствующему key
                                    node.PingToServer(req, date, hostIP, j + 1, true, 28, 3000);

                                }), "", -1, true);
                                // Staggers the starts: the last of n nodes is pinged about 50·(n −
                                // 1) ms after the first.
                                Thread.Sleep(50);
                            }
                        });

                        // Incremented only after req was copied, so the closure above keeps this
                        // round's number.
                        reqCount++;

                        Thread.Sleep(1000 + deltaSleep);

                        if (textBlok != null)
                        {
                            textBlok.Dispatcher.BeginInvoke(new Action(() => 
                            {
                                // Elapsed time is taken when the UI thread runs the lambda, not
                                // when it was queued. For example, 75 s formats as 00:01:15.
                                TimeSpan elapsed = DateTime.Now - startTime;
                                textBlok.Text = string.Format("{0}  {1}", timerForNetString, elapsed.ToString(@"hh\:mm\:ss"));   
                            }));
                        }
                        
                        // Only during the first 50 rounds, and only if HostIP appears on more than
                        // one node: a HostIP node directly after another node with the same IP is
                        // removed. For nodes A, B, H, H, index 3 matches index 2, leaving A, B, H.
                        if (req < 50 && NetworkNodes.Count(item => item.ServerIP.Equals(hostIP)) > 1)
                        {
                            try
                            {
                                int i = 0;
                                for (i = 0; i < NetworkNodes.Count; i++)
                                {
                                    if (NetworkNodes[i].ServerIP.Equals(hostIP) && NetworkNodes[i].ServerIP.Equals(NetworkNodes[i - 1].ServerIP))
                                    {
                                        if (listView != null)
                                        {
                                            // The collection is the ListView's ItemsSource, and
                                            // WPF accepts changes to a bound ObservableCollection
                                            // only on the view's dispatcher thread, so the removal
                                            // is marshalled there.
                                            listView.Dispatcher.Invoke(new Action(() =>
                                            {
                                                if (NetworkNodes.Count > i) NetworkNodes.RemoveAt(i);

                                            }));
                                        }
                                        else
                                        {
                                            // With no ListView nothing is bound to the collection,
                                            // so it is changed directly on this thread.
                                            if (NetworkNodes.Count > i) NetworkNodes.RemoveAt(i);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // An exception anywhere in the removal pass abandons the rest of
                                // that pass and starts the next round of the while loop.
                                continue;
                            }
                        }
                    }

                    //ожидаем все потоки для уменьшения непринятых Pings
                    int waitRounds = 0;
                    // After the time limit, polls up to 10 × 300 ms = 3 s while any node still
                    // holds a ping whose value is -2. After that the method returns whatever has
                    // arrived.
                    while (NetworkNodes.FirstOrDefault(item => item.PingsDictionary.Values.FirstOrDefault(p => p.Ping == -2) != null) != null && waitRounds < 10)
                    {
                        Thread.Sleep(300);
                        waitRounds++;
                    }
                }
                else if(NetworkNodes != null)
                {
                    // A route that did not reach HostIP, or the single placeholder node, is still
                    // shown in the list, but no ping rounds are sent.
                    if (listView != null)
                    {
                        listView.Dispatcher.Invoke(new Action(() =>
                        {
                            listView.ItemsSource = null;
                            listView.ItemsSource = NetworkNodes;
                        }));
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from GetRoute, ends the whole run. NetworkNodes
                // keeps whatever was assigned before the failure.
                IsError = true;
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;
            }  
            return this;
        }


        /// <summary>
        /// Запуск диагностики сети 
        /// </summary>
        /// <param name="hostNameOrAdress"></param>
        /// <param name="toDoTime"></param>
        /// <param name="cancelToken"></param>
        /// <param name="listView"></param>
        /// <param name="client"></param>
        /// <param name="deltaSleep"></param>
        /// <param name="showErrorMessage"></param>
        /// <returns></returns>
        public LantevioPlotter RunNetDiagnostic(string hostNameOrAdress, int toDoTime, CancellationToken cancelToken, ListView listView = null, ClientInfo client = null, int deltaSleep = 0, bool showErrorMessage = false)
        {

            // Follows the same steps as RunNetDiagnosticWithTimerText, with two differences: it
            // never rebinds listView, and it writes the remaining time to the client object
            // instead of the elapsed time to a TextBlock.
            try
            {
                //время старта
                DateTime startTime = DateTime.Now;

                //обнуляем
                IsError = false;
                HostNameOrAdress = hostNameOrAdress;
                MessageForLogs = string.Format(LocalizationManager.GetLocalizedString("Message_Creating_ExtendedNet_Diagnostics_Info"), hostNameOrAdress) + Environment.NewLine;

                //получаем ноды
                NetworkNodes = GetRoute(hostNameOrAdress, cancelToken, listView);

                if (client != null && client.SelectedServer != null)
                {
                    // Assigned right after GetRoute and before any ping round, so this happens
                    // even when the route is only the not-found placeholder or was cut short by
                    // cancellation.
                    client.SelectedServer.NetworkNodes = NetworkNodes;
                }

                //выходим если нет нод и выдаем пустой результат
                if (NetworkNodes != null && NetworkNodes.Count > 1 && NetworkNodes.FirstOrDefault(item => item.ServerIP.Equals(HostIP)) != null)
                {
                    string hostIP = HostIP;
                    int reqCount = 0;
                    TimeSpan maxDiagnosticTime = new TimeSpan(0, 0, toDoTime);

                    //цикл диагностики загружается по времени и необходимости остановки 
                    while ((DateTime.Now - startTime).TotalSeconds <= toDoTime && !cancelToken.IsCancellationRequested)
                    {
                        //время старта одной диагностики
                        DateTime date = DateTime.Now;

                        // отправление пакета на каждую node
                        int req = reqCount;

                        // Each round's pings start the same way as in
                        // RunNetDiagnosticWithTimerText: from one pool item, staggered 50 ms
                        // apart, each in its own one-shot pool callback.
                        ThreadPool.QueueUserWorkItem(r =>
                        {

                            for (int i = 0; i < NetworkNodes.Count; i++)
                            {

                                int j = i;
                                NetworkNode node = NetworkNodes[j];
                                ThreadPool.RegisterWaitForSingleObject(alwaysSignaled, new WaitOrTimerCallback((a, c) =>
                                {
                                    //  обновление данных Ping  по соответствующему key
                                    node.PingToServer(req, date, hostIP, j + 1, true, 28, 3000);
                                }), "", -1, true);
                                Thread.Sleep(50);
                            }
                        });

                        reqCount++;

                        Thread.Sleep(1000 + deltaSleep);

                        var elapsed = (DateTime.Now - startTime);

                        if (client != null && client.ViewClientCheckInfo != null)
                        {
                            var remaining = maxDiagnosticTime - elapsed;
                            if(remaining >= TimeSpan.Zero)
                            {
                                client.ViewClientCheckInfo.NetDiagTemer = remaining.ToString(@"hh\:mm\:ss");
                            }
                        }

                        // Applies the same first-50-rounds rule for removing a repeated HostIP
                        // node as the method above.
                        if (req < 50 && NetworkNodes.Count(item => item.ServerIP.Equals(hostIP)) > 1)
                        {
                            try
                            {
                                int i = 0;
                                for (i = 0; i < NetworkNodes.Count; i++)
                                {
                                    if (NetworkNodes[i].ServerIP.Equals(hostIP) && NetworkNodes[i].ServerIP.Equals(NetworkNodes[i - 1].ServerIP))
                                    {
                                        if (listView != null)
                                        {
                                            listView.Dispatcher.Invoke(new Action(() =>
                                            {
                                                if (NetworkNodes.Count > i) NetworkNodes.RemoveAt(i);

                                            }));
                                        }
                                        else
                                        {
                                            if (NetworkNodes.Count > i) NetworkNodes.RemoveAt(i);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // A failed removal pass moves straight on to the next round.
                                continue;
                            }
                        }
                    }

                    //ожидаем все потоки для уменьшения непринятых Pings
                    int waitRounds = 0;
                    // Applies the same bounded 3 s wait for pings still at -2 before returning.
                    while (NetworkNodes.FirstOrDefault(item => item.PingsDictionary.Values.FirstOrDefault(p => p.Ping == -2) != null) != null && waitRounds < 10)
                    {
                        Thread.Sleep(300);
                        waitRounds++;
                    }
                }
            }
            catch (Exception ex)
            {
                IsError = true;
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;
            }
            return this;
        }

        /// <summary>
        /// Builds the hop list with up to 4 passes. Each pass clears the list and probes TTL 1 to
        /// 40 one after another, keeping every node until one answers from HostIP; that node is
        /// added last and the list is returned. Cancellation returns whatever the current pass has
        /// gathered. If no pass reaches the target, the method logs this and returns the last
        /// pass's 40 nodes. An unresolvable name gives a single placeholder node.
        /// </summary>
        private ObservableCollection<NetworkNode> GetRoute(string serverNameOrAdress, CancellationToken cancelToken, ListView listView = null)
        {
            ObservableCollection<NetworkNode> nodes = new ObservableCollection<NetworkNode>();

            IPAddress hostIPAddress = GetHostAdresses(serverNameOrAdress);

            if (hostIPAddress != null)
            {
                // On a failed lookup this line is skipped and HostIP keeps its previous value. The
                // single-node result then fails the Count > 1 test in the Run methods.
                HostIP = hostIPAddress.ToString();

                int tryCount = 0;
                do
                {
                    if (listView != null)
                    {
                        // When a ListView is given, every change to nodes in this method goes
                        // through its Dispatcher.Invoke, which waits until the UI thread has
                        // applied it.
                        listView.Dispatcher.Invoke(new Action(() => { nodes.Clear(); }));
                    }
                    else
                    {
                        nodes.Clear();
                    }

                    // All probes in one pass share this timestamp and request number 0.
                    DateTime passStart = DateTime.Now;
                    for (int ttl = 0; ttl < 40; ttl++)
                    {
                        if (cancelToken.IsCancellationRequested)
                        {
                            return nodes;
                        }
                        NetworkNode node = new NetworkNode();
                        // Number and the TTL argument are both ttl + 1, so the first hop is
                        // numbered 1 and is probed with TTL 1.
                        node.Number = ttl+1;
                        node.PingToServer(0, passStart, HostIP, ttl + 1, true, 28, 1000);
                        // Hops whose ServerIP differs from HostIP are kept and the trace goes on.
                        // The first hop answering from HostIP is added and ends the trace.
                        if (!node.ServerIP.Equals(HostIP))
                        {
                            if (listView != null)
                            {
                                listView.Dispatcher.Invoke(new Action(() =>
                                {
                                    nodes.Add(node);
                                }));
                            }
                            else
                            {
                                nodes.Add(node);
                            }
                        }
                        else
                        {
                            if (listView != null)
                            {
                                listView.Dispatcher.Invoke(new Action(() =>
                                {
                                    nodes.Add(node);
                                }));
                            }
                            else
                            {
                                nodes.Add(node);
                            }
                            return nodes;
                        }
                    }
                    // With the tryCount < 4 test, at most 4 full passes of 40 probes are made.
                    tryCount++;
                } while (!cancelToken.IsCancellationRequested && tryCount < 4);

                // Reached after 4 passes that never met HostIP, or when cancellation is seen
                // between passes.
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Unable_Find_Path_To_Server"), HostIP) + Environment.NewLine;
                return nodes;

            }
            else
            {
                // Placeholder result: one node numbered 1 with the localized not-found name and an
                // empty ServerIP, which the Run methods only display.
                nodes.Clear();
                NetworkNode item = new NetworkNode();
                item.Number = 1;
                item.ServerName = TalnoNor.Localization.LocalizationManager.GetLocalizedString("Message_Kirplotter_Host_Not_Found");
                item.ServerIP = "";
                nodes.Add(item);
                
                return nodes;
            }
        }

        /// <summary>
        /// Resolves through Dns.GetHostAddresses and takes the first address returned, whether IPv4
        /// or IPv6; an IP literal comes back as itself. Returns null on an empty result or on an
        /// exception, and only the exception is logged.
        /// </summary>
        private IPAddress GetHostAdresses(string serverNameOrAdress)
        {
            IPAddress hostIPAddress = null;
            try
            {
                IPAddress[] hostAdresses = Dns.GetHostAddresses(serverNameOrAdress);
                if (hostAdresses.Length > 0)
                {
                    hostIPAddress = hostAdresses[0];
                }
            }
            catch (Exception ex)
            {
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Kirplotter_Could_Not_Resolve_Host_Name"), ex.Message) + Environment.NewLine;
                //попадаем если не можем выйти на сервер 
            }

            return hostIPAddress;
        }

        #region Report 
        //Сохранение
        public string SaveReportToStringInColumn()
        {
            // Writes one row of hop IPs, one row of names, then one row per request key: the time
            // from the last node followed by every node's ping for that key, each cell ending in a
            // tab. For example, 3 nodes and 2 requests give 4 lines. Any exception while reading
            // sets IsError and returns the text built so far; an empty NetworkNodes fails at the
            // first index.
            string reportString = string.Empty;
            try
            {
                reportString += "hops:\t";
                foreach (NetworkNode node in NetworkNodes)
                {
                    reportString += node.ServerIP + "\t"; ;
                }
                reportString = reportString + Environment.NewLine;

                reportString += "names:\t";
                foreach (NetworkNode node in NetworkNodes)
                {
                    reportString += node.ServerName + "\t"; ;
                }

                // The number of request rows comes from the last node, normally the target, and
                // keys 0 to reqCount − 1 are read from every node.
                int reqCount = NetworkNodes[NetworkNodes.Count - 1].PingsDictionary.Count;
                for (int req = 0; req < reqCount; req++)
                {
                    reportString = reportString + Environment.NewLine;
                    reportString += NetworkNodes[NetworkNodes.Count - 1].PingsDictionary[req].RequestTime.ToString("HH:mm:ss") + "\t";
                    for (int i = 0; i < NetworkNodes.Count; i++)
                        reportString += NetworkNodes[i].PingsDictionary[req].Ping + "\t";
                }
            }

            catch (Exception ex)
            {
                IsError = true;
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;
            }


            return reportString;

        }

        /// <summary>
        /// Uses the same request rows as SaveReportToStringInColumn but has no names row. The first
        /// row starts with the node count joined to the label, so 3 nodes give "3hops:" followed by
        /// the IPs.
        /// </summary>
        public string SaveReportToStringInColumnLantevio()
        {
            string reportString = string.Empty;
            try
            {
                reportString = reportString + NetworkNodes.Count.ToString() + "hops:\t";
                foreach (NetworkNode node in NetworkNodes)
                {
                    reportString += node.ServerIP + "\t"; ;
                }

                int reqCount = NetworkNodes[NetworkNodes.Count - 1].PingsDictionary.Count;
                for (int req = 0; req < reqCount; req++)
                {
                    reportString = reportString + Environment.NewLine;
                    reportString += NetworkNodes[NetworkNodes.Count - 1].PingsDictionary[req].RequestTime.ToString("HH:mm:ss") + "\t";
                    for (int i = 0; i < NetworkNodes.Count; i++)
                        reportString += NetworkNodes[i].PingsDictionary[req].Ping + "\t";
                }
            }

            catch (Exception ex)
            {
                IsError = true;
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;
            }


            return reportString;

        }

        /// <summary>
        /// Writes the transposed layout that the two Read methods parse back. The header is
        /// "serverIP:", "serverName:" and the last node's request times, and each following line
        /// holds one node's IP, name and pings. Pings are ordered by key, so this layout does not
        /// need keys 0 to n − 1, and a node with fewer pings simply gives a shorter line.
        /// </summary>
        public string SaveReportToStringInLine()
        {
            string reportString = string.Empty;
            try
            {
                reportString += "serverIP:\tserverName:\t";
                foreach (IcmpPing icmpPing in NetworkNodes[NetworkNodes.Count - 1].PingsDictionary.OrderBy(item => item.Key).Select(item => item.Value))
                {
                    reportString = reportString + icmpPing.RequestTime.ToString("HH:mm:ss") + "\t"; ;
                }

                foreach (NetworkNode node in NetworkNodes)
                {
                    reportString = reportString + Environment.NewLine;
                    reportString = reportString + node.ServerIP + "\t" + node.ServerName + "\t";
                    foreach (IcmpPing icmpPing in node.PingsDictionary.OrderBy(item => item.Key).Select(item => item.Value))
                    {
                        reportString += icmpPing.Ping + "\t";
                    }
                }
            }
            catch (Exception ex)
            {
                IsError = true;
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;
            }

            return reportString;
        }

        /// <summary>
        /// Parses the SaveReportToStringInLine layout into a new collection and replaces
        /// NetworkNodes with it; the result is empty when the first line lacks "serverIP". A null
        /// or empty report throws before that assignment, so NetworkNodes stays unchanged and
        /// IsError is set. HostIP is not touched.
        /// </summary>
        public LantevioPlotter ReadReportFromStringInLine(string report)
        {
            try
            {
                string[] lines = report.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                ObservableCollection<NetworkNode> nodes = new ObservableCollection<NetworkNode>();
                if (lines[0].Contains("serverIP"))
                {
                    // Header cells 0 and 1 are labels, so column k pairs a ping in cells[k] with a
                    // time in headerCells[k] under key k - 2.
                    string[] headerCells = lines[0].Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i < lines.Length; i++)
                    {
                        if (lines[i].Contains("\t"))
                        {
                            NetworkNode node = new NetworkNode();
                            // Number is the line index, so skipped lines leave gaps in the
                            // numbering.
                            node.Number = i;
                            // RemoveEmptyEntries drops empty cells, so an empty name cell would
                            // shift every later cell one column to the left.
                            string[] cells = lines[i].Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            if (cells.Length >= 2)
                            {
                                node.ServerIP = cells[0];
                                node.ServerName = cells[1];
                                for (int k = 2; k < cells.Length; k++)
                                {
                                    if (k < headerCells.Length)
                                    {
                                        int ping;
                                        DateTime dt;
                                        if (int.TryParse(cells[k], out ping) && DateTime.TryParse(headerCells[k], out dt))
                                        {
                                            // Each column index k is used once per node, so
                                            // GetOrAdd never meets an existing key. For example,
                                            // header "serverIP:\tserverName:\t12:00:01" and row
                                            // "hopA\tname\t5" store key 0 → ping 5 at 12:00:01,
                                            // with the current date, because a time-only string
                                            // parses that way.
                                            node.PingsDictionary.GetOrAdd((k - 2), new IcmpPing {Ping = ping, RequestTime = dt });
                                        }
                                    }
                                }
                                nodes.Add(node);
                            }
                            
                        }
                    }
                }
                
                NetworkNodes = nodes;
            }
            catch (Exception ex)
            {
                IsError = true;
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;
            }
            return this;
        }

        /// <summary>
        /// Uses the same parsing as ReadReportFromStringInLine, but also calls UbdateData on each
        /// node. It assigns NetworkNodes and returns the new collection too. On an exception
        /// NetworkNodes is left as it was, while the partly filled collection is still returned.
        /// </summary>
        public ObservableCollection<NetworkNode> GetNetworkNodesFromString(string networkNodeString)
        {
            ObservableCollection<NetworkNode> nodes = new ObservableCollection<NetworkNode>();
            try
            {
                string[] lines = networkNodeString.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                if (lines[0].Contains("serverIP"))
                {
                    string[] headerCells = lines[0].Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i < lines.Length; i++)
                    {
                        if (lines[i].Contains("\t"))
                        {
                            NetworkNode node = new NetworkNode();
                            node.Number = i;
                            string[] cells = lines[i].Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            if (cells.Length >= 2)
                            {
                                node.ServerIP = cells[0];
                                node.ServerName = cells[1];
                                for (int k = 2; k < cells.Length; k++)
                                {
                                    if (k < headerCells.Length)
                                    {
                                        int ping;
                                        DateTime dt;
                                        if (int.TryParse(cells[k], out ping) && DateTime.TryParse(headerCells[k], out dt))
                                        {
                                            node.PingsDictionary.GetOrAdd((k - 2), new IcmpPing { Ping = ping, RequestTime = dt });
                                        }
                                    }
                                }
                                // Called once all of the node's pings are in its dictionary.
                                node.UbdateData();
                                nodes.Add(node);
                            }
                        }
                    }
                }

                NetworkNodes = nodes;
            }
            catch (Exception ex)
            {
                IsError = true;
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;
            }
            return nodes;
        }

        /// <summary>
        /// Splits the text into sections at the dash separator. Each section is cut at "]-" plus
        /// NewLine: the first piece, stripped of "-[" and trimmed, becomes the name, and the second
        /// piece is parsed as node lines. Sections with fewer than two pieces are skipped. Each
        /// parse overwrites NetworkNodes, so afterwards it holds the last section's nodes.
        /// </summary>
        public ObservableCollection<KirplotterReport> GetKirplotterReport(string reportText)
        {
            ObservableCollection<KirplotterReport> result = new ObservableCollection<KirplotterReport>();
            try
            {
                if (string.IsNullOrEmpty(reportText))
                {
                    return result;
                }
                string[] reports = reportText.Split(new string[] { "-----------" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string rep in reports)
                {
                    string[] parts = rep.Split(new string[] { "]-" + Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length >= 2)
                    {
                        KirplotterReport report = new KirplotterReport();
                        // For example, a section "\r\n-[ Main ]-\r\nserverIP:..." gives the first
                        // piece "\r\n-[ Main ", which becomes "Main".
                        report.Name = parts[0].Replace("-[", string.Empty).TrimStart().TrimEnd();
                        report.NetworkNodes = GetNetworkNodesFromString(parts[1]);
                        result.Add(report);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Errors here are shown in a dialog instead of being logged. Parse errors inside
                // GetNetworkNodesFromString are caught there and only set IsError.
                Logging.ShowDialog(LocalizationManager.GetLocalizedString("Message_FormViewer_Error_Occured_Open_Extended_Network_Diagnostics_Report") + ex.Message,
                        InfoBlockIcon.WarningOrange, ModalDialogButtons.OK);
                return result;
            }
            
        }

        #endregion

        #region Built-in Plotter 

        /// <summary>
        /// Adds one Chart, docked at the top of controls, with one area, column series and title
        /// per node stacked from top to bottom. X values are the node's first request time plus p
        /// seconds, so columns sit one second apart whatever the real request times were. Any
        /// exception stops the drawing at that node; areas already added stay in place.
        /// </summary>
        public void ViewReportInCharts(System.Windows.Forms.Control.ControlCollection controls)
        
        {
            
            try

            {
                
                long axisMax = 0;

                long minPing = 0;

                long maxPing = 0;

                int i = 0;

                int p = 0;

                Chart chart = new Chart();
                
                chart.MouseEnter += Chart_MouseEnter;
                
                controls.Add(chart);
                
                chart.Dock = System.Windows.Forms.DockStyle.Top;
                
                // Gives 110 px per node plus 20, so 4 nodes make the chart 460 px high.
                chart.Height = NetworkNodes.Count * 110 + 20;
                
                # region CHARTS

                i = 0;
                
                while (i < NetworkNodes.Count)
                
                {

                    # region AREAS

                    chart.ChartAreas.Add(i.ToString());
                    
                    chart.ChartAreas[i].Position.X = 0;
                    
                    // Areas are stacked in percent: 98/n high, starting at Y 2. For 4 nodes that
                    // is 24.5 each, at Y 2, 26.5, 51 and 75.5.
                    if (i == 0)

                        chart.ChartAreas[i].Position.Y = 2;
                    
                    else

                        chart.ChartAreas[i].Position.Y = chart.ChartAreas[i - 1].Position.Bottom;
                    

                    chart.ChartAreas[i].Position.Height = 98 / (float)NetworkNodes.Count;
                    
                    chart.ChartAreas[i].Position.Width = 100;
                    
                    chart.ChartAreas[i].AxisY.LabelStyle.Angle = -90;
                    
                    chart.ChartAreas[i].AxisX.LabelStyle.Format = "HH:mm:ss";

                    # endregion

                    # region Series

                    chart.Series.Add(i.ToString());
                    
                    chart.Series[i].ChartType = SeriesChartType.Column;
                    
                    // PointWidth 1 makes each column fill its whole slot, so neighbouring seconds
                    // touch.
                    chart.Series[i]["PointWidth"] = "1";
                    
                    chart.Series[i].ChartArea = i.ToString();
                    
                    chart.Series[i].Color = System.Drawing.Color.DarkGreen;
                    
                    chart.Series[i].XValueType = ChartValueType.DateTime;

                    # endregion

                    # region PING RANGE

                    // Called before MinPing and MaxPing are read, so the stats reflect the node's
                    // current pings.
                    NetworkNodes[i].UbdateData();
                    
                    minPing = NetworkNodes[i].MinPing;
                    
                    maxPing = NetworkNodes[i].MaxPing;

                    // The Y axis tops out at the largest ping but never below 50: a max of 30
                    // gives 50, and a max of 240 gives 240.
                    axisMax = maxPing;
                    
                    if (axisMax < 50)

                        axisMax = 50;
                    #endregion

                    # region Data

                    // Requires key 0 to exist; a node without pings throws here and ends the chart
                    // at that node.
                    DateTime startTime = NetworkNodes[i].PingsDictionary[0].RequestTime;

                    for (p = 0; p < NetworkNodes[i].PingsDictionary.Count; p++)
                    
                    {
                        int pointIndex;

                        // Colour rules: -1 draws a red column at full height (axisMax), 101–179 is
                        // gold, 180 and above is dark orange, and anything else is dark green. So
                        // 150 is gold, 180 is orange and 100 is green.
                        if (NetworkNodes[i].PingsDictionary[p].Ping == -1)
                        
                        {
                            pointIndex = chart.Series[i].Points.AddXY(startTime.AddSeconds(p), axisMax);

                            chart.Series[i].Points[pointIndex].Color = System.Drawing.Color.Red;

                        }
                        
                        else if (NetworkNodes[i].PingsDictionary[p].Ping > 100 && NetworkNodes[i].PingsDictionary[p].Ping < 180)
                        
                        {
                            pointIndex = chart.Series[i].Points.AddXY(startTime.AddSeconds(p), NetworkNodes[i].PingsDictionary[p].Ping);

                            chart.Series[i].Points[pointIndex].Color = System.Drawing.Color.Gold;

                        }

                        else if (NetworkNodes[i].PingsDictionary[p].Ping >= 180)

                        {
                            pointIndex = chart.Series[i].Points.AddXY(startTime.AddSeconds(p), NetworkNodes[i].PingsDictionary[p].Ping);

                            chart.Series[i].Points[pointIndex].Color = System.Drawing.Color.DarkOrange;

                        }

                        else

                        {
                            pointIndex = chart.Series[i].Points.AddXY(startTime.AddSeconds(p), NetworkNodes[i].PingsDictionary[p].Ping);

                            chart.Series[i].Points[pointIndex].Color = System.Drawing.Color.DarkGreen;

                        }

                    }

                    #endregion
                    
                    #region AXES

                    chart.ChartAreas[i].AxisY.Maximum = axisMax;

                    // With the interval equal to the maximum, only 0 and the top value get labels.
                    chart.ChartAreas[i].AxisY.Interval = axisMax;

                    chart.ChartAreas[i].AxisY.LabelAutoFitStyle = LabelAutoFitStyles.None;

                    chart.ChartAreas[i].AxisY.LabelStyle.Font = new System.Drawing.Font("Console", 8, System.Drawing.FontStyle.Regular);

                    chart.ChartAreas[i].AxisX.LabelStyle.Font = new System.Drawing.Font("Console", 8, System.Drawing.FontStyle.Regular);

                    #endregion
                    
                    #region TITLES

                    // Each title is named by its index and docked to the area with the same name,
                    // outside that area at the top left.
                    chart.Titles.Add(new Title(i.ToString()));

                    chart.Titles[i].DockedToChartArea = i.ToString();

                    chart.Titles[i].Alignment = System.Drawing.ContentAlignment.TopLeft;

                    // Title cases: with under 100% loss, nodes named "------" show only the IP and
                    // others show name(IP), both with min/max/average/loss. With 100% loss,
                    // "noresponse" as ServerIP gives "No response"; any other IP gives the IP with
                    // PL 100%.
                    if (NetworkNodes[i].LostPaketsPercent < 100)
                    {
                        if (NetworkNodes[i].ServerName != "------")

                            chart.Titles[i].Text = string.Format("{0}({1}) - Min: {2}; Max: {3}; Avr: {4}; PL: {5}%", NetworkNodes[i].ServerName, NetworkNodes[i].ServerIP, minPing, maxPing, NetworkNodes[i].AveragePing, NetworkNodes[i].LostPaketsPercent.ToString("0.##"));
                    
                        else

                            chart.Titles[i].Text = string.Format("{0} - Min: {1}; Max: {2}; Avr: {3}; PL: {4}%", NetworkNodes[i].ServerIP, minPing, maxPing, NetworkNodes[i].AveragePing, NetworkNodes[i].LostPaketsPercent.ToString("0.##"));
                    }
                    else if (NetworkNodes[i].ServerIP == "noresponse")
                        
                        chart.Titles[i].Text = "No response";
                    
                    else

                        chart.Titles[i].Text = NetworkNodes[i].ServerIP + " - PL: 100%";

                    chart.Titles[i].Font = new System.Drawing.Font("Console", 10F, System.Drawing.FontStyle.Bold);
                    
                    chart.Titles[i].IsDockedInsideChartArea = false;

                    #endregion

                    axisMax = 0;

                    minPing = 0;

                    maxPing = 0;

                    i++;
                
                }
                
                #endregion
                
            }

            catch (Exception ex)
            
            {
                IsError = true;
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;
            }
        
        }

        /// <summary>
        /// Uses the same stacked layout as ViewReportInCharts, but X values are each ping's real
        /// RequestTime. Key 0 is left out of the chart, while UbdateData's stats in the title still
        /// cover all pings. Columns keep the default width. The Y axis is labelled at 0, half and
        /// the maximum.
        /// </summary>
        public void ViewReportInChartsByRequestTime(System.Windows.Forms.Control.ControlCollection controls)
        {

            try
            {

                long axisMax = 0;

                double lostPercent = 0;

                long minPing = 0;

                long maxPing = 0;

                long average = 0;

                int i = 0;


                Chart chart = new Chart();

                chart.MouseEnter += Chart_MouseEnter;

                controls.Add(chart);

                chart.Dock = System.Windows.Forms.DockStyle.Top;

                chart.Height = NetworkNodes.Count * 110 + 20;

                #region CHARTS

                i = 0;

                while (i < NetworkNodes.Count)
                {

                    #region AREAS

                    chart.ChartAreas.Add(i.ToString());

                    chart.ChartAreas[i].Position.X = 0;

                    if (i == 0)

                        chart.ChartAreas[i].Position.Y = 2;

                    else

                        chart.ChartAreas[i].Position.Y = chart.ChartAreas[i - 1].Position.Bottom;


                    chart.ChartAreas[i].Position.Height = 98 / (float)NetworkNodes.Count;

                    chart.ChartAreas[i].Position.Width = 100;

                    chart.ChartAreas[i].AxisY.LabelStyle.Angle = -90;

                    chart.ChartAreas[i].AxisX.LabelStyle.Format = "HH:mm:ss";

                    #endregion

                    #region Series

                    chart.Series.Add(i.ToString());

                    chart.Series[i].ChartType = SeriesChartType.Column;

                    chart.Series[i].ChartArea = i.ToString();

                    chart.Series[i].Color = System.Drawing.Color.DarkGreen;

                    chart.Series[i].XValueType = ChartValueType.DateTime;

                    #endregion

                    #region PING RANGE

                    NetworkNodes[i].UbdateData();

                    minPing = NetworkNodes[i].MinPing;

                    maxPing = NetworkNodes[i].MaxPing;

                    axisMax = maxPing;

                    if (axisMax < 50)

                        axisMax = 50;
                    #endregion

                    #region Data

                    // Starts at key 1, so a node with only one ping gets no data columns, just the
                    // closing point below.
                    for (int p = 1; p < NetworkNodes[i].PingsDictionary.Count; p++)
                        if (NetworkNodes[i].PingsDictionary[p].Ping == -1)
                            chart.Series[i].Points.AddXY(NetworkNodes[i].PingsDictionary[p].RequestTime, axisMax);
                        else
                            chart.Series[i].Points.AddXY(NetworkNodes[i].PingsDictionary[p].RequestTime, NetworkNodes[i].PingsDictionary[p].Ping);

                    
                    // Adds a zero-height point one second after the last request; for example, a
                    // last request at 12:00:59 gives a point at 12:01:00.
                    chart.Series[i].Points.AddXY(NetworkNodes[i].PingsDictionary[NetworkNodes[i].PingsDictionary.Count - 1].RequestTime.AddSeconds(1), 0);

                    // Points are coloured in a second pass. Point p − 1 belongs to key p because
                    // key 1 was added first. Pings of 100 or less keep the series' dark green.
                    for (int p = 1; p < NetworkNodes[i].PingsDictionary.Count; p++)
                    {

                        if (NetworkNodes[i].PingsDictionary[p].Ping == -1)
                        {
                            chart.Series[i].Points[p - 1].Color = System.Drawing.Color.Red;

                        }
                        else if (NetworkNodes[i].PingsDictionary[p].Ping > 100)
                        {

                            if (NetworkNodes[i].PingsDictionary[p].Ping < 180)
                                chart.Series[i].Points[p - 1].Color = System.Drawing.Color.Gold;
                            else
                                chart.Series[i].Points[p - 1].Color = System.Drawing.Color.DarkOrange;


                        }
                    }
                    #endregion

                    #region AXES

                    chart.ChartAreas[i].AxisY.Maximum = axisMax;

                    // Uses integer division: axisMax 50 gives 25, so the labels fall at 0, 25 and
                    // 50.
                    chart.ChartAreas[i].AxisY.Interval = axisMax / 2;

                    chart.ChartAreas[i].AxisY.LabelAutoFitStyle = LabelAutoFitStyles.None;

                    chart.ChartAreas[i].AxisY.LabelStyle.Font = new System.Drawing.Font("Console", 8, System.Drawing.FontStyle.Regular);

                    chart.ChartAreas[i].AxisX.LabelStyle.Font = new System.Drawing.Font("Console", 8, System.Drawing.FontStyle.Regular);

                    #endregion

                    #region TITLES

                    chart.Titles.Add(new Title(i.ToString()));

                    chart.Titles[i].DockedToChartArea = i.ToString();

                    chart.Titles[i].Alignment = System.Drawing.ContentAlignment.TopLeft;

                    lostPercent = NetworkNodes[i].LostPaketsPercent;

                    average = NetworkNodes[i].AveragePing;

                    // Unlike the other chart method, the title always shows the IP, never the
                    // server name.
                    if (lostPercent < 100)

                        chart.Titles[i].Text = NetworkNodes[i].ServerIP + " - Min: " + minPing + "; Max: " + maxPing + "; Avr: " + average + "; PL: " + lostPercent.ToString("0.##") + "%";

                    else if (NetworkNodes[i].ServerIP == "noresponse")
                        chart.Titles[i].Text = "No response";
                    else
                        chart.Titles[i].Text = NetworkNodes[i].ServerIP + " - PL: 100%";

                    chart.Titles[i].Font = new System.Drawing.Font("Console", 10F, System.Drawing.FontStyle.Bold);

                    chart.Titles[i].IsDockedInsideChartArea = false;

                    #endregion

                    axisMax = 0;
                    lostPercent = 0;
                    minPing = 0;
                    maxPing = 0;
                    average = 0;

                    i++;

                }

                #endregion

            }

            catch (Exception ex)
            {
                IsError = true;
                MessageForLogs += string.Format(LocalizationManager.GetLocalizedString("Message_Error"), ex.Message) + Environment.NewLine;
            }

        }

        /// <summary>
        /// Moves keyboard focus to the parent control of any chart built above whenever the mouse
        /// pointer enters that chart.
        /// </summary>
        private void Chart_MouseEnter(object sender, EventArgs e)

        {
            
            Chart chart = sender as Chart;

            System.Windows.Forms.Control parent = chart.Parent;

            parent.Focus();

        }

        #endregion

    }

}
