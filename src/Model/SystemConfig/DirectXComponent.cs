/*
 * Holds one DirectX-related entry as notifying properties: a version string, a flag and a message
 * text, each announced through the inherited RaisePropertyChanged when set, plus a list of file
 * names.
 */
using System.Windows;

namespace TalnoNor.Model.SystemConfig
{
    public class DirectXComponent : ViewModelNotify
    {
        #region ================== Variables ========================

        private string directXVersion;
        private bool isEtalonVersion;
        private string wrongText;

        #endregion

        #region ================== Properties =======================

        public string DirectXVersion
        {
            get { return directXVersion; }
            set
            {
                directXVersion = value;
                RaisePropertyChanged("DirectXVersion");
            }
        }

        public bool IsEtalonVersion
        {
            get { return isEtalonVersion; }
            set
            {
                isEtalonVersion = value;
                RaisePropertyChanged("IsEtalonVersion");
            }
        }

        /// <summary>
        /// Plain auto-property: replacing the list raises no notification, so listeners only hear
        /// about changes made inside the ObservableCollection itself.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> FilesList { get; set; }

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
