/*
 * Describes one physical disk drive as a set of notifying properties: identity strings, a byte
 * size with a derived whole-gigabyte view, a media status and the logical disks on it. Each public
 * property keeps its value in a private auto-property of the same name in lower camel case, and
 * each setter reports the change by name through RaisePropertyChanged.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;

namespace TalnoNor.Model.SystemConfig
{
    public class DiskDriveInfo : ViewModelNotify
    {
        #region ================== Properties =======================

        private string deviceId { get; set; }
        public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; RaisePropertyChanged("DeviceId"); }
        }

        private string caption { get; set; }
        public string Caption
        {
            get { return caption; }
            set { caption = value; RaisePropertyChanged("Caption"); }
        }

        private string interfaceType { get; set; }
        public string InterfaceType
        {
            get { return interfaceType; }
            set { interfaceType = value; RaisePropertyChanged("InterfaceType"); }
        }

        private string manufacturer { get; set; }
        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; RaisePropertyChanged("Manufacturer"); }
        }

        private string model { get; set; }
        public string Model
        {
            get { return model; }
            set { model = value; RaisePropertyChanged("Model"); }
        }

        private string serialNumber { get; set; }
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; RaisePropertyChanged("SerialNumber"); }
        }

        private Int64 size { get; set; }
        public Int64 Size
        {
            get { return size; }
            // Also raises SizeView, because that value is computed from size and has no storage of
            // its own.
            set { size = value; RaisePropertyChanged("Size"); RaisePropertyChanged("SizeView"); }
        }
        public Int64 SizeView
        {
            // Each of the three integer divisions by 1024 truncates toward zero: 500,107,862,016
            // bytes gives 488,386,584, then 476,940, then 465.
            get { return size / 1024 / 1024 / 1024; }
            // The assigned value is discarded; setting only re-raises the notification.
            set { RaisePropertyChanged("SizeView"); }
        }

        private string mediaStatus { get; set; }
        public string MediaStatus
        {
            get { return mediaStatus; }
            set { mediaStatus = value; RaisePropertyChanged("MediaStatus"); }
        }

        private ObservableCollection<LogicalDiskInfo> logicalDiskInfoList { get; set; }
        /// <summary>
        /// Replacing the collection is announced here; items added or removed inside it are
        /// reported only by the ObservableCollection's own change events.
        /// </summary>
        public ObservableCollection<LogicalDiskInfo> LogicalDiskInfoList
        {
            get { return logicalDiskInfoList; }
            set { logicalDiskInfoList = value; RaisePropertyChanged("LogicalDiskInfoList"); }
        }
        #endregion
    }
}
