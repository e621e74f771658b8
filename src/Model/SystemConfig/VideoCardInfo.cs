/*
 * Holds one video adapter's details: name, processor, status, driver date and version, video mode,
 * memory in bytes, an up-to-date flag, a requirements flag and a message text. Two values are
 * computed on read: DriverDateView reformats the raw driver date string, and CardMemoryView gives
 * whole megabytes. The setters of their sources raise both notifications so listeners re-read
 * them.
 */
using System;
using System.Globalization;

namespace TalnoNor.Model.SystemConfig
{
    public class VideoCardInfo : ViewModelNotify
    {
        #region ================== Properties =======================

        private string cardName;
        public string CardName
        {
            get { return cardName; }
            set { cardName = value; RaisePropertyChanged("CardName"); }
        }

        private string videoProcessor;
        public string VideoProcessor
        {
            get { return videoProcessor; }
            set { videoProcessor = value; RaisePropertyChanged("VideoProcessor"); }
        }

        private string status;
        public string Status
        {
            get { return status; }
            set { status = value; RaisePropertyChanged("Status"); }
        }

        private string driverDate;
        public string DriverDate
        {
            get 
            {
                return driverDate; 
            }
            set
            {
                driverDate = value; RaisePropertyChanged("DriverDate");
                RaisePropertyChanged("DriverDateView"); 
            }
        }
        public string DriverDateView
        {
            get
            {
                // The default DateTime only serves as the out argument; it is never returned.
                DateTime dateTime = new DateTime();
                try
                {
                    // Only the text before the first dot is parsed; a null driverDate makes Split
                    // throw, and the catch turns that into an empty result.
                    var words = driverDate.Split('.');
                    if (words != null && words.Length > 0)
                    {
                        // Needs exactly 14 digits in year, month, day, hour, minute, second order
                        // under the invariant culture; anything else gives an empty string.
                        if (DateTime.TryParseExact(words[0], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                        {
                            // Output starts with a space and wraps day.month.year in parentheses;
                            // the dots in the pattern are literal characters.
                            return string.Format(" ({0})", dateTime.ToString("dd.MM.yyyy"));
                        }
                    }
                }
                catch (Exception)
                {
                }
                return string.Empty;
            }
            set
            {
                RaisePropertyChanged("DriverDateView");
            }
        }

        private string videoModeDescription;
        public string VideoModeDescription
        {
            get { return videoModeDescription; }
            set { videoModeDescription = value; RaisePropertyChanged("VideoModeDescription"); }
        }

        private string driverVersion;
        public string DriverVersion
        {
            get { return driverVersion; }
            set { driverVersion = value; RaisePropertyChanged("DriverVersion"); }
        }

        private bool isActualVersion;
        /// <summary>
        /// Stored as given; nothing here compares DriverVersion to decide it.
        /// </summary>
        public bool IsActualVersion
        {
            get { return isActualVersion; }
            set { isActualVersion = value; RaisePropertyChanged("IsActualVersion"); }
        }

        private Int64 cardMemory;
        public Int64 CardMemory
        {
            get { return cardMemory; }
            set { cardMemory = value; RaisePropertyChanged("CardMemory"); RaisePropertyChanged("CardMemoryView"); }
        }
        public Int64 CardMemoryView
        {
            // Two truncating divisions: 2,147,483,648 bytes gives 2,097,152, then 2,048.
            get { return cardMemory / 1024 / 1024; }
            // Ignores the assigned value and only re-raises the notification.
            set { RaisePropertyChanged("CardMemoryView"); }
        }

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
