namespace TalnoNor.Model.SystemConfig
{
    /// <summary>
    /// Класс предназначен для хранения информации об алиасах схемы управления электропитанием 
    /// </summary>
    public class PowerAlias : ViewModelNotify
    {
        #region Private свойства
        /// <summary>
        /// Guid is kept as text, not System.Guid. Inside this class the name Guid refers to the
        /// property, so the type would need its full name.
        /// </summary>
        private string guid;
        private string name;
        #endregion


        #region Public поля

        /// <summary>
        /// Guid alias
        /// </summary>
        public string Guid
        {
            get { return this.guid; }
            set
            {
                this.guid = value;
                RaisePropertyChanged("Guid");
            }
        }

        /// <summary>
        /// Имя alias
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
                RaisePropertyChanged("Name");
            }
        }
        #endregion
    }
}
