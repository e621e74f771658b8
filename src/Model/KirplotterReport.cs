using System.Collections.ObjectModel;

namespace TalnoNor.Model
{
    /// <summary>
    /// One route report read back from a report's text: the server's name and its hops.
    /// </summary>
    public class KirplotterReport
    {
        public string Name { get; set; }
        public ObservableCollection<NetworkNode> NetworkNodes { get; set; }
    }
}
