/*
 * Reads hardware and system facts from the local machine through WMI queries and turns them into
 * model objects, lists or a text table. Every method is static and builds its own searcher, so
 * calls share no state and may run in any order. Most properties pass through GetDataFromQueryobj,
 * which turns a missing or null value into an empty string, and numeric fields are then parsed
 * with TryParse so an unreadable value becomes 0. The OS, BIOS and motherboard readers return the
 * first instance or null, while list readers return whatever was gathered before an error.
 * GetMemoryInfo combines GetPhysicalMemory with GetOperatingSystem as a fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Collections.ObjectModel;
using TalnoNor.Localization;
using System.IO;

namespace TalnoNor.Model.SystemConfig
{
    public class WMIManager
    {
        /// <summary>
        /// Any exception from the lookup is swallowed, such as a property the class lacks or a null
        /// value whose ToString throws. Callers therefore get an empty string for missing, null and
        /// genuinely empty properties alike and cannot tell them apart.
        /// </summary>
        private static string GetDataFromQueryobj(ManagementObject queryObj, string propertyName)
        {
            string res = string.Empty;
            try
            {
                res = queryObj[propertyName].ToString();
            }
            catch (Exception)
            {
            }
            return res;
        }

        #region WIN32_Process

        /// <summary>
        /// Builds a plain-text table: a localized header row, then one row per running process in
        /// sorted order. Any exception discards everything built so far, header included, and
        /// yields an empty string.
        /// </summary>
        public static string GetRuningProcesses()
        {
            string res = string.Empty;

            try
            {
                List<string> rows = new List<string>();
                // Columns have fixed widths: the name is left-aligned in 25 characters and memory
                // right-aligned in 13. Longer values are not cut, so they push later columns to
                // the right.
                res += string.Format("{0,-25} \t {1,13} \t {2,5} \r\n", LocalizationManager.GetLocalizedString("Message_Process_Name"),
                        LocalizationManager.GetLocalizedString("Message_Used_Memory"), LocalizationManager.GetLocalizedString("Message_Process_File_Name"));

                // Only the three properties the rows use are requested, not SELECT *.
                SelectQuery query = new SelectQuery("SELECT Name, ExecutablePath, WorkingSetSize FROM Win32_Process");
                ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    string name = string.Empty;
                    string filePath = string.Empty;
                    long memory = 0;

                    // Each of the three values can come back null, so each is checked before
                    // ToString. A null leaves the empty-string or zero default in its column.
                    if (obj["Name"] != null)
                        name = obj["Name"].ToString();
                    if (obj["WorkingSetSize"] != null)
                    {
                        // WorkingSetSize is in bytes; an unparsable value falls back to 0.
                        if (!long.TryParse(obj["WorkingSetSize"].ToString(), out memory)) memory = 0;
                    }
                    if (obj["ExecutablePath"] != null)
                        filePath = obj["ExecutablePath"].ToString();
                    // Integer division by 1024 turns bytes into whole kilobytes, rounding down: a
                    // working set of 5,244,000 bytes shows as 5121 followed by the kilobyte
                    // suffix.
                    rows.Add(string.Format("{0,-25} \t {1,13} \t {2,5} \r\n", name, (memory / 1024).ToString() + " КБ", filePath));
                }
                // The whole formatted row is sorted with the default string comparer, so rows are
                // ordered by the leading process name and instances of the same program end up
                // next to each other.
                rows.Sort();
                foreach (var row in rows)
                {
                    // The header went into res before this loop, so it stays on top of the sorted
                    // rows.
                    res += row;
                }
                return res;
            }
            catch (Exception)
            {

            }
            // Reached only through the catch above.
            return string.Empty;
        }

        #endregion

        #region WIN32_OperatingSystem

        /// <summary>
        /// Reads only the first Win32_OperatingSystem instance and returns at once. Null comes back
        /// both when the query throws and when it yields no instance.
        /// </summary>
        public static OSInfo GetOperatingSystem()
        {
            OSInfo osinfo = new OSInfo();
            try
            {
                SelectQuery query = new SelectQuery("SELECT * FROM Win32_OperatingSystem");
                ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    osinfo.Caption = GetDataFromQueryobj(obj, "Caption");
                    osinfo.OSBit = GetDataFromQueryobj(obj, "OSArchitecture");
                    osinfo.BuildNumber = GetDataFromQueryobj(obj, "BuildNumber");
                    osinfo.CSDVersion = GetDataFromQueryobj(obj, "CSDVersion");
                    osinfo.Version = GetDataFromQueryobj(obj, "Version");
                    osinfo.WindowsDirectory = GetDataFromQueryobj(obj, "WindowsDirectory");
                    osinfo.OSLanguage = GetDataFromQueryobj(obj, "OSLanguage");
                    osinfo.Locale = GetDataFromQueryobj(obj, "Locale");
                    long num = 0;
                    // GetMemoryInfo treats TotalVisibleMemorySize as kilobytes and multiplies it
                    // by 1024, so these memory figures are stored unscaled. TryParse writes 0 on
                    // failure, so an empty string from GetDataFromQueryobj becomes 0.
                    long.TryParse(GetDataFromQueryobj(obj, "TotalVisibleMemorySize"), out num);
                    osinfo.TotalVisibleMemorySize = num;
                    num = 0;
                    long.TryParse(GetDataFromQueryobj(obj, "TotalVirtualMemorySize"), out num);
                    osinfo.TotalVirtualMemorySize = num;
                    num = 0;
                    long.TryParse(GetDataFromQueryobj(obj, "FreeVirtualMemory"), out num);
                    osinfo.FreeVirtualMemorySize = num;
                    num = 0;
                    long.TryParse(GetDataFromQueryobj(obj, "FreePhysicalMemory"), out num);
                    osinfo.FreePhysicalMemorySize = num;
                    num = 0;
                    long.TryParse(GetDataFromQueryobj(obj, "FreeSpaceInPagingFiles"), out num);
                    osinfo.FreeSpaceInPagingFiles = num;
                    // Returning inside the loop ignores any further instances.
                    return osinfo;
                }

            }
            catch (Exception error)
            {
                // Each failure appends one line with time, message and stack trace to
                // TalnoNorError.log in the application base folder, as the other readers do. If
                // this write throws, the entry is skipped.
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о ОС : {1}" + System.Environment.NewLine, DateTime.Now.ToString(), error.Message + "|" + error.StackTrace));
                }
                catch (Exception) { }
                // Callers must handle null; GetMemoryInfo dereferences this result inside its own
                // try.
                return null;
            }

            // Reached when the query returns no instance at all.
            return null;
        }

        #endregion
        #region WIN32_BIOS

        /// <summary>
        /// Like GetOperatingSystem, takes the first Win32_BIOS instance and returns null if there
        /// is none or the query fails. The SMBIOS major and minor versions are kept as strings, so
        /// a missing one is an empty string rather than 0.
        /// </summary>
        public static BiosInfo GetBios()
        {
            BiosInfo bios = new BiosInfo();
            try
            {
                SelectQuery query = new SelectQuery("SELECT * FROM Win32_BIOS");
                ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    bios.Caption = GetDataFromQueryobj(obj, "Caption");
                    bios.Manufacturer = GetDataFromQueryobj(obj, "Manufacturer");
                    bios.SMBIOSBIOSVersion = GetDataFromQueryobj(obj, "SMBIOSBIOSVersion");
                    bios.SMBIOSMajorVersion = GetDataFromQueryobj(obj, "SMBIOSMajorVersion");
                    bios.SMBIOSMinorVersion = GetDataFromQueryobj(obj, "SMBIOSMinorVersion");
                    return bios;
                }
            }
            catch (Exception error)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о BIOS : {1}" + System.Environment.NewLine, DateTime.Now.ToString(), error.Message + "|" + error.StackTrace));
                }
                catch (Exception) { }
                return null;
            }

            return null;
        }

        #endregion

        #region WIN32_BaseBoard

        /// <summary>
        /// Only the first base board reported is kept. Null signals either a failure or no
        /// instance.
        /// </summary>
        public static MotherBoardInfo GetMotherboard()
        {
            MotherBoardInfo motherboard = new MotherBoardInfo();
            try
            {
                SelectQuery query = new SelectQuery("SELECT * FROM Win32_BaseBoard");
                ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    motherboard.Manufacturer = GetDataFromQueryobj(obj, "Manufacturer");
                    motherboard.Product = GetDataFromQueryobj(obj, "Product");
                    motherboard.Version = GetDataFromQueryobj(obj, "Version");
                    motherboard.SerialNumber = GetDataFromQueryobj(obj, "SerialNumber");

                    return motherboard;
                }

            }
            catch (Exception error)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о материнской плате: {1}" + System.Environment.NewLine, DateTime.Now.ToString(), error.Message + "|" + error.StackTrace));
                }
                catch (Exception) { }
                return null;
            }

            return null;
        }

        #endregion

        #region WIN32_Processor

        /// <summary>
        /// Unlike the OS, BIOS and motherboard readers, this one never returns null. It skips
        /// instances whose Name is empty and stops at the first named one. If none is named or the
        /// query throws, the object still carries whatever fields the last instance read set, and
        /// ProcessorFullName stays unset.
        /// </summary>
        public static ProcessorInfo GetProcessor()
        {
            ProcessorInfo processor = new ProcessorInfo();
            try
            {
                SelectQuery query = new SelectQuery("SELECT * FROM Win32_Processor");
                ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                // Every pass writes into the same processor object, so an unnamed instance's
                // values remain unless a later instance overwrites them.
                foreach (ManagementObject obj in searcher.Get())
                {
                    processor.Name = GetDataFromQueryobj(obj, "Name");
                    // Core counts, clock speeds and voltage stay as raw strings; nothing is parsed
                    // here.
                    processor.NumberOfCores = GetDataFromQueryobj(obj, "NumberOfCores");
                    processor.NumberOfLogicalProcessors = GetDataFromQueryobj(obj, "NumberOfLogicalProcessors");
                    processor.ExtClock = GetDataFromQueryobj(obj, "ExtClock");
                    processor.CurrentClockSpeed = GetDataFromQueryobj(obj, "CurrentClockSpeed");
                    processor.CurrentVoltage = GetDataFromQueryobj(obj, "CurrentVoltage");

                    // An empty Name, which GetDataFromQueryobj also returns on error, makes the
                    // loop move on to the next instance instead of returning.
                    if (!string.IsNullOrEmpty(processor.Name))
                    {
                        // Example: a Name of "CPU Model" with NumberOfLogicalProcessors "8" gives
                        // "CPU Model (8 CPUs)". The count shown is logical processors, not cores.
                        processor.ProcessorFullName = string.Format("{0} ({1} CPUs)", processor.Name, processor.NumberOfLogicalProcessors);
                        return processor;
                    }
                }

            }
            catch (Exception error)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о процессоре: {1}" + System.Environment.NewLine, DateTime.Now.ToString(), error.Message + "|" + error.StackTrace));
                }
                catch (Exception) { }
            }

            return processor;
        }

        #endregion

        #region WIN32_VideoController

        /// <summary>
        /// Builds one VideoCardInfo per adapter. If enumeration throws partway, the adapters
        /// already added are returned, so an empty list can mean either no adapters or an early
        /// failure.
        /// </summary>
        public static ObservableCollection<VideoCardInfo> GetVideoController()
        {
            ObservableCollection<VideoCardInfo> list = new ObservableCollection<VideoCardInfo>();
            try
            {
                SelectQuery query = new SelectQuery("SELECT * FROM Win32_VideoController");
                ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    VideoCardInfo videocard = new VideoCardInfo();
                    videocard.CardName = GetDataFromQueryobj(obj, "Name");
                    videocard.VideoProcessor = GetDataFromQueryobj(obj, "VideoProcessor");
                    long num = 0;
                    // AdapterRAM is kept in bytes; an absent or non-numeric value becomes 0.
                    long.TryParse(GetDataFromQueryobj(obj, "AdapterRAM"), out num);
                    videocard.CardMemory = num;
                    videocard.DriverVersion = GetDataFromQueryobj(obj, "DriverVersion");
                    // DriverDate stays as the raw WMI datetime string and is not converted to a
                    // DateTime.
                    videocard.DriverDate = GetDataFromQueryobj(obj, "DriverDate");
                    videocard.Status = GetDataFromQueryobj(obj, "Status");
                    videocard.VideoModeDescription = GetDataFromQueryobj(obj, "VideoModeDescription");
                    list.Add(videocard);
                }

            }
            catch (Exception error)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о видеокарте: {1}" + System.Environment.NewLine, DateTime.Now.ToString(), error.Message + "|" + error.StackTrace));
                }
                catch (Exception) { }
            }

            return list;
        }

        #endregion

        #region Win32_PhysicalMemory

        /// <summary>
        /// Builds one PhysicalMemory entry per installed module. Capacity is in bytes, with 0 where
        /// it cannot be parsed, and a partial list is returned if enumeration fails.
        /// </summary>
        public static ObservableCollection<PhysicalMemory> GetPhysicalMemory()
        {
            ObservableCollection<PhysicalMemory> list = new ObservableCollection<PhysicalMemory>();
            try
            {
                SelectQuery query = new SelectQuery("SELECT * FROM Win32_PhysicalMemory");
                ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    PhysicalMemory device = new PhysicalMemory();
                    device.BankLabel = GetDataFromQueryobj(obj, "BankLabel");
                    long num = 0;
                    long.TryParse(GetDataFromQueryobj(obj, "Capacity"), out num);
                    device.Capacity = num;
                    device.Manufacturer = GetDataFromQueryobj(obj, "Manufacturer");
                    device.Speed = GetDataFromQueryobj(obj, "Speed");
                    list.Add(device);
                }

            }
            catch (Exception error)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о оперативной памяти: {1}" + System.Environment.NewLine, DateTime.Now.ToString(), error.Message + "|" + error.StackTrace));
                }
                catch (Exception) { }
            }

            return list;
        }

        #endregion

        #region MemoryInfo

        /// <summary>
        /// Totals RAM in bytes. GetPhysicalMemory catches its own errors and returns a non-null
        /// list, so this call outside the try needs no guard.
        /// </summary>
        public static MemoryInfo GetMemoryInfo()
        {
            MemoryInfo mem = new MemoryInfo();
            mem.PhysicalMemoryList = GetPhysicalMemory();
            try
            {
                long physicalMemorySum = 0;

                foreach (PhysicalMemory memory in mem.PhysicalMemoryList)
                {
                    // Example: two modules of 8,589,934,592 bytes each sum to 17,179,869,184.
                    physicalMemorySum += memory.Capacity;
                }
                // A sum of 0 means no modules were listed or none had a parseable capacity. In
                // that case the operating system's figure is used instead.
                if (physicalMemorySum == 0)
                {
                    OSInfo osInfo = GetOperatingSystem();
                    // TotalVisibleMemorySize is in kilobytes, so multiplying by 1024 gives bytes:
                    // 8,388,608 becomes 8,589,934,592. If GetOperatingSystem returned null, this
                    // member access throws, the catch logs it, and TotalRamMemory is left
                    // unassigned.
                    mem.TotalRamMemory = osInfo.TotalVisibleMemorySize * 1024;
                }
                else
                {
                    mem.TotalRamMemory = physicalMemorySum;
                }

            }
            catch (Exception error)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о оперативной памяти: {1}" + System.Environment.NewLine, DateTime.Now.ToString(), error.Message + "|" + error.StackTrace));
                }
                catch (Exception) { }
            }

            return mem;
        }

        #endregion

        #region DISKDRIVE
        /// <summary>
        /// Builds one DiskDriveInfo per physical drive and lists the logical disks on its
        /// partitions through two associator hops. A drive is added only after all its logical
        /// disks are read. An error partway therefore drops that drive and every later one, while
        /// earlier drives are kept.
        /// </summary>
        public static ObservableCollection<DiskDriveInfo> GetDiskDrive()
        {
            ObservableCollection<DiskDriveInfo> list = new ObservableCollection<DiskDriveInfo>();
            try
            {
                SelectQuery query = new SelectQuery("SELECT * FROM Win32_DiskDrive");
                ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    DiskDriveInfo diskdrive = new DiskDriveInfo();
                    // MediaStatus below is filled from the drive's Status property, not from a
                    // property named MediaStatus.
                    diskdrive.DeviceId = GetDataFromQueryobj(obj, "DeviceId");
                    diskdrive.Caption = GetDataFromQueryobj(obj, "Caption");
                    diskdrive.InterfaceType = GetDataFromQueryobj(obj, "InterfaceType");
                    diskdrive.Manufacturer = GetDataFromQueryobj(obj, "Manufacturer");
                    diskdrive.Model = GetDataFromQueryobj(obj, "Model");
                    diskdrive.SerialNumber = GetDataFromQueryobj(obj, "SerialNumber");
                    // When parsing fails, TryParse sets size to 0. A drive with no Size, which
                    // reaches here as an empty string, is stored as 0, and the same holds for the
                    // -1 starts below.
                    long size = -1;
                    long.TryParse(GetDataFromQueryobj(obj, "Size"), out size);
                    diskdrive.Size = size;
                    diskdrive.MediaStatus = GetDataFromQueryobj(obj, "Status");
                    diskdrive.LogicalDiskInfoList = new ObservableCollection<LogicalDiskInfo>();

                    // The first hop goes from the drive to its partitions. RelativePath names the
                    // drive's WMI object, and the doubled braces are format escapes that leave
                    // single braces around it in the query. A drive with no partitions keeps an
                    // empty LogicalDiskInfoList.
                    string partitionQuery = string.Format(
                                        "associators of {{{0}}} where AssocClass = Win32_DiskDriveToDiskPartition",
                                        obj.Path.RelativePath);

                    // This searcher and the logical-disk one below use the default local
                    // root\cimv2 scope rather than the explicit scope object above.
                    var partitions =
                        new ManagementObjectSearcher(partitionQuery);

                    foreach (ManagementObject partition in
                        partitions.Get())
                    {
                        // This second hop goes from each partition to the logical disks it holds.
                        // The properties read below are logical-disk properties.
                        string logicalDiskQuery = string.Format(
                                               "associators of {{{0}}} where AssocClass = Win32_LogicalDiskToPartition",
                                               partition.Path.RelativePath);
                        // Every logical disk the query returns for this partition is appended to
                        // the same drive's list.
                        var logicalDisks = new ManagementObjectSearcher(logicalDiskQuery);
                        foreach (ManagementObject logicalDisk in logicalDisks.Get())
                        {
                            LogicalDiskInfo logicalDiskInfo = new LogicalDiskInfo();

                            logicalDiskInfo.DriveName = GetDataFromQueryobj(logicalDisk, "Name");
                            logicalDiskInfo.DeviceId = GetDataFromQueryobj(logicalDisk, "DeviceId");
                            // Compressed is read directly rather than through GetDataFromQueryobj.
                            // A null value converts to false, but a missing property throws and
                            // ends the whole enumeration in the outer catch.
                            logicalDiskInfo.DriveCompressed = Convert.ToBoolean(logicalDisk.Properties["Compressed"].Value);
                            logicalDiskInfo.FileSystem = GetDataFromQueryobj(logicalDisk, "FileSystem");
                            logicalDiskInfo.VolumeName = GetDataFromQueryobj(logicalDisk, "VolumeName");
                            logicalDiskInfo.VolumeSerial = GetDataFromQueryobj(logicalDisk, "VolumeSerialNumber");
                            int driveType = -1;
                            // DriveType and MediaType are stored as the raw WMI integer codes;
                            // nothing here maps them to names.
                            int.TryParse(GetDataFromQueryobj(logicalDisk, "DriveType"), out driveType);
                            logicalDiskInfo.DriveType = driveType;
                            long freeSpace = -1;
                            // FreeSpace and Size are byte counts for this logical disk, separate
                            // from the physical drive's Size above.
                            long.TryParse(GetDataFromQueryobj(logicalDisk, "FreeSpace"), out freeSpace);
                            logicalDiskInfo.FreeSpace = freeSpace;
                            long totalSpace = -1;
                            long.TryParse(GetDataFromQueryobj(logicalDisk, "Size"), out totalSpace);
                            logicalDiskInfo.TotalSpace = totalSpace;
                            int driveMediaType = -1;
                            int.TryParse(GetDataFromQueryobj(logicalDisk, "MediaType"), out driveMediaType);
                            logicalDiskInfo.DriveMediaType = driveMediaType;

                            diskdrive.LogicalDiskInfoList.Add(logicalDiskInfo);
                        }
                    }
                    list.Add(diskdrive);
                }
            }
            catch (Exception error)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о жетских дисках: {1}" + System.Environment.NewLine, DateTime.Now.ToString(), error.Message + "|" + error.StackTrace));
                }
                catch (Exception) { }
            }

            return list;
        }

        /// <summary>
        /// A lighter variant of GetDiskDrive that runs the same drive query without associator
        /// lookups. DeviceId, MediaStatus and LogicalDiskInfoList are not assigned here.
        /// </summary>
        public static ObservableCollection<DiskDriveInfo> GetDiskDrivesWithoutVolumes()
        {
            ObservableCollection<DiskDriveInfo> list = new ObservableCollection<DiskDriveInfo>();
            try
            {
                SelectQuery query = new SelectQuery("SELECT * FROM Win32_DiskDrive");
                ManagementScope scope = new ManagementScope(@"\\.\root\CIMV2");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                foreach (ManagementObject obj in searcher.Get())
                {
                    DiskDriveInfo diskdrive = new DiskDriveInfo();

                    diskdrive.Caption = GetDataFromQueryobj(obj, "Caption");
                    diskdrive.InterfaceType = GetDataFromQueryobj(obj, "InterfaceType");
                    diskdrive.Manufacturer = GetDataFromQueryobj(obj, "Manufacturer");
                    diskdrive.Model = GetDataFromQueryobj(obj, "Model");
                    diskdrive.SerialNumber = GetDataFromQueryobj(obj, "SerialNumber");
                    long num = 0;
                    // Size starts at 0, and TryParse also yields 0 when parsing fails.
                    long.TryParse(GetDataFromQueryobj(obj, "Size"), out num);
                    diskdrive.Size = num;
                    list.Add(diskdrive);
                }
            }
            catch (Exception error)
            {
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalnoNorError.log"), string.Format("{0} - Ошибка во время получения данных о жетских дисках: {1}" + System.Environment.NewLine, DateTime.Now.ToString(), error.Message + "|" + error.StackTrace));
                }
                catch (Exception) { }
            }

            return list;
        }

        #endregion

        /// <summary>
        /// The query is built by concatenation, so wmiClass must be a bare WMI class name. The
        /// first instance whose field is null or missing ends the loop, and values read before it
        /// are returned. Errors go to the console, not the log file.
        /// </summary>
        public static List<string> GetHardwareInfo(string wmiClass, string propertyName)
        {
            // Stays empty when the class has no instances or the first read fails.
            List<string> result = new List<string>();

            // Constructing the searcher does not run the query. It runs at Get() inside the try,
            // so an unknown class name surfaces there as an exception that the catch below
            // handles.
            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher("SELECT * FROM " + wmiClass);

            try
            {

                foreach (ManagementObject obj in searcher.Get())
                {
                    // Each value is trimmed, and values keep the order in which WMI enumerates the
                    // instances.
                    result.Add(obj[propertyName].ToString().Trim());

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Returns the account name that Win32_ComputerSystem reports, without its domain part, or
        /// an empty string when there is none or the query fails.
        /// </summary>
        public static string GetCurrentUserName()
        {
            string result = string.Empty;
            try
            {
                // Built without a query and given one through the Query property, so it uses the
                // default local root\cimv2 scope.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher();

                searcher.Query = new ObjectQuery("SELECT UserName FROM Win32_ComputerSystem");

                foreach (ManagementObject obj in searcher.Get())
                {
                    // When UserName is null, ToString throws and the catch returns an empty
                    // string.
                    result = obj["UserName"].ToString();
                    // Example: "DOMAIN\operator" yields "operator", and a name without a backslash
                    // is returned whole. Only the first instance with a non-empty name is used.
                    if (!string.IsNullOrEmpty(result))
                        return result.Split('\\').Last();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
            return string.Empty;
        }

    }
}
