/*
 * Base class that supplies PropertyChanged and a protected RaisePropertyChanged. The handler is
 * copied to a local first, so the null check and the call use the same delegate.
 */
using System.ComponentModel;

namespace TalnoNor.Model
{
    public class ViewModelNotify: INotifyPropertyChanged
    {
        #region Реализация INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
