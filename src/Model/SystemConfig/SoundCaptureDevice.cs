/*
 * Describes one audio capture device through text properties: a description, the driver name,
 * version, language, beta and debug markers, the driver date, and the default sound and voice
 * recording markers. Every value, including the date and the markers, is kept as an unparsed
 * string, and each setter stores it in a private auto-property and raises the change by name
 * through RaisePropertyChanged.
 */
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class SoundCaptureDevice : ViewModelNotify
    {
        #region ================== Properties =======================

        private string description { get; set; }
        public string Description
        {
            get { return description; }
            set { description = value; RaisePropertyChanged("Description"); }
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
        /// Beta and debug markers are plain strings, so no true or false meaning is enforced here.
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

        private string driverDate { get; set; }
        /// <summary>
        /// Date kept verbatim; unlike VideoCardInfo.DriverDateView, no formatted view is derived.
        /// </summary>
        public string DriverDate
        {
            get { return driverDate; }
            set { driverDate = value; RaisePropertyChanged("DriverDate"); }
        }

        private string defaultSoundRecording { get; set; }
        /// <summary>
        /// Both default markers are stored as given, with no validation or conversion.
        /// </summary>
        public string DefaultSoundRecording
        {
            get { return defaultSoundRecording; }
            set { defaultSoundRecording = value; RaisePropertyChanged("DefaultSoundRecording"); }
        }

        private string defaultVoiceRecording { get; set; }
        public string DefaultVoiceRecording
        {
            get { return defaultVoiceRecording; }
            set { defaultVoiceRecording = value; RaisePropertyChanged("DefaultVoiceRecording"); }
        }
        #endregion
    }
}
