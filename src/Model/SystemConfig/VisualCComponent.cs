/*
 * Holds a version string, an IsEtalonVersion flag, a list of file names and a WrongText message.
 * The three scalar setters store the value and then pass the property's name to
 * RaisePropertyChanged.
 */
using System.Collections.ObjectModel;

namespace TalnoNor.Model.SystemConfig
{
    public class VisualCComponent : ViewModelNotify
    {
        string visualCVersion;
        bool isEtalonVersion;
        string wrongText;

        public string VisualCVersion
        { 
            get {return visualCVersion;}
            set {visualCVersion = value; 
                RaisePropertyChanged("VisualCVersion");}
        }

        public bool IsEtalonVersion
        {
            get {return isEtalonVersion;}
            set { isEtalonVersion = value;
            RaisePropertyChanged("IsEtalonVersion");
            }
        }

        /// <summary>
        /// Assigning a new list raises no notification here; only changes made inside the
        /// collection itself are announced.
        /// </summary>
        public ObservableCollection<string> FilesList { get; set; }

        public string WrongText
        {
            get {return wrongText;}
            set {
                wrongText = value;
                RaisePropertyChanged("WrongText");
            }
        }
    }
}
