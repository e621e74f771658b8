/*
 * Holds processor details as strings (full name, name, core and logical-processor counts, external
 * clock, voltage, current clock speed), a requirements flag and a message text. Each setter stores
 * its value and raises a change by name; CurrentClockSpeedView is computed on read from the
 * clock-speed string, so the CurrentClockSpeed setter raises both names.
 */
using System;
using System.Xml.Serialization;
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class ProcessorInfo : ViewModelNotify
    {
        #region ================== Properties =======================

        private string processorFullName;
        public string ProcessorFullName
        {
            get { return processorFullName; }
            set { processorFullName = value; RaisePropertyChanged("ProcessorFullName"); }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; RaisePropertyChanged("Name"); }
        }

        private string numberOfCores;
        /// <summary>
        /// Counts are kept as text; nothing here parses them.
        /// </summary>
        public string NumberOfCores
        {
            get { return numberOfCores; }
            set { numberOfCores = value; RaisePropertyChanged("NumberOfCores"); }
        }

        private string numberOfLogicalProcessors;
        public string NumberOfLogicalProcessors
        {
            get { return numberOfLogicalProcessors; }
            set { numberOfLogicalProcessors = value; RaisePropertyChanged("NumberOfLogicalProcessors"); }
        }

        private string extClock;
        public string ExtClock
        {
            get { return extClock; }
            set { extClock = value; RaisePropertyChanged("ExtClock"); }
        }

        private string currentVoltage;
        public string CurrentVoltage
        {
            get { return currentVoltage; }
            set { currentVoltage = value; RaisePropertyChanged("CurrentVoltage"); }
        }

        private string currentClockSpeed;
        public string CurrentClockSpeed
        {
            get
            {
                return currentClockSpeed;
            }
            set
            {
                currentClockSpeed = value;
                RaisePropertyChanged("CurrentClockSpeed");
                RaisePropertyChanged("CurrentClockSpeedView");
            }
        }

        public string CurrentClockSpeedView
        {
            get
            {
                double value = 0;
                // A null or non-numeric string leaves value at 0, so the view shows "0"; parsing
                // and formatting both follow the current culture.
                Double.TryParse(currentClockSpeed, out value);
                // Divides by 1000 and keeps at most two decimals, trimming trailing zeros: "3400"
                // gives "3.4" and "2666" gives "2.67" after rounding.
                return string.Format("{0:0.##}", value / 1000);
            }
            // Assigning ignores the value and only re-raises the notification.
            set
            {
                RaisePropertyChanged("CurrentClockSpeedView");
            }
        }

        private bool isMeetsRequirements;
        public bool IsMeetsRequirements
        {
            get { return isMeetsRequirements; }
            set { isMeetsRequirements = value; RaisePropertyChanged("IsMeetsRequirements"); }
        }

        private string wrongText;
        /// <summary>
        /// Message text stored as given; not derived from the other values here.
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
