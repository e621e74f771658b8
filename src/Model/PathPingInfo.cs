/*
 * Groups the network nodes for one destination. The name and address are plain properties with no
 * notification; PropertyChanged fires only when the NetworkNodes collection is replaced.
 */
using System.Collections.ObjectModel;

namespace TalnoNor.Model
{
    public class PathPingInfo: ViewModelNotify
    {
        public PathPingInfo(string name, string ip)
        {
            this.ServerName = name;
            this.ServerIp = ip;
        }

        public string ServerName { get; set; }

        public string ServerIp { get; set; }

        private ObservableCollection<NetworkNode> networkNodes;
        public ObservableCollection<NetworkNode> NetworkNodes
        {
            get { return networkNodes; }
            set
            {
                networkNodes = value;
                RaisePropertyChanged("NetworkNodes");
            }
        }
    }
}
