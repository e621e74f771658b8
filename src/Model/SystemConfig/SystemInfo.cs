/*
 * Aggregates one snapshot of the machine's configuration: power plan, operating system, BIOS,
 * processor, memory and motherboard as single objects, and video cards, display devices, sound
 * playback and capture devices, disk drives, DirectX components and VisualCComponent entries as
 * observable collections. Each setter replaces the whole reference and raises a change for that
 * property name only through RaisePropertyChanged. Changes made inside a child object or
 * collection are not forwarded by this class; they surface only through the child's own
 * notifications.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;

namespace TalnoNor.Model.SystemConfig
{
    public class SystemInfo : ViewModelNotify
    {
        #region ================== Properties =======================

        private PowerScheme powerScheme;
        /// <summary>
        /// Every child property starts as null because the class has no constructor or
        /// initializers, so consumers must check before dereferencing.
        /// </summary>
        public PowerScheme PowerScheme
        {
            get { return powerScheme; }
            set
            {
                powerScheme = value;
                RaisePropertyChanged("PowerScheme");
            }
        }

        private OSInfo osInfo;
        public OSInfo OsInfo
        {
            get { return osInfo; }
            set
            {
                osInfo = value; RaisePropertyChanged("OsInfo");
            }
        }

        /// <summary>
        /// From here on, values sit in private auto-properties rather than plain fields; the
        /// notifying behavior is the same.
        /// </summary>
        private BiosInfo bios { get; set; }
        public BiosInfo Bios
        {
            get { return bios; }
            set { bios = value; RaisePropertyChanged("Bios"); }
        }

        private ProcessorInfo processor { get; set; }
        public ProcessorInfo Processor
        {
            get { return processor; }
            set { processor = value; RaisePropertyChanged("Processor"); }
        }

        private MemoryInfo memory { get; set; }
        public MemoryInfo Memory
        {
            get { return memory; }
            set { memory = value; RaisePropertyChanged("Memory"); }
        }

        private ObservableCollection<VideoCardInfo> videoCardInfoList { get; set; }
        /// <summary>
        /// Replacing the collection raises VideoCardInfoList; Add or Remove on the existing
        /// collection raises only the ObservableCollection's CollectionChanged, not this property's
        /// notification.
        /// </summary>
        public ObservableCollection<VideoCardInfo> VideoCardInfoList
        {
            get { return videoCardInfoList; }
            set { videoCardInfoList = value; RaisePropertyChanged("VideoCardInfoList"); }
        }

        private ObservableCollection<DisplayDevice> displayDeviceList { get; set; }
        public ObservableCollection<DisplayDevice> DisplayDeviceList
        {
            get { return displayDeviceList; }
            set { displayDeviceList = value; RaisePropertyChanged("DisplayDeviceList"); }
        }

        private ObservableCollection<SoundDevice> soundDeviceList { get; set; }
        public ObservableCollection<SoundDevice> SoundDeviceList
        {
            get { return soundDeviceList; }
            set { soundDeviceList = value; RaisePropertyChanged("SoundDeviceList"); }
        }

        private ObservableCollection<SoundCaptureDevice> soundCaptureDeviceList { get; set; }
        public ObservableCollection<SoundCaptureDevice> SoundCaptureDeviceList
        {
            get { return soundCaptureDeviceList; }
            set { soundCaptureDeviceList = value; RaisePropertyChanged("SoundCaptureDeviceList"); }
        }

        private ObservableCollection<DiskDriveInfo> diskDriveInfoList { get; set; }
        public ObservableCollection<DiskDriveInfo> DiskDriveInfoList
        {
            get { return diskDriveInfoList; }
            set { diskDriveInfoList = value; RaisePropertyChanged("DiskDriveInfoList"); }
        }

        private MotherBoardInfo motherBoard { get; set; }
        /// <summary>
        /// A single object, unlike the collection-valued device lists around it.
        /// </summary>
        public MotherBoardInfo MotherBoard
        {
            get { return motherBoard; }
            set { motherBoard = value; RaisePropertyChanged("MotherBoard"); }
        }

        private ObservableCollection<DirectXComponent> directXComponents { get; set; }
        /// <summary>
        /// Each DirectXComponent in this collection has its own flag and message text, so results
        /// must be read per item.
        /// </summary>
        public ObservableCollection<DirectXComponent> DirectXComponents
        {
            get { return directXComponents; }
            set { directXComponents = value; RaisePropertyChanged("DirectXComponents"); }
        }

        private ObservableCollection<VisualCComponent> visualCComponents { get; set; }
        public ObservableCollection<VisualCComponent> VisualCComponents
        {
            get { return visualCComponents; }
            set { visualCComponents = value; RaisePropertyChanged("VisualCComponents"); }
        }
        #endregion
    }
}
