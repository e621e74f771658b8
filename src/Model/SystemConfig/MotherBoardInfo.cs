/*
 * Holds the board's manufacturer, product, version and serial number as strings plus a message
 * text; every setter stores the value and reports the change by name through RaisePropertyChanged,
 * and no property is derived from another.
 */
using System;
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class MotherBoardInfo : ViewModelNotify
    {
        #region ================== Properties =======================

        private string manufacturer { get; set; }
        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; RaisePropertyChanged("Manufacturer"); }
        }

        private string product { get; set; }
        public string Product
        {
            get { return product; }
            set { product = value; RaisePropertyChanged("Product"); }
        }

        private string version { get; set; }
        public string Version
        {
            get { return version; }
            set { version = value; RaisePropertyChanged("Version"); }
        }

        private string serialNumber { get; set; }
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; RaisePropertyChanged("SerialNumber"); }
        }

        private string wrongText;
        /// <summary>
        /// Message text stored as given; nothing in this class sets it from the other fields.
        /// </summary>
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
