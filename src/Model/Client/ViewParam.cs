/*
 * Holds the state the main view binds to while a check runs: the message text, info-block icon,
 * extra button, alignment, progress value and mode, a process type and a NetDiagTemer string. Each
 * setter stores the value and raises PropertyChanged under the property's name. Logging.LogAction
 * writes its text, with any outer square brackets stripped, into Message, which is how log
 * messages reach the screen.
 */
using System;
using System.Windows;

namespace TalnoNor.Model.Client
{
    public class ViewParam : ViewModelNotify
    {
        InfoBlockIcon infoBlock;
        InfoBlockAdditionalButton additionalButton;
        private string message;
        private string netDiagTemer;
        private double progressValue;
        private bool progressIsIndeterminate;
        HorizontalAlignment infoBlockHorizontalAlignment;
        ProcessType processType;

        public ProcessType ProcessType
        {
            get
            {
                return processType;
            }
            set
            {
                processType = value;
                RaisePropertyChanged("ProcessType");
            }
        }

        public InfoBlockIcon InfoBlock
        {
            get
            {
                return infoBlock;
            }
            set
            {
                infoBlock = value;
                RaisePropertyChanged("InfoBlock");

            }
        }
        public InfoBlockAdditionalButton AdditionalButton
        {
            get
            {
                return additionalButton;
            }
            set
            {
                additionalButton = value;
                RaisePropertyChanged("AdditionalButton");
            }
        }

        public HorizontalAlignment InfoBlockHorizontalAlignment
        {
            get
            {
                return infoBlockHorizontalAlignment;
            }
            set
            {
                infoBlockHorizontalAlignment = value;
                RaisePropertyChanged("InfoBlockHorizontalAlignment");
            }
        }


        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
                RaisePropertyChanged("Message");
            }
        }

        public string NetDiagTemer
        {
            get
            {
                return netDiagTemer;
            }
            set
            {
                netDiagTemer = value;
                RaisePropertyChanged("NetDiagTemer");
            }
        }

        /// <summary>
        /// The value is stored as given with no clamping, so callers must keep it within whatever
        /// range the bound control expects.
        /// </summary>
        public double ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                progressValue = value;
                RaisePropertyChanged("ProgressValue");
            }
        }
        public bool ProgressIsIndeterminate
        {
            get
            {
                return progressIsIndeterminate;
            }
            set
            {
                progressIsIndeterminate = value;
                RaisePropertyChanged("ProgressIsIndeterminate");
            }
        }


        /// <summary>
        /// The constructor attaches a handler to the static LocalizationManager.LanguageChanged
        /// event, so each new instance adds one more subscriber that runs on every language change.
        /// </summary>
        public ViewParam()
        {
            //определение значений по умолчанию
            TalnoNor.Localization.LocalizationManager.LanguageChanged += new EventHandler(LocalizationManager_LanguageChanged);
            // Defaults go through the setters, so each one raises PropertyChanged during
            // construction. Fields not set here keep their language defaults: Message is null,
            // ProgressValue is 0 and ProcessType holds its enum's zero value.
            AdditionalButton = InfoBlockAdditionalButton.Collapsed;
            InfoBlock = InfoBlockIcon.Info;
            InfoBlockHorizontalAlignment = HorizontalAlignment.Left;
        }

        /// <summary>
        /// Raises a change for Message without altering its text, so bindings re-read it after a
        /// language change; the other properties are not refreshed.
        /// </summary>
        void LocalizationManager_LanguageChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged("Message");
        }
    }
}
