using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TalnoNor.Model
{
    /// <summary>
    /// The news list that the news server answers for a region, in JSON.
    /// </summary>
    [DataContract]
    public class CscNews
    {
        [DataMember]
        public List<News> news { get; set; }
    }

    /// <summary>
    /// One news item: its title, the address of the whole text and its category.
    /// </summary>
    [DataContract]
    public class News
    {
        [DataMember]
        public string title { get; set; }
        [DataMember]
        public string url { get; set; }
        [DataMember]
        public NewsCategory category { get; set; }
    }

    /// <summary>
    /// The category of a news item, titled by the game it is about.
    /// </summary>
    [DataContract]
    public class NewsCategory
    {
        [DataMember]
        public string title { get; set; }
    }
}
