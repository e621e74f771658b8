/*
 * Holds total RAM in bytes with a derived whole-megabyte view, the list of installed memory
 * modules, a requirements flag and a message text; the scalar setters announce their changes
 * through RaisePropertyChanged.
 */
using System;
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class MemoryInfo : ViewModelNotify
    {
        #region ================== Properties =======================

        private Int64 totalRamMemory;
        public Int64 TotalRamMemory
        {
            get { return totalRamMemory; }
            set
            {
                totalRamMemory = value;
                RaisePropertyChanged("TotalRamMemory");
                // Raised too because TotalRamMemoryView is computed from totalRamMemory;
                // 8,589,934,592 bytes gives 8,589,934,592 / 1024 / 1024 = 8,192.
                RaisePropertyChanged("TotalRamMemoryView");
            }
        }
        public Int64 TotalRamMemoryView
        {
            get { return totalRamMemory / 1024 / 1024; }
            set { RaisePropertyChanged("TotalRamMemoryView"); }
        }

        /// <summary>
        /// Auto-property with no notification when the list is replaced.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PhysicalMemory> PhysicalMemoryList { get; set; }

        private bool isMeetsRequirements;
        public bool IsMeetsRequirements
        {
            get { return isMeetsRequirements; }
            set
            {
                isMeetsRequirements = value;
                RaisePropertyChanged("IsMeetsRequirements");
            }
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

        #endregion
    }
}
