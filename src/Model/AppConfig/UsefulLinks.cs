using System.Collections.ObjectModel;

namespace TalnoNor.Model.AppConfig
{
    /// <summary>
    /// The useful links of each tab, as the settings file holds them.
    /// </summary>
    public class UsefulLinks
    {
        public ObservableCollection<Link> Links_PC { get; set; }
        public ObservableCollection<Link> Links_WOT { get; set; }
        public ObservableCollection<Link> Links_WOWS { get; set; }
        public ObservableCollection<Link> Links_WOWP { get; set; }
        public ObservableCollection<Link> Links_TWA { get; set; }
        public ObservableCollection<Link> Links_CLBR { get; set; }
        public ObservableCollection<Link> Links_WOTBlitz { get; set; }
        public ObservableCollection<Link> Links_NET { get; set; }
        public ObservableCollection<Link> Links_REP { get; set; }
    }

    /// <summary>
    /// An article address and the text shown for it.
    /// </summary>
    public class Link
    {
        public string Adress { get; set; }
        public string LinkText { get; set; }
    }
}
