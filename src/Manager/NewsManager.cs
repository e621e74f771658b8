using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using TalnoNor.Model;
using TalnoNor.Model.AppConfig;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Fetches the news list from the news server whose address is the setting NewsServerUrl
    /// (App.config). With no address set, nothing is fetched and the list is empty.
    /// </summary>
    public class NewsManager
    {
        /// <summary>
        /// Asks the server for the region's news (query parameter region) and reads its JSON
        /// answer; null when the answer isn't that JSON. A failed download throws.
        /// </summary>
        public CscNews GetAllCscNewsForRegion(TalnoNorRegion region)
        {
            string url = ConfigurationManager.AppSettings["NewsServerUrl"];
            if (String.IsNullOrEmpty(url))
            {
                return new CscNews() { news = new List<News>() };
            }
            using (WebClient client = new WebClient())
            {
                client.QueryString.Add("region", region.ToString());
                return Serialize.DeserializeJson<CscNews>(client.DownloadData(new Uri(url)));
            }
        }
    }
}
