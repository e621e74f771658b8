/*
 * Holds the choices for one check run: four on/off options and four lists of files. Each setter
 * stores the value and raises PropertyChanged with the matching name, with no equality check. The
 * constructor fills the backing fields directly, so creating an instance raises no notifications,
 * and it leaves every list empty rather than null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TalnoNor.Model.Client
{
    public class CheckSettings : ViewModelNotify
    {
        bool isCheckClient;
        bool isAddToFirewall;
        bool isCheckNetwork;
        bool isCheckDxDiag;

        /// <summary>
        /// The two ObservableCollection fields also tell bound views when items are added or
        /// removed. The two List fields below do not, so a view sees changes to them only when a
        /// new list is assigned through the setter.
        /// </summary>
        ObservableCollection<System.IO.FileInfo> scrinsFiles;
        ObservableCollection<System.IO.FileInfo> replayFiles;
        List<System.IO.FileInfo> dumpFiles;
        List<System.IO.FileInfo> crashFiles;

        public ObservableCollection<System.IO.FileInfo> ScrinsFiles
        {
            get
            {
                return scrinsFiles;
            }
            set
            {
                scrinsFiles = value;
                RaisePropertyChanged("ScrinsFiles");
            }
        }

        public ObservableCollection<System.IO.FileInfo> ReplayFiles
        {
            get
            {
                return replayFiles;
            }
            set
            {
                replayFiles = value;
                RaisePropertyChanged("ReplayFiles");
            }
        }

        public List<System.IO.FileInfo> DumpFiles
        {
            get
            {
                return dumpFiles;
            }
            set
            {
                dumpFiles = value;
                RaisePropertyChanged("DumpFiles");
            }
        }

        public List<System.IO.FileInfo> CrashFiles
        {
            get
            {
                return crashFiles;
            }
            set
            {
                crashFiles = value;
                RaisePropertyChanged("CrashFiles");
            }
        }

        public bool IsCheckClient
        {
            get
            {
                return isCheckClient;
            }
            set
            {
                isCheckClient = value;
                RaisePropertyChanged("IsCheckClient");
            }
        }

        public bool IsAddToFirewall
        {
            get
            {
                return isAddToFirewall;
            }
            set
            {
                isAddToFirewall = value;
                RaisePropertyChanged("IsAddToFirewall");
            }
        }

        public bool IsCheckNetwork
        {
            get
            {
                return isCheckNetwork;
            }
            set
            {
                isCheckNetwork = value;
                RaisePropertyChanged("IsCheckNetwork");
            }
        }

        public bool IsCheckDxDiag
        {
            get
            {
                return isCheckDxDiag;
            }
            set
            {
                isCheckDxDiag = value;
                RaisePropertyChanged("IsCheckDxDiag");
            }
        }


        public CheckSettings()
        {
            //определение значений по умолчанию (для чекбоксов)
            isCheckClient = true;
            // Writing to fields rather than properties here skips RaisePropertyChanged, which is
            // harmless because nothing can be bound to the object yet.
            isAddToFirewall = false;
            isCheckNetwork = false;
            isCheckDxDiag = true;
            // Lists start empty, not null, so code can add to them or count them right after
            // construction; assigning null through a setter would undo this.
            scrinsFiles = new ObservableCollection<System.IO.FileInfo>();
            replayFiles = new ObservableCollection<System.IO.FileInfo>();
            dumpFiles = new List<System.IO.FileInfo>();
            crashFiles = new List<System.IO.FileInfo>();
        }
    }
}
