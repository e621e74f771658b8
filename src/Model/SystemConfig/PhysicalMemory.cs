/*
 * Describes one installed memory module: bank label, capacity as a raw 64-bit number, manufacturer
 * and speed as text, each setter reporting its change by name through RaisePropertyChanged.
 */
using System;
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class PhysicalMemory : ViewModelNotify
    {
        #region ================== Properties =======================

        private string bankLabel { get; set; }
        public string BankLabel
        {
            get { return bankLabel; }
            set { bankLabel = value; RaisePropertyChanged("BankLabel"); }
        }

        private Int64 capacity { get; set; }
        /// <summary>
        /// Stored unconverted; unlike the size properties on the other classes here, no whole-unit
        /// view is derived from it.
        /// </summary>
        public Int64 Capacity
        {
            get { return capacity; }
            set { capacity = value; RaisePropertyChanged("Capacity"); }
        }

        private string manufacturer { get; set; }
        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; RaisePropertyChanged("Manufacturer"); }
        }

        private string speed { get; set; }
        public string Speed
        {
            get { return speed; }
            set { speed = value; RaisePropertyChanged("Speed"); }
        }
        #endregion
    }
}
