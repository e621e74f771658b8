/*
 * Tracks one ICMP target: its ping results and the statistics derived from them. Each changed
 * value raises PropertyChanged. PingToServer sends one blocking echo request per call and records
 * the outcome under the caller's request number in PingsDictionary, then calls UbdateData, which
 * recounts every statistic from the whole dictionary. The first reply that carries an address
 * replaces the "noresponse" placeholder in ServerIP. That reply also queues a single reverse DNS
 * lookup on the thread pool, which later fills ServerName. The results live in a
 * ConcurrentDictionary keyed by request number, so calls for different numbers can write their
 * entries from separate threads.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Threading;
using TalnoNor.Localization;

namespace TalnoNor.Model
{
    /// <summary>
    /// With DataContract only DataMember members are serialized: number, address, name and the ping
    /// results. The computed statistics are not stored and come back only when UbdateData runs.
    /// </summary>
    [DataContract()]
  public class NetworkNode : INotifyPropertyChanged
  {
      #region Свойства

        private int number;
        #region Порядковый номер

        [DataMember(Order = 1, Name = "Number")]
        public int Number
        {
            get { return number; }
            // Every setter in this class assigns and notifies only when the value differs, so an
            // UbdateData run that produces unchanged results raises no events.
            set
            {
                if (value != number)
                {
                    number = value;
                    NotifyPropertyChanged("Number");
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Starts as "noresponse"; PingToServer overwrites it from a reply only while it still
        /// contains that text, so later replies from other addresses leave it unchanged.
        /// </summary>
        private string serverIP;
        #region IP адрес ноды

        [DataMember(Order = 2, Name = "ServerIP")]
        public string ServerIP
        {
            get { return serverIP; }
            set
            {
                if (value != serverIP)
                {
                    serverIP = value;
                    NotifyPropertyChanged("ServerIP");
                }
            }
        }

        #endregion

        /// <summary>
        /// Starts as "------" and is replaced by the lookup queued in GetHostName; that assignment
        /// runs on a thread-pool thread, so its PropertyChanged fires there.
        /// </summary>
        private string serverName;
        #region Имя сервера

        [DataMember(Order = 3, Name = "ServerName")]
        public string ServerName
        {
            get { return serverName; }
            set
            {
                if (value != serverName)
                {
                    serverName = value;
                    NotifyPropertyChanged("ServerName");
                }
            }
        }

        #endregion

        /// <summary>
        /// Keyed by request number. Ping is -2 while a request is in flight, -1 when it was lost,
        /// timed out or failed, and otherwise the measured milliseconds (0 or more).
        /// </summary>
        [DataMember(Order = 4, Name = "PingsDictionary")]
        public ConcurrentDictionary<int, IcmpPing> PingsDictionary { get; set; }

        /// <summary>
        /// Holds the status of the most recent reply; inside this class IPStatus.Success and
        /// IPStatus.TtlExpired still resolve to the enum members.
        /// </summary>
        private IPStatus IPStatus { get; set; }

        private int sentPackets;
        #region Отправленыых пакетов

        /// <summary>
        /// Counts finished requests, meaning entries whose Ping is not -2.
        /// </summary>
        public int SentPackets
        {
            get { return sentPackets; }
            set
            {
                if (value != sentPackets)
                 {
                    sentPackets = value;
                    NotifyPropertyChanged("SentPackets");
                }
            }
        }

        #endregion

        private int lostPakets;
        #region Потерянных пакетов

        /// <summary>
        /// Counts entries marked -1: non-success statuses, replies at or past the timeout, and
        /// exceptions.
        /// </summary>
        public int LostPakets
        {
            get { return lostPakets; }
            set
            {
                if (value != lostPakets)
                {
                    lostPakets = value;
                    NotifyPropertyChanged("LostPakets");
                }
            }
        }

        #endregion

        private double lostPaketsPercent;
        #region Процент потерянных пакетов

        /// <summary>
        /// Lost share of finished requests as a percentage rounded to one decimal place.
        /// </summary>
        public double LostPaketsPercent
        {
            get { return lostPaketsPercent; }
            set
            {
                if (value != lostPaketsPercent)
                {
                    lostPaketsPercent = value;
                    NotifyPropertyChanged("LostPaketsPercent");
                }
            }
        }

        #endregion

        private int receivedPakets;
        #region Полученных пакетов

        /// <summary>
        /// Always SentPackets minus LostPakets, so it equals the number of entries with Ping 0 or
        /// more.
        /// </summary>
        public int ReceivedPakets
        {
            get { return receivedPakets; }
            set
            {
                if (value != receivedPakets)
                {
                    receivedPakets = value;
                    NotifyPropertyChanged("ReceivedPakets");
                }
            }
        }

        #endregion

        private int minPing;
        #region Минимальное время ответа

        /// <summary>
        /// MinPing, MaxPing, AveragePing and LastPing come only from entries with Ping 0 or more.
        /// While no such entry exists they keep their previous values.
        /// </summary>
        public int MinPing
        {
            get { return minPing; }
            set
            {
                if (value != minPing)
                {
                    minPing = value;
                    NotifyPropertyChanged("MinPing");
                }
            }
        }

        #endregion

        private int maxPing;
        #region Максимальное время ответа

        public int MaxPing
        {
            get { return maxPing; }
            set
            {
                if (value != maxPing)
                {
                    maxPing = value;
                    NotifyPropertyChanged("MaxPing");
                }
            }
        }

        #endregion

        private int averagePing;
        #region Среднее время ответа

        public int AveragePing
        {
            get { return averagePing; }
            set
            {
                if (value != averagePing)
                {
                    averagePing = value;
                    NotifyPropertyChanged("AveragePing");
                }
            }
        }

        #endregion

        private int lastPing;
        #region Последнее время ответа

        /// <summary>
        /// Taken from the highest request number that has a reply, not from the request that
        /// finished most recently.
        /// </summary>
        public int LastPing
        {
            get { return lastPing; }
            set
            {
                if (value != lastPing)
                {
                    lastPing = value;
                    NotifyPropertyChanged("LastPing");
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Per-node generator for the random ping payload bytes.
        /// </summary>
        private Random random;
      /// <summary>
      /// Set once the first reverse lookup is queued, so each node starts at most one lookup.
      /// </summary>
      private bool getsHostName = false;

      #region Конструктор

        public NetworkNode()
      {
            ServerIP = "noresponse";
            ServerName = "------";
            PingsDictionary = new ConcurrentDictionary<int, IcmpPing>();
            random = new Random();
      }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The default empty name means, by the INotifyPropertyChanged convention, that all
        /// properties may have changed.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName = "")
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Метод отправки icmp запроса и сбора статистики

        /// <summary>
        /// Blocks for up to about timeOut milliseconds. ttl limits hops, so a TtlExpired reply from
        /// an intermediate router counts as an answer just like Success. buferSize random bytes
        /// form the payload.
        /// </summary>
        public void PingToServer(int num, DateTime dTime, string ip, int ttl, bool dontFragment = true, int buferSize = 28, int timeOut = 3000)
        {
            try
            {
                // Marks the slot pending (-2) before sending, so UbdateData does not yet count it
                // as sent. GetOrAdd leaves an existing entry for num as it is.
                this.PingsDictionary.GetOrAdd(num, new IcmpPing() { Ping = -2, RequestTime = dTime });

                byte[] buffer = new byte[buferSize];
                random.NextBytes(buffer);

                Ping pingSender = new Ping();
                
                PingOptions options = new PingOptions(ttl, dontFragment);
                
                // Time is measured around the Send call itself, so it includes call overhead as
                // well as the network round trip.
                System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
                stopWatch.Start();

                PingReply reply = pingSender.Send(ip, timeOut, buffer, options);
                
                stopWatch.Stop();
                pingSender.Dispose();

                IPStatus = reply.Status;

                // The first reply with an address fixes the node's address. For a TtlExpired reply
                // that address is the router where the TTL ran out.
                if (reply.Address != null && (reply.Status == IPStatus.TtlExpired || reply.Status == IPStatus.Success) &&  this.ServerIP.Contains("noresponse"))
                {
                    this.ServerIP = reply.Address.ToString();
                    if (!getsHostName)
                    {
                        // Queues the lookup and returns at once; ServerName changes later.
                        this.GetHostName(ServerIP);
                        getsHostName = true;
                    }
                }
                
                if (reply.Status == IPStatus.TtlExpired || reply.Status == IPStatus.Success)
                {
                    // A reply measured at or beyond timeOut is recorded as lost; with timeOut
                    // 3000, a 3000.4 ms reply becomes -1.
                    if (stopWatch.Elapsed.TotalMilliseconds < timeOut)
                    {
                        // Convert.ToInt32 rounds half to even, so 12.5 ms is stored as 12 and 13.5
                        // ms as 14.
                        PingsDictionary[num] = new IcmpPing() { Ping = Convert.ToInt32(stopWatch.Elapsed.TotalMilliseconds) , RequestTime = dTime };
                    }
                    else
                    {
                        PingsDictionary[num] = new IcmpPing() { Ping = -1, RequestTime = dTime };
                    }
                }
                else
                    PingsDictionary[num] = new IcmpPing() { Ping = -1, RequestTime = dTime };
            }
            catch (Exception ex)
            {
                // An exception in the steps above marks the request lost rather than leaving it at
                // -2.
                PingsDictionary[num] = new IcmpPing() { Ping = -1, RequestTime = dTime };
            }

            // Statistics are recomputed after every request, whatever its outcome.
            this.UbdateData();
        }

        #endregion

        private void GetHostName(string ip)
        {
            // Runs the blocking DNS call off the caller's thread; any failure or empty host name
            // resets ServerName to "------".
            ThreadPool.QueueUserWorkItem(x =>
            {
                try
                {
                    IPHostEntry hostEntry = Dns.GetHostEntry(ip);
                    if (hostEntry != null && !String.IsNullOrEmpty(hostEntry.HostName))
                    {
                        this.ServerName = hostEntry.HostName;
                    }
                    else
                    {
                        this.ServerName = "------";
                    }
                }
                catch (Exception ex)
                {
                    this.ServerName = "------";
                }
            });
        }

        #region Метод подсчета статистики

        /// <summary>
        /// Recomputes everything from PingsDictionary. Example: entries {1:12, 2:-1, 3:-2, 4:20}
        /// give Sent 3, Lost 1, Received 2, percent 33.3, Min 12, Max 20, Average 16 and Last 20.
        /// </summary>
        public void UbdateData()
      {
          // An exception is dropped. Properties already assigned in this run keep their new values
          // and the rest keep their old ones.
          try
          {
              if (PingsDictionary != null)
              {
                  // Pending entries (-2) are excluded; lost and answered ones both count as sent.
                  this.SentPackets = PingsDictionary.Values.Count(item => item.Ping != -2);
                  this.LostPakets = PingsDictionary.Values.Count(item => item.Ping == -1);
                  this.ReceivedPakets = this.SentPackets - this.LostPakets;
                  // With no finished request this is 0.0 / 0, which yields NaN in double
                  // arithmetic instead of throwing.
                  this.LostPaketsPercent = Math.Round((double)this.LostPakets / this.SentPackets * 100, 1);

                  // Min, Max and Average throw on an empty sequence. The Count test alone would
                  // not guard them, since every entry may be -1 or -2.
                  if (PingsDictionary.Count > 0 && PingsDictionary.Values.FirstOrDefault(item => item.Ping >= 0) != null)
                  {
                      var replies = PingsDictionary.Values.Where(item => item.Ping >= 0);
                      this.MinPing = replies.Min(c => c.Ping);
                      this.MaxPing = replies.Max(c => c.Ping);
                      // Average yields a double, and Convert.ToInt32 rounds it half to even, so
                      // 16.5 becomes 16.
                      this.AveragePing = Convert.ToInt32(replies.Average(c => c.Ping));
                      // The dictionary's order is not request order, so the last reply is
                      // found by request number.
                      var last = PingsDictionary.OrderBy(item => item.Key).Select(item => item.Value).LastOrDefault(item => item.Ping >= 0);
                      if (last != null)
                      {
                          this.LastPing = last.Ping;
                      }
                  }
              }
          }
          catch (Exception)
          {
             
          }
      }

        #endregion
  }
}
