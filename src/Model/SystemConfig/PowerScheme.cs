/*
 * Represents the active power plan through an alias object and a raw response string. View turns
 * the alias name into a localized label by substring match, while ToString gives a fixed English
 * token by exact match and falls back to the raw response; both check for a null Alias or Name and
 * swallow exceptions. Setting Alias or ActiveSchemeResponse also raises View so listeners re-read
 * it.
 */
using System;
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class PowerScheme : ViewModelNotify
    {
        #region ================== Variables ========================
        private PowerAlias alias;
        #endregion

        #region ================== Properties =======================

        public PowerAlias Alias
        {
            get { return alias; }
            set
            {
                alias = value;
                RaisePropertyChanged("Alias");
                RaisePropertyChanged("View");
            }
        }

        private string activeSchemeResponse;
        public string ActiveSchemeResponse
        {
            get { return activeSchemeResponse; }
            set
            {
                activeSchemeResponse = value;
                RaisePropertyChanged("ActiveSchemeResponse");
                RaisePropertyChanged("View");
            }
        }

        /// <summary>
        /// Scratch storage for the getter only; it is overwritten on every read.
        /// </summary>
        private string view;
        public string View
        {
            get
            {
                view = string.Empty;
                try
                {
                    // Substring tests run in order, so a name containing several markers takes the
                    // first matching branch; SCHEME_MIN maps to the high-performance label and
                    // SCHEME_MAX to the power-saver label.
                    if (Alias != null && Alias.Name != null && Alias.Name.Contains("SCHEME_MIN"))
                    {
                        view = Localization.LocalizationManager.GetLocalizedString("Message_FormViewer_PowerPlanHighPerformance");
                    }
                    else if (Alias != null && Alias.Name != null && Alias.Name.Contains("SCHEME_BALANCED"))
                    {
                        view = Localization.LocalizationManager.GetLocalizedString("Message_FormViewer_Balanced");
                    }
                    else if (Alias != null && Alias.Name != null && Alias.Name.Contains("SCHEME_MAX"))
                    {
                        view = Localization.LocalizationManager.GetLocalizedString("Message_FormViewer_PowerSaver");
                    }
                    else
                    {
                        // Any other or missing name, including a null Alias, shows the literal
                        // text "unknown".
                        view = "unknown";
                    }
                }
                catch (Exception)
                {
                    // An exception during the lookup, such as one from the localization call,
                    // becomes the literal "error".
                    view = "error";
                }
                return view;
            }
            set
            {
                RaisePropertyChanged("View");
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


        #region ================== Converter ========================

        public override string ToString()
        {
            string powerSchemeView = string.Empty;
            try
            {
                // Exact comparison, unlike the substring test in View: a name such as SCHEME_MIN_X
                // gets the high-performance label from View but falls through to
                // ActiveSchemeResponse here.
                if (Alias != null && Alias.Name != null && Alias.Name.Equals("SCHEME_MIN"))
                {
                    powerSchemeView = "HighPerformance";
                }
                else if (Alias != null && Alias.Name != null && Alias.Name.Equals("SCHEME_BALANCED"))
                {
                    powerSchemeView = "Balanced";
                }
                else if (Alias != null && Alias.Name != null && Alias.Name.Equals("SCHEME_MAX"))
                {
                    powerSchemeView = "PowerSaver";
                }
                else if (!string.IsNullOrEmpty(ActiveSchemeResponse))
                {
                    // Used only when no alias name matches exactly; with a null or empty response
                    // the method returns an empty string.
                    powerSchemeView = ActiveSchemeResponse;
                }
            }
            catch (Exception)
            {
            }
            return powerSchemeView;
        }

        #endregion

    }
}
