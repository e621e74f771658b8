/*
 * Collects display, sound playback and sound capture device details by running dxdiag.exe once and
 * caching its XML report in a static field. Child elements of the matching report nodes are mapped
 * onto DisplayDevice, SoundDevice and SoundCaptureDevice objects. Each of the three public methods
 * fills the cache through GetDxdiagXml only when it is empty and no run has failed, then parses
 * the cached text, so normally only the first call pays for the external process. A failed run
 * sets IsExeption and ExeptionMessage. Every failure is appended to a log file beside the
 * executable, and each method still returns a collection that may be empty or partial.
 */
namespace TalnoNor.Model.SystemConfig
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Xml;
    using System.Diagnostics;

    using TalnoNor.Localization;

    /// <summary>
    /// Класс для сбора информации о DirectX и видеоадаптерах
    /// </summary>
    public class DxDiagManager
    {
        #region Public поля

        /// <summary>
        /// Поле описания ошибки
        /// </summary>
        public static string ExeptionMessage;

        /// <summary>
        /// Признак наличия ошибки
        /// </summary>
        public static bool IsExeption = false;

        /// <summary>
        /// XML c информацией о  DirectX
        /// </summary>
        private static string dxDiagData;
        #endregion

        #region Public Method

        /// <summary>
        /// Метод получения информации об установленных мониторах(видеодевайсах)
        /// </summary>
        /// <returns>Коллекция информации но мониторах</returns>
        public static ObservableCollection<DisplayDevice> GetDisplayDevices()
        {
            // Created before the try so it is returned even when loading or parsing fails; devices
            // added before a failure remain in it.
            ObservableCollection<DisplayDevice> devices = new ObservableCollection<DisplayDevice>(); 
            try
            {
                var doc = new XmlDocument();
                // Without a resolver, external resources such as DTDs referenced by the report are
                // not fetched during loading.
                doc.XmlResolver = null;
                // Runs dxdiag only when nothing is cached and no earlier run failed. Once
                // IsExeption is set, all three methods parse the cached text instead of retrying.
                if (string.IsNullOrEmpty(dxDiagData) && !IsExeption)
                {
                    dxDiagData = GetDxdiagXml();
                }
                // When no report was obtained, LoadXml throws on the missing text. The catch below
                // logs it and the caller gets an empty collection.
                doc.LoadXml(dxDiagData);

                if (doc.DocumentElement != null)
                {
                    // The leading // matches a DxDiag element at any depth; each DisplayDevice
                    // under its DisplayDevices child yields one entry, in document order.
                    var nodes = doc.SelectNodes("//DxDiag/DisplayDevices/DisplayDevice");
                    if (nodes != null)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            var device = new DisplayDevice();

                            // SelectSingleNode takes the first child with this name. Its text is
                            // copied only when present, so an absent element leaves the property
                            // null.
                            var n = node.SelectSingleNode("CardName");
                            if (n != null)
                            {
                                device.CardName = n.InnerText;
                            }
                            n = node.SelectSingleNode("Manufacturer");
                            if (n != null)
                            {
                                device.Manufacturer = n.InnerText;
                            }
                            n = node.SelectSingleNode("ChipType");
                            if (n != null)
                            {
                                device.ChipType = n.InnerText;
                            }
                            n = node.SelectSingleNode("DACType");
                            if (n != null)
                            {
                                device.DACType = n.InnerText;
                            }
                            n = node.SelectSingleNode("DeviceKey");
                            if (n != null)
                            {
                                device.DeviceKey = n.InnerText;
                            }
                            n = node.SelectSingleNode("DisplayMemory");
                            if (n != null)
                            {
                                device.DisplayMemory = n.InnerText;
                            }
                            n = node.SelectSingleNode("CurrentMode");
                            if (n != null)
                            {
                                device.CurrentMode = n.InnerText;
                            }
                            n = node.SelectSingleNode("MonitorName");
                            if (n != null)
                            {
                                device.MonitorName = n.InnerText;
                            }
                            n = node.SelectSingleNode("MonitorModel");
                            if (n != null)
                            {
                                device.MonitorModel = n.InnerText;
                            }
                            n = node.SelectSingleNode("MonitorId");
                            if (n != null)
                            {
                                device.MonitorId = n.InnerText;
                            }
                            n = node.SelectSingleNode("NativeMode");
                            if (n != null)
                            {
                                device.NativeMode = n.InnerText;
                            }
                            n = node.SelectSingleNode("OutputType");
                            if (n != null)
                            {
                                device.OutputType = n.InnerText;
                            }
                            n = node.SelectSingleNode("MonitorMaxRes");
                            if (n != null)
                            {
                                device.MonitorMaxRes = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverName");
                            if (n != null)
                            {
                                device.DriverName = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverFileVersion");
                            if (n != null)
                            {
                                device.DriverFileVersion = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverVersion");
                            if (n != null)
                            {
                                device.DriverVersion = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverLanguage");
                            if (n != null)
                            {
                                device.DriverLanguage = n.InnerText;
                            }
                            n = node.SelectSingleNode("DDIVersion");
                            if (n != null)
                            {
                                device.DDIVersion = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverModel");
                            if (n != null)
                            {
                                device.DriverModel = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverDate");
                            if (n != null)
                            {
                                device.DriverDate = n.InnerText;
                            }
                            n = node.SelectSingleNode("DeviceIdentifier");
                            if (n != null)
                            {
                                device.DeviceIdentifier = n.InnerText;
                            }
                            n = node.SelectSingleNode("D3D9Overlay");
                            if (n != null)
                            {
                                device.D3D9Overlay = n.InnerText;
                            }
                            n = node.SelectSingleNode("DXVAHD");
                            if (n != null)
                            {
                                device.DXVAHD = n.InnerText;
                            }
                            n = node.SelectSingleNode("DDrawStatus");
                            if (n != null)
                            {
                                device.DDrawStatus = n.InnerText;
                            }
                            n = node.SelectSingleNode("D3DStatus");
                            if (n != null)
                            {
                                device.D3DStatus = n.InnerText;
                            }
                            n = node.SelectSingleNode("AGPStatus");
                            if (n != null)
                            {
                                device.AGPStatus = n.InnerText;
                            }

                            // Added only after every field is read, so an exception partway
                            // through a device drops that device but keeps the earlier ones.
                            devices.Add(device);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Appends to TalnoNorError.log next to the executable: local time, a context
                // message, then the exception message and stack trace joined by '|', one entry per
                // line. The file is created if absent. If writing the log itself fails, the
                // entry is skipped.
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о мониторах: {1}" + Environment.NewLine, DateTime.Now.ToString(), ex.Message + "|" + ex.StackTrace));
                }
                catch (Exception) { }
            }
            // Never null: a fresh collection on each call, empty when nothing could be read.
            return devices;
        }

        /// <summary>
        /// Метод получения информации об установленных звуковых устройствах воспроизведения
        /// </summary>
        /// <returns>Коллекция информации об устройствах</returns>
        public static ObservableCollection<SoundDevice> GetSoundDevices()
        {
            // Same cache, load and error handling as GetDisplayDevices; only the XPath and the
            // mapped fields differ.
            ObservableCollection<SoundDevice> devices = new ObservableCollection<SoundDevice>();
            try
            {
                var doc = new XmlDocument();
                doc.XmlResolver = null;
                if (string.IsNullOrEmpty(dxDiagData) && !IsExeption)
                {
                    dxDiagData = GetDxdiagXml();
                }
                doc.LoadXml(dxDiagData);

                if (doc.DocumentElement != null)
                {
                    // Playback devices come from the SoundDevices list under the DirectSound
                    // element; GetSoundCaptureDevices reads the sibling SoundCaptureDevices list.
                    var nodes = doc.SelectNodes("//DxDiag/DirectSound/SoundDevices/SoundDevice");
                    if (nodes != null)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            var device = new SoundDevice();

                            var n = node.SelectSingleNode("Description");
                            if (n != null)
                            {
                                device.Description = n.InnerText;
                            }
                            n = node.SelectSingleNode("HardwareID");
                            if (n != null)
                            {
                                device.HardwareID = n.InnerText;
                            }
                            n = node.SelectSingleNode("ManufacturerID");
                            if (n != null)
                            {
                                device.ManufacturerID = n.InnerText;
                            }
                            n = node.SelectSingleNode("ProductID");
                            if (n != null)
                            {
                                device.ProductID = n.InnerText;
                            }
                            n = node.SelectSingleNode("Type");
                            if (n != null)
                            {
                                device.Type = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverName");
                            if (n != null)
                            {
                                device.DriverName = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverVersion");
                            if (n != null)
                            {
                                device.DriverVersion = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverLanguage");
                            if (n != null)
                            {
                                device.DriverLanguage = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverBeta");
                            if (n != null)
                            {
                                device.DriverBeta = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverDebug");
                            if (n != null)
                            {
                                device.DriverDebug = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverWHQLLogo");
                            if (n != null)
                            {
                                device.DriverWHQLLogo = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverDate");
                            if (n != null)
                            {
                                device.DriverDate = n.InnerText;
                            }
                            n = node.SelectSingleNode("HardwareID");
                            if (n != null)
                            {
                                device.HardwareID = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverProvider");
                            if (n != null)
                            {
                                device.DriverProvider = n.InnerText;
                            }
                            n = node.SelectSingleNode("HwAccelLevel");
                            if (n != null)
                            {
                                device.HwAccelLevel = n.InnerText;
                            }
                            // DefaultSoundPlayback and DefaultVoicePlayback are kept as the
                            // report's text; no flag is parsed from them.
                            n = node.SelectSingleNode("DefaultSoundPlayback");
                            if (n != null)
                            {
                                device.DefaultSoundPlayback = n.InnerText;
                            }
                            n = node.SelectSingleNode("DefaultVoicePlayback");
                            if (n != null)
                            {
                                device.DefaultVoicePlayback = n.InnerText;
                            }
                            devices.Add(device);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Same log file and entry layout as the display method, with a context message
                    // for playback devices.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о звуковых устройствах воспроизведения: {1}" + Environment.NewLine, DateTime.Now.ToString(), ex.Message + "|" + ex.StackTrace));
                }
                catch (Exception) { }
            }
            // A partially filled collection is returned if the failure happened after some devices
            // were added.
            return devices;
        }

        /// <summary>
        /// Метод получения информации о звуковых устройствах записи
        /// </summary>
        /// <returns>Коллекция информации об устройствах записи</returns>
        public static ObservableCollection<SoundCaptureDevice> GetSoundCaptureDevices()
        {
            // Same flow as the other two readers: create the result, fill the cache if allowed,
            // load, then map each matching node.
            ObservableCollection<SoundCaptureDevice> devices = new ObservableCollection<SoundCaptureDevice>();
            try
            {
                var doc = new XmlDocument();
                doc.XmlResolver = null;
                if (string.IsNullOrEmpty(dxDiagData) && !IsExeption)
                {
                    dxDiagData = GetDxdiagXml();
                }
                doc.LoadXml(dxDiagData);

                if (doc.DocumentElement != null)
                {
                    // Capture devices are listed separately from playback devices under the same
                    // DirectSound element.
                    var nodes = doc.SelectNodes("//DxDiag/DirectSound/SoundCaptureDevices/SoundCaptureDevice");
                    if (nodes != null)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            var device = new SoundCaptureDevice();

                            var n = node.SelectSingleNode("Description");
                            if (n != null)
                            {
                                device.Description = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverName");
                            if (n != null)
                            {
                                device.DriverName = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverVersion");
                            if (n != null)
                            {
                                device.DriverVersion = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverLanguage");
                            if (n != null)
                            {
                                device.DriverLanguage = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverBeta");
                            if (n != null)
                            {
                                device.DriverBeta = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverDebug");
                            if (n != null)
                            {
                                device.DriverDebug = n.InnerText;
                            }
                            n = node.SelectSingleNode("DriverDate");
                            if (n != null)
                            {
                                device.DriverDate = n.InnerText;
                            }
                            // DefaultSoundRecording and DefaultVoiceRecording are stored as text,
                            // mirroring the playback defaults.
                            n = node.SelectSingleNode("DefaultSoundRecording");
                            if (n != null)
                            {
                                device.DefaultSoundRecording = n.InnerText;
                            }
                            n = node.SelectSingleNode("DefaultVoiceRecording");
                            if (n != null)
                            {
                                device.DefaultVoiceRecording = n.InnerText;
                            }
                            devices.Add(device);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Same log file and entry layout, with a context message for recording
                    // devices.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о звуковых устройствах записи: {1}" + Environment.NewLine, DateTime.Now.ToString(), ex.Message + "|" + ex.StackTrace));
                }
                catch (Exception) { }
            }
            return devices;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Метод получения XML документа c информацией о DirectX
        /// </summary>
        /// <returns>XML с информацией о  DirectX</returns>
        private static string GetDxdiagXml()
        {
            // Stays empty unless the report file is read, and that empty text is what the callers
            // cache after a failure.
            string xmlText = string.Empty;
            Process process = null;
            try
            {
                // On a 64-bit OS the lowercase substring system32 becomes syswow64, so the 32-bit
                // dxdiag.exe is launched. Replace is case-sensitive, so a path spelled differently
                // is used unchanged.
                string windir = Environment.Is64BitOperatingSystem ? Environment.SystemDirectory.Replace("system32", "syswow64") : Environment.SystemDirectory;
                string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // The report goes to a fixed file name in the machine-wide application data
                // folder.
                var xmlPath = Path.Combine(path, "DXDiag.xml");
                process = new Process();
                process.StartInfo.FileName = Path.Combine(windir, "dxdiag.exe");
                // The /x switch makes dxdiag save its report as XML to the given path.
                process.StartInfo.Arguments = "/x " + xmlPath;
                process.StartInfo.WorkingDirectory = path;
                // Started through the shell with no redirected streams; the report arrives only
                // through the file.
                process.StartInfo.UseShellExecute = true;
                process.Start();
                // Blocks with no timeout until dxdiag exits, so the file is complete before it is
                // read on the next line.
                process.WaitForExit();
                // Read as UTF-8. If dxdiag wrote no file this throws and the catch records the
                // failure.
                xmlText = File.ReadAllText(xmlPath, System.Text.Encoding.UTF8);
                // Deletion follows the read, so the text is already held when the file is removed.
                if (File.Exists(xmlPath))
                {
                    File.Delete(xmlPath);
                }
                // A dispose failure is ignored here, so it cannot mark the run as failed after the
                // text was read.
                try
                {
                    process.Dispose();
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
                // A failing step skips the dispose above, so the process is released here.
                process?.Dispose();
                // Never cleared in this class, so after one failure later calls skip dxdiag and
                // return empty collections.
                IsExeption = true;
                // A localized prefix followed by the exception message, readable by callers
                // through the public static field.
                ExeptionMessage = LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DxDiag") + ex.Message;
                try
                {
                    // Logs the same localized text stored in ExeptionMessage, prefixed by the
                    // local time.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - {1}" + Environment.NewLine, DateTime.Now.ToString(), LocalizationManager.GetLocalizedString("Message_Error_Ocurred_While_DxDiag") + ex.Message));
                }
                catch (Exception) { }
            }
            // The report text on success, otherwise empty.
            return xmlText;
        }
        #endregion
    }
}
