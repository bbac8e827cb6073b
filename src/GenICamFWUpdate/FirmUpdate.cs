/*
 * Drives a firmware update of GenICam devices: a transport file is opened, its interfaces and
 * their devices are enumerated in parallel, a directory tree is scanned for .guf update files, and
 * each device is matched against those files before the selected updates run concurrently. Devices
 * and UpdateFiles are the shared state; a device's TargetMap holds UpdateFileInfo.Index values,
 * which equal positions in UpdateFiles. The expected order is OpenTransport, then SearchDevices
 * and SearchUpdateFiles, then UpdateTargetMap, then choosing SelectedUpdateFile per device and
 * calling ExecUpdate. Dispose tears down devices, interfaces and the transport.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO;

using RalreRen;

namespace GenICamFWUpdate
{
    /// <summary>
    /// Owns the transport, the opened interfaces and the DeviceInfo objects, and disposes them in
    /// reverse order of creation.
    /// </summary>
    public class FirmUpdate : IDisposable
    {
        #region Properties

        // TL file loading
        public string TransportFile { get; set; } = "";

        // Interface search
        public int SearchInterfaceTimeout { get; set; } = SEARCH_INTERFACE_TIMEOUT_DEFAULT;

        // Device search
        public int SearchDeviceTimeout { get; set; } = SEARCH_DEVICE_TIMEOUT_DEFAULT;

        // Update file search
        public string UpdateFileDir { get; set; } = "";

        #endregion

        #region Public properties

        /// <summary>
        /// Filled from the transport only after OpenTransport succeeds.
        /// </summary>
        public string TLDisplayName { get; private set; } = "";
        public string TLType { get; private set; } = "";
        /// <summary>
        /// Replaced as a whole by SearchDevices; entries are ordered by interface, then device, and
        /// each Index equals the entry's position.
        /// </summary>
        public List<DeviceInfo> Devices { get; private set; } = new List<DeviceInfo>();
        /// <summary>
        /// Replaced as a whole by SearchUpdateFiles; each entry's Index equals its position because
        /// it is taken from list.Count under the lock at insertion.
        /// </summary>
        public List<UpdateFileInfo> UpdateFiles { get; private set; } = new List<UpdateFileInfo>();

        #endregion

        #region Private values

        // Settings
        public const int SEARCH_INTERFACE_TIMEOUT_DEFAULT = 10;
        /// <summary>
        /// Both timeouts are in seconds; the search methods multiply positive values by 1000, so 10
        /// becomes 10000 ms, while zero or negative values are passed unchanged.
        /// </summary>
        public const int SEARCH_DEVICE_TIMEOUT_DEFAULT = 10;

        // Internal members
        private Transport transport;

        // Interface ownership
        private List<Interface> interfaces = new List<Interface>();

        // Cocurrency
        private const int numThreads = 16;
        /// <summary>
        /// Guards the shared result list and progress counters inside parallel loops, and
        /// serializes every fileCallback call.
        /// </summary>
        private object lockObj = new object();

        // Log files
        public readonly string LogFolder;
        /// <summary>
        /// Null when the log folder could not be built or created; SetLogLevel then never starts a
        /// log.
        /// </summary>
        public readonly string LogFilename;
        /// <summary>
        /// Tracks whether StartLog has been called, so a second non-None level only changes the
        /// level instead of starting another log.
        /// </summary>
        private bool logActive = false;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Raises the worker-thread minimum to numThreads (16), so that many parallel workers or
        /// tasks can start at once instead of waiting for the pool's gradual thread injection.
        /// </summary>
        public FirmUpdate(LogLevel logLevel)
        {
            // Set minthreads vaue
            int minWorkerThreads, minCompletionPortThreads;
            // The completion port minimum is kept unchanged.
            ThreadPool.GetMinThreads(out minWorkerThreads, out minCompletionPortThreads);
            ThreadPool.SetMinThreads(numThreads, minCompletionPortThreads);

            // Log settings
            try
            {
                string cacheDir = Lib.XMLCacheDir;
                // The log folder is a "log" subfolder of the cache directory's parent; for a cache
                // dir A\B the folder is A\log.
                LogFolder = Directory.GetParent(cacheDir)?.ToString() + @"\log";
                Directory.CreateDirectory(LogFolder);
                DateTime dt1 = DateTime.Now;
                // The name carries the local start time as yyyyMMdd_HHmmss, so each run writes its
                // own CSV file.
                LogFilename = string.Format(@"{0}\{1}_{2:0000}{3:00}{4:00}_{5:00}{6:00}{7:00}.csv",
                    LogFolder, "GenICamFWUpdate", dt1.Year, dt1.Month, dt1.Day, dt1.Hour, dt1.Minute, dt1.Second);
            }
            catch
            {
                // Any failure while building or creating the folder leaves both values null, which
                // turns logging off.
                LogFolder = null;
                LogFilename = null;
            }

            // The log attributes are set before SetLogLevel, which may start the log.
            Lib.SetLogAttr(LogAttr.Location, true);
            Lib.SetLogAttr(LogAttr.Timestamp, true);
            SetLogLevel(logLevel);

            // Initialize
            Lib.Init();
        }

        /// <summary>
        /// None stops an active log. Any other level sets the library level and starts the log only
        /// once. Nothing happens when there is no log file name.
        /// </summary>
        public void SetLogLevel(LogLevel level)
        {
            if (level == LogLevel.None)
            {
                if (logActive)
                {
                    Lib.StopLog();
                    logActive = false;
                }
                return;
            }
            if (!string.IsNullOrEmpty(LogFilename))
            {
                Lib.LogLevel = level;
                if (!logActive)
                {
                    Lib.StartLog(LogFilename, true);
                    logActive = true;
                }
            }
        }

        /// <summary>
        /// closeTransport disposes device infos first, then interfaces, then the transport.
        /// </summary>
        public void Dispose()
        {
            closeTransport();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Any previous transport is closed first, discarding its interfaces and devices; the path
        /// is recorded even when opening fails.
        /// </summary>
        public Result OpenTransport(string path)
        {
            TransportFile = path;
            closeTransport();
            Result ret;
            transport = new Transport(path, out ret);
            if (ret == Result.OK)
            {
                TLType = transport.TLType;
                TLDisplayName = transport.DisplayName;
            }
            else
            {
                // On failure the field goes back to null, so SearchDevices returns early until a
                // transport opens.
                transport.Dispose();
                transport = null;
            }
            return ret;
        }

        // Get Device informations which has update file
        public List<DeviceInfo> GetUpdateList()
        {
            // Same filter ExecUpdate uses to decide which devices to update.
            return Devices.FindAll(x => x.SelectedUpdateFile != null);
        }

        // Check DeviceInfo that has update file exists or not
        public bool CheckUpdateListExists()
        {
            // False for an empty Devices list, because TrueForAll returns true on an empty list.
            return !Devices.TrueForAll(x => x.SelectedUpdateFile == null);
        }

        #endregion

        #region Private methods

        private void closeTransport()
        {
            // Does nothing when no transport is open, so Dispose after a failed open does no work.
            if (transport != null)
            {
                closeAllInterfaces();
                transport.Dispose();
                transport = null;
                TLType = "";
            }
        }

        private void closeAllInterfaces()
        {
            // Device infos are disposed before the interfaces they were opened on.
            clearAllDeviceInfo();
            foreach (var face in interfaces)
            {
                face.Dispose();
            }
            interfaces.Clear();
        }

        private void clearAllDeviceInfo()
        {
            foreach (var dev in Devices)
            {
                dev.Dispose();
            }
            Devices.Clear();
        }

        /// <summary>
        /// Selections and target maps are reset because they refer to UpdateFileInfo objects and
        /// indices that are about to be replaced; each updater is then disposed.
        /// </summary>
        private void clearAllUpdateFiles()
        {
            foreach (var item in Devices)
            {
                item.SelectedUpdateFile = null;
                item.TargetMap.Clear();
            }
            foreach (var file in UpdateFiles)
            {
                file.Updater.Dispose();
            }
            UpdateFiles.Clear();
        }

        #endregion

        #region Search Device / UpdateFile

        /// <summary>
        /// Returns without change when no transport is open; otherwise the previous interfaces and
        /// devices are discarded before searching.
        /// </summary>
        public void SearchDevices()
        {
            if (transport == null)
            {
                return;
            }
            closeAllInterfaces();
            // Update interface list
            int tmout = SearchInterfaceTimeout;
            if (tmout > 0)
            {
                tmout *= 1000;
            }
            transport.UpdateInterfaceList(tmout);
            // open each interface and get device info
            int cnt = transport.NumInterfaces;
            // One slot per interface lets each parallel worker write without locking and keeps
            // results in interface order regardless of finish order.
            var faces = new Interface[cnt];         // open interface list
            var devLists = new List<DeviceInfo>[cnt];     // enum device list
            Parallel.For(0, cnt, faceIndex =>
            {
                // open interface
                var face = new Interface(transport, faceIndex);
                // An interface that fails to open is disposed and leaves null in both arrays,
                // which the later loops skip.
                if (!face.IsOpened)
                {
                    // device has been disconnected
                    face.Dispose();
                    return;
                }
                faces[faceIndex] = face;
                // Update device list
                int devTmout = SearchDeviceTimeout;
                if (devTmout > 0)
                {
                    devTmout *= 1000;
                }
                face.UpdateDeviceList(devTmout);
                var serList = new List<DeviceInfo>();
                int dcnt = face.NumDevices;
                for (int j = 0; j < dcnt; j++)
                {
                    // Devices reporting an empty model name are left out and never opened.
                    if (face.GetDeviceModelName(j) == "")
                    {
                        continue;       // ignore unknown info device
                    }
                    serList.Add(new DeviceInfo(face, j));
                }
                // Interfaces without usable devices keep a null entry.
                if (serList.Count > 0)
                {
                    devLists[faceIndex] = serList;
                }
            });
            // Register open interfaces
            foreach (var face in faces)
            {
                if (face != null)
                {
                    interfaces.Add(face);
                }
            }
            // storing device informations
            var list = new List<DeviceInfo>();
            // Indices run across interfaces: interface 0 with two devices and interface 2 with one
            // device give 0, 1 and 2.
            int idx = 0;
            foreach (var devs in devLists)
            {
                if (devs == null)
                {
                    continue;
                }
                foreach (var dev in devs)
                {
                    dev.Index = idx++;
                }
                list.AddRange(devs);
            }
            // The list is published only after every parallel worker has finished.
            Devices = list;
        }

        /// <summary>
        /// Walks dir depth-first in sorted order. dirCallback gets each directory's path relative
        /// to dir, and returning false skips that directory and all below it. fileCallback sees
        /// each updater as it is added; returning false cancels the remaining files of the current
        /// directory, and the resulting cancellation exception is swallowed, so subdirectories are
        /// still searched.
        /// </summary>
        public void SearchUpdateFiles(string dir,  Func<UpdateFileInfo, bool> fileCallback = null, Func<string, bool> dirCallback = null)
        {
            UpdateFileDir = dir;
            // The trailing backslash makes relative paths exclude dir itself: for dir A\B, the
            // file A\B\C\x.guf becomes "C/x.guf", with escapes such as %20 turned back into
            // characters.
            var baseURI = new Uri(dir + @"\");  // need directory reference
            var list = new List<UpdateFileInfo>();

            // serch folder local
            Action<string> searchFile = null;
            searchFile = (subdir) =>
            {
                if (dirCallback != null) 
                {
                    string rel = Uri.UnescapeDataString(baseURI.MakeRelativeUri(new Uri(subdir)).ToString());
                    if (!dirCallback(rel)) { return; }
                }
                try
                {
                    // Files are sorted, but the parallel loop can add their updaters in any order,
                    // so Index need not follow file name order.
                    var files = Directory.GetFiles(subdir, "*.guf");
                    Array.Sort(files);
                    var source = new CancellationTokenSource();
                    var options = new ParallelOptions { CancellationToken = source.Token, MaxDegreeOfParallelism = numThreads };
                    Parallel.ForEach(files, options, f =>
                    {
                        using (var updaters = new FWUpdaterList(f))
                        {
                            int cnt = updaters.NumUpdaters;
                            for (int i = 0; i < cnt; i++)
                            {
                                // Each updater is kept by its UpdateFileInfo and later disposed in
                                // clearAllUpdateFiles.
                                var updater = updaters.MoveUpdater(i);
                                lock(lockObj)
                                {
                                    var info = new UpdateFileInfo(list.Count, updater, Uri.UnescapeDataString(baseURI.MakeRelativeUri(new Uri(f)).ToString()));
                                    list.Add(info);
                                    if (fileCallback != null)
                                    {
                                        if (!fileCallback(info))
                                        {
                                            // Break parallel loop
                                            source.Cancel();
                                        }
                                    }
                                }
                            }
                        }
                    });
                }
                catch { }
                // search sub folders
                try
                {
                    // Errors while listing files or subdirectories are ignored, so an unreadable
                    // folder just contributes nothing.
                    var dirs = Directory.GetDirectories(subdir);
                    Array.Sort(dirs);
                    foreach (string p in dirs)
                    {
                        searchFile(p);
                    }
                }
                catch { }
            };

            // Process
            searchFile(dir);

            // store all files
            clearAllUpdateFiles();
            // Old files are cleared only after the scan finishes; devices lose their selections
            // and target maps, so UpdateTargetMap has to run again.
            UpdateFiles = list;
        }

        /// <summary>
        /// Builds, for each device, the set of UpdateFiles indices whose updater accepts it.
        /// Progress has files × devices steps and the callback fires only when the whole percentage
        /// rises: with 3 files and 4 devices there are 12 steps, reported as 8, 16, 25 and so on.
        /// </summary>
        public void UpdateTargetMap(Action<int> callback = null)
        {
            int total = UpdateFiles.Count * Devices.Count;
            // With no files or no devices, existing maps are left unchanged.
            if (total == 0)
            {
                return;
            }
            int completed = 0;
            int per = 0;
            // List.ForEach runs on the calling thread, handling one device at a time.
            Devices.ForEach(devInfo =>
            {
                var map = new HashSet<int>();
                // An unopened device gets an empty map, and all of its steps are counted at once.
                if (!devInfo.IsOpened)
                {
                    if (callback != null)
                    {
                        lock (lockObj)
                        {
                            completed += UpdateFiles.Count;
                            int c = completed * 100 / total;
                            if (c > per)
                            {
                                per = c;
                                callback(per);
                            }
                        }
                    }
                    devInfo.TargetMap = map;
                    return;
                }
                // Counts in step with the UpdateFiles position, which equals UpdateFileInfo.Index.
                int index = 0;
                foreach (var info in UpdateFiles)
                {
                    if (info.Updater.CheckTargetDevice(devInfo.Device))
                    {
                        map.Add(index);
                    }
                    index++;
                    if (callback != null)
                    {
                        lock (lockObj)
                        {
                            // Integer division rounds down, so 1 of 12 steps reports 8.
                            int c = ++completed * 100 / total;
                            if (c > per)
                            {
                                per = c;
                                callback(per);
                            }
                        }
                    }
                }
                devInfo.TargetMap = map;
            });
        }

        #endregion

        #region Update

        /// <summary>
        /// Starts one task per device that has a selected file, keeps at most 16 running, and
        /// returns when all have finished. The callback is invoked from worker threads and can run
        /// concurrently for different devices.
        /// </summary>
        public void ExecUpdate(Action<DeviceInfo, FWUpdateCallbackType, string, int> callback)
        {
            var taskList = new List<Task>();
            foreach (var dev in Devices)
            {
                var updateFile = dev.SelectedUpdateFile;
                if (updateFile != null)
                {
                    taskList.Add(Task.Run(() =>
                    {
                        // The device handle is disposed before the update, which reaches the
                        // device through its interface and device index.
                        dev.Device.Dispose();
                        updateFile.Updater.ExecUpdate(dev.Interface, dev.DeviceIndex, (type, text, ms) =>
                        {
                            callback(dev, type, text, ms);
                        });
                    }));
                    // At the limit, waits for any task to finish and keeps only the unfinished
                    // ones.
                    if (taskList.Count >= numThreads)
                    {
                        Task.WaitAny(taskList.ToArray());
                        taskList = taskList.FindAll(t => !t.IsCompleted);
                    }
                }
            }
            Task.WaitAll(taskList.ToArray());
        }

        #endregion
    }

    /// <summary>
    /// Opens its device in the constructor and reads version, serial number and user name. Status
    /// holds the open result's name.
    /// </summary>
    public class DeviceInfo : IDisposable
    {
        /// <summary>
        /// Position in FirmUpdate.Devices, assigned by SearchDevices.
        /// </summary>
        public int Index { get; set; }
        public Interface Interface { get; private set; }
        public int DeviceIndex { get; private set; }
        public string Location { get; private set; }
        public Device Device { get; private set; }
        public bool IsOpened { get { return Device.IsOpened; } }
        public string Status { get; private set; }
        public bool IsOK { get; private set; }
        public string ModelName { get; private set; }
        public string SerialNumber { get; private set; }
        public string Version { get; private set; }
        public string UserDefinedName { get; private set; }
        /// <summary>
        /// Indices of UpdateFiles entries whose updater accepted this device; replaced by
        /// UpdateTargetMap.
        /// </summary>
        public HashSet<int> TargetMap { get; set; } = new HashSet<int>();
        public UpdateFileInfo SelectedUpdateFile { get; set; }
        public int RemainTime { get; set; }

        public DeviceInfo(Interface face, int devIndex)
        {
            // Store device information
            Interface = face;
            DeviceIndex = devIndex;
            // Interface 3, device 1 gives "IF03 : Dev01".
            Location = string.Format("IF{0:00} : Dev{1:00}", face.Index, devIndex);
            ModelName = face.GetDeviceModelName(devIndex);
            // Open device
            Result ret;
            Device = new Device(face, devIndex, out ret);
            Status = ret.ToString();
            IsOK = (ret == Result.OK);
            if (IsOK)
            {
                string val;
                // Each feature is read separately; a failed read leaves only that property null.
                if (Device.GetFeature("DeviceVersion").GetValue(out val) == Result.OK)
                {
                    Version = val;
                }
                if (Device.GetFeature("DeviceSerialNumber").GetValue(out val) == Result.OK)
                {
                    SerialNumber = val;
                }
                if (Device.GetFeature("DeviceUserID").GetValue(out val) == Result.OK)
                {
                    UserDefinedName = val;
                }
            }
        }

        public void Dispose()
        {
            Device.Dispose();
        }

        /// <summary>
        /// With ignoreSameVersion, equal version strings exclude the file even when it is
        /// compatible: both "1.2" gives false.
        /// </summary>
        public bool IsTarget(UpdateFileInfo info, bool ignoreSameVersion)
        {
            if (info == null)
            {
                return false;
            }
            if (ignoreSameVersion)
            {
                if (Version == info.Version)
                {
                    return false;
                }
            }
            return TargetMap.Contains(info.Index);
        }
    }

    /// <summary>
    /// Holds one updater from a .guf file, with its text fields read once at construction;
    /// instances order by DisplayName.
    /// </summary>
    public class UpdateFileInfo : IComparable
    {
        public UpdateFileInfo(int index, FWUpdater updater, string displayName)
        {
            Index = index;
            Updater = updater;
            DisplayName = displayName;
            Version = Updater.GetInfo("Version");
            // Lone newlines become CR-LF pairs for display in Windows text controls.
            Description = Updater.GetInfo("Description").Replace("\n", "\r\n");
            ReleaseNotes = Updater.GetInfo("ReleaseNotes").Replace("\n", "\r\n");
            ReleaseNotesURL = Updater.GetInfo("ReleaseNotesURL");
        }

        public int Index { get; private set; }
        public FWUpdater Updater { get; private set; }
        public string DisplayName { get; private set; }
        public string Version { get; private set; }
        public string Description { get; private set; }
        public string ReleaseNotes { get; private set; }
        public string ReleaseNotesURL { get; private set; }
        public int CompareTo(object obj)
        {
            return this.DisplayName.CompareTo((obj as UpdateFileInfo).DisplayName);
        }
    }
}
