/*
 * Collects operating-system facts as notifying properties: name, architecture, build and version
 * strings, directories and locale, memory sizes, check flags with their message texts, and a
 * bitness string. Most properties just store a value and raise a change by name. Three are
 * computed on read: VersionFullName joins four of the strings, and UsedVirtualMemorySizeView and
 * FreeVirtualMemorySizeView divide the raw virtual-memory numbers by 1024. The virtual-memory
 * setters raise the notifications of the computed properties that read them, so those views are
 * re-read whenever their inputs change.
 */
using System;
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class OSInfo : ViewModelNotify
    {
        #region ================== Properties =======================

        /// <summary>
        /// Written by the VersionFullName setter but never read by its getter.
        /// </summary>
        private string versionFullName;
        public string VersionFullName
        {
            get
            {
                // An empty or null Caption yields an empty string, whatever the other parts hold.
                if (!string.IsNullOrEmpty(Caption))
                {
                    // Null parts format as empty text; with Caption "A", OSBit "B", CSDVersion "C"
                    // and Version "D" the result is "A B C (D)".
                    return string.Format("{0} {1} {2} ({3})", Caption, OSBit, CSDVersion, Version);
                }
                return string.Empty;
            }
            // The stored value does not change what the getter returns.
            set { versionFullName = value; RaisePropertyChanged("VersionFullName"); }
        }

        private string caption { get; set; }
        public string Caption
        {
            get { return caption; }
            set { caption = value; RaisePropertyChanged("Caption"); }
        }

        private string oSArchitecture { get; set; }
        /// <summary>
        /// Kept apart from OSBit; VersionFullName uses OSBit, not this value.
        /// </summary>
        public string OSArchitecture
        {
            get { return oSArchitecture; }
            set { oSArchitecture = value; RaisePropertyChanged("OSArchitecture"); }
        }

        private string buildNumber { get; set; }
        public string BuildNumber
        {
            get { return buildNumber; }
            set { buildNumber = value; RaisePropertyChanged("BuildNumber"); }
        }

        private string cSDVersion { get; set; }
        public string CSDVersion
        {
            get { return cSDVersion; }
            set { cSDVersion = value; RaisePropertyChanged("CSDVersion"); }
        }

        private string version { get; set; }
        public string Version
        {
            get { return version; }
            set { version = value; RaisePropertyChanged("Version"); }
        }

        private string windowsDirectory { get; set; }
        public string WindowsDirectory
        {
            get { return windowsDirectory; }
            set { windowsDirectory = value; RaisePropertyChanged("WindowsDirectory"); }
        }

        private string oSLanguage { get; set; }
        public string OSLanguage
        {
            get { return oSLanguage; }
            set { oSLanguage = value; RaisePropertyChanged("OSLanguage"); }
        }

        private string locale { get; set; }
        public string Locale
        {
            get { return locale; }
            set { locale = value; RaisePropertyChanged("Locale"); }
        }

        private Int64 totalVisibleMemorySize { get; set; }
        /// <summary>
        /// Notifies only itself; no computed property reads this size.
        /// </summary>
        public Int64 TotalVisibleMemorySize
        {
            get { return totalVisibleMemorySize; }
            set { totalVisibleMemorySize = value; RaisePropertyChanged("TotalVisibleMemorySize"); }
        }

        private Int64 totalVirtualMemorySize { get; set; }
        public Int64 TotalVirtualMemorySize
        {
            get { return totalVirtualMemorySize; }
            set
            {
                totalVirtualMemorySize = value;
                RaisePropertyChanged("TotalVirtualMemorySize");
                // UsedVirtualMemorySizeView reads this field, so its notification is raised here
                // as well.
                RaisePropertyChanged("UsedVirtualMemorySizeView");
            }
        }
        public Int64 UsedVirtualMemorySizeView
        {
            get
            {
                // Each operand is divided before subtracting, so truncation happens twice: total
                // 5000 and free 1500 give 4 - 1 = 3.
                return ((totalVirtualMemorySize / 1024) - (freeVirtualMemorySize / 1024));
            }
            // Assigning ignores the value and only re-raises the notification.
            set
            {
                RaisePropertyChanged("UsedVirtualMemorySizeView");
            }
        }

        private Int64 freeVirtualMemorySize { get; set; }
        public Int64 FreeVirtualMemorySize
        {
            get { return freeVirtualMemorySize; }
            set
            {
                freeVirtualMemorySize = value;
                RaisePropertyChanged("FreeVirtualMemorySize");
                // Both computed views read freeVirtualMemorySize, so both are re-raised.
                RaisePropertyChanged("UsedVirtualMemorySizeView");
                RaisePropertyChanged("FreeVirtualMemorySizeView");
            }
        }
        public Int64 FreeVirtualMemorySizeView
        {
            // Integer division truncates, so 1023 gives 0 and 2048 gives 2.
            get { return freeVirtualMemorySize / 1024; }
            set
            {
                RaisePropertyChanged("FreeVirtualMemorySizeView");
            }
        }

        private Int64 freePhysicalMemorySize { get; set; }
        /// <summary>
        /// FreePhysicalMemorySize and FreeSpaceInPagingFiles are stored raw, with no derived view.
        /// </summary>
        public Int64 FreePhysicalMemorySize
        {
            get { return freePhysicalMemorySize; }
            set { freePhysicalMemorySize = value; RaisePropertyChanged("FreePhysicalMemorySize"); }
        }

        private Int64 freeSpaceInPagingFiles { get; set; }
        public Int64 FreeSpaceInPagingFiles
        {
            get { return freeSpaceInPagingFiles; }
            set { freeSpaceInPagingFiles = value; RaisePropertyChanged("FreeSpaceInPagingFiles"); }
        }

        private bool isGoodVersion;
        public bool IsGoodVersion
        {
            get { return isGoodVersion; }
            set { isGoodVersion = value; RaisePropertyChanged("IsGoodVersion"); }
        }

        private string wrongText;
        public string WrongText
        {
            get { return wrongText; }
            set
            {
                wrongText = value;
                RaisePropertyChanged("WrongText");
            }
        }

        private string oSBit;
        /// <summary>
        /// Bitness text used inside VersionFullName; changing it raises only OSBit.
        /// </summary>
        public string OSBit
        {
            get { return oSBit; }
            set
            {
                oSBit = value;
                RaisePropertyChanged("OSBit");
            }
        }
        private bool isGoodOSBit;
        public bool IsGoodOSBit
        {
            get { return isGoodOSBit; }
            set
            {
                isGoodOSBit = value; RaisePropertyChanged("IsGoodOSBit");
            }
        }

        private string osBitWrongText;
        /// <summary>
        /// Separate message text for the bitness check, kept next to IsGoodOSBit.
        /// </summary>
        public string OsBitWrongText
        {
            get { return osBitWrongText; }
            set { osBitWrongText = value; RaisePropertyChanged("OsBitWrongText"); }
        }

        private string freeVirtualMemoryWrongText;
        /// <summary>
        /// Message text tied to the free-virtual-memory values; stored as given.
        /// </summary>
        public string FreeVirtualMemoryWrongText
        {
            get { return freeVirtualMemoryWrongText; }
            set { freeVirtualMemoryWrongText = value; RaisePropertyChanged("FreeVirtualMemoryWrongText"); }
        }

        #endregion
    }
}
