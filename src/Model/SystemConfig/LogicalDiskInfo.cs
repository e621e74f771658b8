/*
 * Describes one logical drive or volume as notifying properties: names and identifiers, a
 * compression flag, numeric drive and media type codes, the file system, free and total space in
 * bytes with derived whole-gigabyte views, the volume label and serial, and a message text. Each
 * setter stores into a private backing member and reports the change by name through
 * RaisePropertyChanged, while the two View properties are computed on read.
 */
using System;
using System.IO;
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class LogicalDiskInfo : ViewModelNotify
    {
        #region ================== Properties =======================

        private string driveName { get; set; }
        public string DriveName
        {
            get { return driveName; }
            set { driveName = value; RaisePropertyChanged("DriveName"); }
        }
        

        private string deviceId { get; set; }
        public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; RaisePropertyChanged("DeviceId"); }
        }

        private bool driveCompressed { get; set; }
        public bool DriveCompressed
        {
            get { return driveCompressed; }
            set { driveCompressed = value; RaisePropertyChanged("DriveCompressed"); }
        }

        private int driveType { get; set; }
        /// <summary>
        /// Stored as a raw integer code; nothing in this class maps it to a name.
        /// </summary>
        public int DriveType
        {
            get { return driveType; }
            set { driveType = value; RaisePropertyChanged("DriveType"); }
        }

        private string fileSystem { get; set; }
        public string FileSystem
        {
            get { return fileSystem; }
            set { fileSystem = value; RaisePropertyChanged("FileSystem"); }
        }

        private Int64 freeSpace { get; set; }
        public Int64 FreeSpace
        {
            get { return freeSpace; }
            // Also raises FreeSpaceView, because that getter reads freeSpace directly.
            set { freeSpace = value; RaisePropertyChanged("FreeSpace"); RaisePropertyChanged("FreeSpaceView"); }
        }
        public Int64 FreeSpaceView
        {
            // Truncates at each of the three divisions, so anything below 1,073,741,824 bytes
            // shows as 0: 1,073,741,823 becomes 1,048,575, then 1,023, then 0.
            get { return freeSpace / 1024 / 1024 / 1024; }
            // Ignores the assigned value and only re-raises the notification.
            set { RaisePropertyChanged("FreeSpaceView"); }
        }

        private Int64 totalSpace { get; set; }
        public Int64 TotalSpace
        {
            get { return totalSpace; }
            set { totalSpace = value; RaisePropertyChanged("TotalSpace"); RaisePropertyChanged("TotalSpaceView"); }
        }
        public Int64 TotalSpaceView
        {
            // Same whole-gigabyte truncation as FreeSpaceView, applied to totalSpace.
            get { return totalSpace / 1024 / 1024 / 1024; }
            set { RaisePropertyChanged("TotalSpaceView"); }
        }

        private int driveMediaType { get; set; }
        public int DriveMediaType
        {
            get { return driveMediaType; }
            set { driveMediaType = value; RaisePropertyChanged("DriveMediaType"); }
        }

        private string volumeName { get; set; }
        public string VolumeName
        {
            get { return volumeName; }
            set { volumeName = value; RaisePropertyChanged("VolumeName"); }
        }

        private string volumeSerial { get; set; }
        public string VolumeSerial
        {
            get { return volumeSerial; }
            set { volumeSerial = value; RaisePropertyChanged("VolumeSerial"); }
        }

        private string wrongText;
        /// <summary>
        /// Message text stored as given; this class never derives it from the space or type values.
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
