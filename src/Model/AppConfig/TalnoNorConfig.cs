/*
 * Holds the chosen region, language and useful-links object as bindable properties; each setter
 * stores the value and then raises PropertyChanged with the property's name, even when the new
 * value equals the old one.
 */
namespace TalnoNor.Model.AppConfig
{
    public class TalnoNorConfig : ViewModelNotify
    {
        TalnoNorRegion region;
        string lang;
        UsefulLinks usefulLinks;

        public TalnoNorRegion Region
        {
            get
            {
                return region;
            }
            set
            {
                region = value;
                // The raised name must match the property name exactly, or bound controls will not
                // refresh.
                RaisePropertyChanged("Region");
            }
        }

        public string Lang
        {
            get
            {
                return lang;
            }
            set
            {
                lang = value;
                RaisePropertyChanged("Lang");

            }
        }

        public UsefulLinks UsefulLinks
        {
            get
            {
                return usefulLinks;
            }
            set
            {
                usefulLinks = value;
                RaisePropertyChanged("UsefulLinks");
            }
        }
    }

}
