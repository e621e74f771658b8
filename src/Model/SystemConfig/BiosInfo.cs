namespace TalnoNor.Model.SystemConfig
{
    using System;

    /// <summary>
    /// Класс информации по BIOSу системы
    /// </summary>
    public class BiosInfo : ViewModelNotify
    {
        /// <summary>
        /// The backing members are private auto-properties rather than fields; the public wrappers
        /// add the change event.
        /// </summary>
        private string caption { get; set; }

        /// <summary>
        /// Описание объекта.
        /// </summary>
        public string Caption
        {
            get { return this.caption; }
            // Raises PropertyChanged on every set, even when the value is unchanged, unlike
            // NetworkNode. The same holds for every setter below.
            set
            {
                this.caption = value;
                // The name passed must match the property name exactly, or bound views will not
                // refresh.
                RaisePropertyChanged("Caption");
            }
        }

        private string manufacturer { get; set; }

        /// <summary>
        /// Данные об изготовителе программного объекта.
        /// </summary>
        public string Manufacturer
        {
            get { return this.manufacturer; }
            set
            {
                this.manufacturer = value;
                RaisePropertyChanged("Manufacturer");
            }
        }

        private string sMBIOSBIOSVersion { get; set; }

        /// <summary>
        /// Version of the BIOS (as reported by SMBIOS).
        /// </summary>
        public string SMBIOSBIOSVersion
        {
            get { return this.sMBIOSBIOSVersion; }
            set
            {
                this.sMBIOSBIOSVersion = value;
                RaisePropertyChanged("SMBIOSBIOSVersion");
            }
        }

        /// <summary>
        /// SMBIOS version parts are kept as text, so no numeric parsing or validation happens here.
        /// </summary>
        private string sMBIOSMajorVersion { get; set; }

        /// <summary>
        /// Main version of the SMBIOS (System Management BIOS) specification that applies to this firmware image.
        /// </summary>
        public string SMBIOSMajorVersion
        {
            get { return this.sMBIOSMajorVersion; }
            set
            {
                this.sMBIOSMajorVersion = value;
                RaisePropertyChanged("SMBIOSMajorVersion");
            }
        }

        private string sMBIOSMinorVersion { get; set; }

        /// <summary>
        /// Revision of the SMBIOS (System Management BIOS) specification that applies to this firmware image.
        /// </summary>
        public string SMBIOSMinorVersion
        {
            get { return this.sMBIOSMinorVersion; }
            set
            {
                this.sMBIOSMinorVersion = value;
                RaisePropertyChanged("SMBIOSMinorVersion");
            }
        }
    }
}
