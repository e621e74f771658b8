/*
 * Holds one display adapter entry as text, one string property per report field, and each setter
 * notifies through ViewModelNotify. DxDiagManager.GetDisplayDevices fills every property from the
 * same-named child element of a DisplayDevice node in the dxdiag XML report, so a property stays
 * null when its element is absent.
 */
namespace TalnoNor.Model.SystemConfig
{
    /// <summary>
    /// Класс информации по устройству вывода графической информации
    /// </summary>
    public class DisplayDevice: ViewModelNotify
    {
        #region Private свойста

        /// <summary>
        /// Values live in private auto-properties rather than fields. In this class only the public
        /// wrappers below read or write them, so every change passes through a notifying setter.
        /// </summary>
        private string cardName { get; set; }

        private string manufacturer { get; set; }

        private string chipType { get; set; }

        private string dACType { get; set; }

        private string deviceKey { get; set; }

        private string displayMemory { get; set; }

        private string currentMode { get; set; }

        private string monitorName { get; set; }

        private string monitorModel { get; set; }

        private string monitorId { get; set; }

        private string nativeMode { get; set; }

        private string outputType { get; set; }

        private string monitorMaxRes { get; set; }

        private string driverName { get; set; }

        private string driverFileVersion { get; set; }

        private string driverVersion { get; set; }

        private string driverLanguage { get; set; }

        private string dDIVersion { get; set; }

        private string driverModel { get; set; }

        private string driverDate { get; set; }

        private string deviceIdentifier { get; set; }

        private string d3D9Overlay { get; set; }

        private string dXVAHD { get; set; }

        private string dDrawStatus { get; set; }

        private string d3DStatus { get; set; }

        private string aGPStatus { get; set; }
        #endregion
        
        #region Public Поля
        
        /// <summary>
        /// Имя видеокарты
        /// </summary>
        public string CardName
        {
            // Getters return the stored text unchanged; there is no default, so an unfilled value
            // reads as null.
            get { return this.cardName; }

            // Each setter here raises PropertyChanged on every assignment, even when the new text
            // equals the old one.
            set
            {
                this.cardName = value;
                // The string passed must match the property name exactly, or bound views will not
                // refresh this value.
                RaisePropertyChanged("CardName");
            }
        }

        /// <summary>
        /// Производитель
        /// </summary>
        public string Manufacturer
        {
            // Copied from the adapter's Manufacturer element, independent of the monitor fields
            // below.
            get { return this.manufacturer; }
            set
            {
                this.manufacturer = value;
                RaisePropertyChanged("Manufacturer");
            }
        }

        /// <summary>
        /// Тип чипа
        /// </summary>
        public string ChipType
        {
            get { return this.chipType; }
            set
            {
                this.chipType = value;
                RaisePropertyChanged("ChipType");
            }
        }

        /// <summary>
        /// Тип ЦАП
        /// </summary>
        public string DACType
        {
            get { return this.dACType; }
            set
            {
                this.dACType = value;
                RaisePropertyChanged("DACType");
            }
        }

        /// <summary>
        /// Ключ устройства
        /// </summary>
        public string DeviceKey
        {
            // A plain string from the report; no registry or device lookup happens here.
            get { return this.deviceKey; }
            set
            {
                this.deviceKey = value;
                RaisePropertyChanged("DeviceKey");
            }
        }

        /// <summary>
        /// Объем видеопамяти
        /// </summary>
        public string DisplayMemory
        {
            // Kept as the report's text, not a number, so any size comparison needs parsing first.
            get { return this.displayMemory; }
            set
            {
                this.displayMemory = value;
                RaisePropertyChanged("DisplayMemory");
            }
        }

        /// <summary>
        /// Текущее разрешение
        /// </summary>
        public string CurrentMode
        {
            // Stored as reported; no width, height or refresh rate is extracted from it.
            get { return this.currentMode; }
            set
            {
                this.currentMode = value;
                RaisePropertyChanged("CurrentMode");
            }
        }

        /// <summary>
        /// Имя монитора
        /// </summary>
        public string MonitorName
        {
            get { return this.monitorName; }
            set
            {
                this.monitorName = value;
                RaisePropertyChanged("MonitorName");
            }
        }

        /// <summary>
        /// Модель монитора
        /// </summary>
        public string MonitorModel
        {
            get { return this.monitorModel; }
            set
            {
                this.monitorModel = value;
                RaisePropertyChanged("MonitorModel");
            }
        }

        /// <summary>
        /// Идентификатор монитора
        /// </summary>
        public string MonitorId
        {
            // Stored as reported; nothing here validates it or links it to MonitorName or
            // MonitorModel.
            get { return this.monitorId; }
            set
            {
                this.monitorId = value;
                RaisePropertyChanged("MonitorId");
            }
        }

        /// <summary>
        /// Родное разрешение
        /// </summary>
        public string NativeMode
        {
            // Like CurrentMode and MonitorMaxRes, this is text with no parsed resolution.
            get { return this.nativeMode; }
            set
            {
                this.nativeMode = value;
                RaisePropertyChanged("NativeMode");
            }
        }

        /// <summary>
        /// Тип выходного сигнала
        /// </summary>
        public string OutputType
        {
            get { return this.outputType; }
            set
            {
                this.outputType = value;
                RaisePropertyChanged("OutputType");
            }
        }

        /// <summary>
        /// Максимальное разрешение монитора
        /// </summary>
        public string MonitorMaxRes
        {
            get { return this.monitorMaxRes; }
            set
            {
                this.monitorMaxRes = value;
                RaisePropertyChanged("MonitorMaxRes");
            }
        }

        /// <summary>
        /// Имя драйвера
        /// </summary>
        public string DriverName
        {
            get { return this.driverName; }
            set
            {
                this.driverName = value;
                RaisePropertyChanged("DriverName");
            }
        }

        /// <summary>
        /// Версия файла драйвера
        /// </summary>
        public string DriverFileVersion
        {
            // DriverFileVersion and DriverVersion come from separate report elements and are
            // stored independently; neither is parsed into a Version.
            get { return this.driverFileVersion; }
            set
            {
                this.driverFileVersion = value;
                RaisePropertyChanged("DriverFileVersion");
            }
        }

        /// <summary>
        /// Версия драйвера
        /// </summary>
        public string DriverVersion
        {
            get { return this.driverVersion; }
            set
            {
                this.driverVersion = value;
                RaisePropertyChanged("DriverVersion");
            }
        }

        /// <summary>
        /// Язык драйвера
        /// </summary>
        public string DriverLanguage
        {
            get { return this.driverLanguage; }
            set
            {
                this.driverLanguage = value;
                RaisePropertyChanged("DriverLanguage");
            }
        }

        /// <summary>
        /// Версия DDI драйвера
        /// </summary>
        public string DDIVersion
        {
            // Text as reported; no comparison or ordering of versions is done in this class.
            get { return this.dDIVersion; }
            set
            {
                this.dDIVersion = value;
                RaisePropertyChanged("DDIVersion");
            }
        }

        /// <summary>
        /// Модель драйвера
        /// </summary>
        public string DriverModel
        {
            get { return this.driverModel; }
            set
            {
                this.driverModel = value;
                RaisePropertyChanged("DriverModel");
            }
        }

        /// <summary>
        /// Дата драйвера
        /// </summary>
        public string DriverDate
        {
            // Text rather than a DateTime, so no culture-dependent parsing happens here, and
            // sorting by it compares strings.
            get { return this.driverDate; }
            set
            {
                this.driverDate = value;
                RaisePropertyChanged("DriverDate");
            }
        }

        /// <summary>
        /// Идентификатор устройства
        /// </summary>
        public string DeviceIdentifier
        {
            get { return this.deviceIdentifier; }
            set
            {
                this.deviceIdentifier = value;
                RaisePropertyChanged("DeviceIdentifier");
            }
        }

        /// <summary>
        /// Наложение D3D9 поддерживается
        /// </summary>
        public string D3D9Overlay
        {
            // D3D9Overlay, DXVAHD, DDrawStatus, D3DStatus and AGPStatus are strings, not bools, so
            // consumers compare the report's wording rather than a flag.
            get { return this.d3D9Overlay; }
            set
            {
                this.d3D9Overlay = value;
                RaisePropertyChanged("D3D9Overlay");
            }
        }

        /// <summary>
        /// DXVA-HD поддерживается
        /// </summary>
        public string DXVAHD
        {
            get { return this.dXVAHD; }
            set
            {
                this.dXVAHD = value;
                RaisePropertyChanged("DXVAHD");
            }
        }

        /// <summary>
        /// Маркер - ускорение драйвера DirectX включено
        /// </summary>
        public string DDrawStatus
        {
            get { return this.dDrawStatus; }
            set
            {
                this.dDrawStatus = value;
                RaisePropertyChanged("DDrawStatus");
            }
        }

        /// <summary>
        /// Ускорение DirectX 9.0 включено
        /// </summary>
        public string D3DStatus
        {
            get { return this.d3DStatus; }
            set
            {
                this.d3DStatus = value;
                RaisePropertyChanged("D3DStatus");
            }
        }

        /// <summary>
        /// Ускорение AGP включено
        /// </summary>
        public string AGPStatus
        {
            // Last of the mapped fields; the report's AGPStatus element fills it like all the
            // others.
            get { return this.aGPStatus; }
            set
            {
                this.aGPStatus = value;
                RaisePropertyChanged("AGPStatus");
            }
        }
        #endregion
    }
}
