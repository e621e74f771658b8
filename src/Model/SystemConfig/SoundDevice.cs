/*
 * Describes one audio playback device: a description, hardware, manufacturer and product
 * identifiers, a device type, a full set of driver facts (name, version, language, beta, debug,
 * WHQL logo, date, provider), the hardware acceleration level, and the default sound and voice
 * playback markers. All values are strings stored in private auto-properties named in lower camel
 * case; each setter writes the value and raises the change by name through RaisePropertyChanged.
 * Nothing is computed, and unlike most classes here it carries no requirements flag or message
 * text.
 */
using System;
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class SoundDevice : ViewModelNotify
    {
        #region ================== Properties =======================

        private string description { get; set; }
        public string Description
        {
            get { return description; }
            set { description = value; RaisePropertyChanged("Description"); }
        }

        private string hardwareID { get; set; }
        /// <summary>
        /// Identifiers are kept as text exactly as received; no parsing or normalization happens
        /// here.
        /// </summary>
        public string HardwareID
        {
            get { return hardwareID; }
            set { hardwareID = value; RaisePropertyChanged("HardwareID"); }
        }

        private string manufacturerID { get; set; }
        public string ManufacturerID
        {
            get { return manufacturerID; }
            set { manufacturerID = value; RaisePropertyChanged("ManufacturerID"); }
        }

        private string productID { get; set; }
        public string ProductID
        {
            get { return productID; }
            set { productID = value; RaisePropertyChanged("ProductID"); }
        }

        private string type { get; set; }
        /// <summary>
        /// Type is free text, not an enum, so any value is accepted.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; RaisePropertyChanged("Type"); }
        }

        private string driverName { get; set; }
        public string DriverName
        {
            get { return driverName; }
            set { driverName = value; RaisePropertyChanged("DriverName"); }
        }

        private string driverVersion { get; set; }
        public string DriverVersion
        {
            get { return driverVersion; }
            set { driverVersion = value; RaisePropertyChanged("DriverVersion"); }
        }

        private string driverLanguage { get; set; }
        public string DriverLanguage
        {
            get { return driverLanguage; }
            set { driverLanguage = value; RaisePropertyChanged("DriverLanguage"); }
        }

        private string driverBeta { get; set; }
        /// <summary>
        /// Beta, debug and WHQL-logo values are strings, so any true or false meaning is left to
        /// whoever reads them.
        /// </summary>
        public string DriverBeta
        {
            get { return driverBeta; }
            set { driverBeta = value; RaisePropertyChanged("DriverBeta"); }
        }

        private string driverDebug { get; set; }
        public string DriverDebug
        {
            get { return driverDebug; }
            set { driverDebug = value; RaisePropertyChanged("DriverDebug"); }
        }

        private string driverWHQLLogo { get; set; }
        public string DriverWHQLLogo
        {
            get { return driverWHQLLogo; }
            set { driverWHQLLogo = value; RaisePropertyChanged("DriverWHQLLogo"); }
        }

        private string driverDate { get; set; }
        /// <summary>
        /// Driver date is kept verbatim, with no derived display view.
        /// </summary>
        public string DriverDate
        {
            get { return driverDate; }
            set { driverDate = value; RaisePropertyChanged("DriverDate"); }
        }

        private string driverProvider { get; set; }
        public string DriverProvider
        {
            get { return driverProvider; }
            set { driverProvider = value; RaisePropertyChanged("DriverProvider"); }
        }

        private string hwAccelLevel { get; set; }
        /// <summary>
        /// Acceleration level is stored as text; no range is checked.
        /// </summary>
        public string HwAccelLevel
        {
            get { return hwAccelLevel; }
            set { hwAccelLevel = value; RaisePropertyChanged("HwAccelLevel"); }
        }

        private string defaultSoundPlayback { get; set; }
        /// <summary>
        /// Playback default markers are stored as given, mirroring the recording markers on
        /// SoundCaptureDevice.
        /// </summary>
        public string DefaultSoundPlayback
        {
            get { return defaultSoundPlayback; }
            set { defaultSoundPlayback = value; RaisePropertyChanged("DefaultSoundPlayback"); }
        }

        private string defaultVoicePlayback { get; set; }
        public string DefaultVoicePlayback
        {
            get { return defaultVoicePlayback; }
            set { defaultVoicePlayback = value; RaisePropertyChanged("DefaultVoicePlayback"); }
        }
        #endregion
    }
}
