using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Sends the statistics record of a check to the server whose address is the setting
    /// StatsServerUrl (App.config). With no address set, nothing is sent.
    /// </summary>
    public class Stats
    {
        /// <summary>
        /// Posts the tool's version, the client with its region and how the client was installed.
        /// Runs on a thread of its own, so a failure is written to TalnoNorError.log, not thrown.
        /// </summary>
        public void SendTalnonorStats(string version, string clientAndRegion, string wasInstalled)
        {
            string url = ConfigurationManager.AppSettings["StatsServerUrl"];
            if (String.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.UploadValues(new Uri(url), new NameValueCollection() { { "version", version }, { "client", clientAndRegion }, { "installed", wasInstalled } });
                }
            }
            catch (Exception ex)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), String.Format("{0} - Ошибка при отправке статистики: {1}" + Environment.NewLine, DateTime.Now.ToString(), ex.Message + "|" + ex.StackTrace));
                }
                catch (Exception) { }
            }
        }
    }
}
