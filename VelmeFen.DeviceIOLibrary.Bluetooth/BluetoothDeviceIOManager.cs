/*
 * Runs a background thread that waits for the Bluetooth stack to come up, then starts asynchronous
 * device discovery on request or on a timer. The discovery callback compares each result with the
 * known devices. New addresses whose class matches a filter are queued, and known devices that are
 * missing from repeated discoveries are removed. On each wake-up, roughly once a second, the
 * thread drops devices that asked to be removed or have gone quiet, then queries queued devices
 * for a matching service and adds those that have one. The thread and the callback change the
 * device dictionary, the queue and the removed-during-discovery set under one lock.
 */
using System;
using System.Collections.Generic;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;
using VelmeFen.DotNetLibrary;
using System.Threading;
using System.Diagnostics;

namespace VelmeFen.DeviceIOLibrary.Bluetooth
{
    // Handles detection and lifecycle management of Device IO connections.
    // Devices are uniquely identfied by their Bluetooth address. Filters may be applied
    // to restrict the types of device discovered.
    public class BluetoothDeviceIOManager : DeviceIOManagerBase
    {
        // Discovery
        private Thread _monitorThread = null;
        /// <summary>
        /// Auto-reset: set by StartMonitor and DiscoverDevices and consumed by the monitor loop's
        /// WaitAny, so several requests made before one wake-up collapse into a single discovery.
        /// </summary>
        private EventWaitHandle _discoverEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set by the AutoDiscoveryPeriod setter; waking on it makes the loop skip that pass, and
        /// the new period is read on the next pass.
        /// </summary>
        private EventWaitHandle _resetTimeout = new AutoResetEvent(false);
        /// <summary>
        /// Auto-reset, so the signal is consumed by whichever wait sees it first: the retry wait in
        /// _WaitForBluetooth or the loop's WaitAny.
        /// </summary>
        private EventWaitHandle _terminateEvent = new AutoResetEvent(false);
        /// <summary>
        /// Guards _devices, _discoverQueue and _removedDuringDiscovery, which the monitor thread
        /// and the discovery callback both change.
        /// </summary>
        private object _locker = new object();
        /// <summary>
        /// Only changed while monitoring is off, because the monitor thread and the discovery
        /// callback iterate it.
        /// </summary>
        private List<DeviceFilter> _deviceFilters = new List<DeviceFilter>();
        /// <summary>
        /// In seconds; a negative value turns off both timed discovery and the first discovery at
        /// StartMonitor, leaving only DiscoverDevices.
        /// </summary>
        private int _autoDiscoveryPeriod = 30;
        /// <summary>
        /// True from the start of an asynchronous discovery until its completion callback; it
        /// prevents overlapping discoveries and tells _RemoveDevice to remember removed addresses.
        /// </summary>
        private bool _discovering = false;
        /// <summary>
        /// Keyed by the string from BluetoothAddress.ToString(); a value may be null, and readers
        /// skip such entries, which are dropped on the next discovery that misses them.
        /// </summary>
        private Dictionary<string, DiscoveredDevice> _devices = new Dictionary<string,DiscoveredDevice>();
        /// <summary>
        /// Addresses whose class matched a filter, waiting for their name to settle before
        /// _CheckForNewDevices queries their services.
        /// </summary>
        private List<BluetoothAddress> _discoverQueue = new List<BluetoothAddress>();
        /// <summary>
        /// Addresses removed while a discovery was running; that discovery's results may still list
        /// them, so they are not re-queued, and the set is cleared once those results are filtered.
        /// </summary>
        private HashSet<BluetoothAddress> _removedDuringDiscovery = new HashSet<BluetoothAddress>();
        /// <summary>
        /// Largest number of devices requested from each discovery.
        /// </summary>
        private const int BT_DISCOVER_MAX_DEVICES = 16;
        /// <summary>
        /// Consecutive misses a known, not data-active device is allowed before the next miss
        /// removes it; with 2, the third consecutive miss removes the device.
        /// </summary>
        private const int MAX_DEVICE_UNDISCOVER = 2;
        /// <summary>
        /// Time since the last discovery completed; reset, which also stops it, when a discovery
        /// starts, and restarted in the completion callback.
        /// </summary>
        private Stopwatch _btAutoDisco = new Stopwatch();

        // Constructors

        public BluetoothDeviceIOManager(IErrorLog errorLog)
            : base(errorLog)
        {
        }

        // Overrides

        protected override void Dispose(bool disposing)
        {
            // The thread is stopped before the devices are disposed and the events closed, since
            // the thread waits on those events and changes _devices.
            if (disposing)
            {
                if (this.IsMonitoring)
                {
                    // Waits for the thread (its wait for events takes up to a second), aborting
                    // it if it has not stopped by then.
                    this.StopMonitor(1000);
                }
                // Devices are disposed directly here, without the Removed call or the
                // DeviceRemoved event that _RemoveDevice makes.
                foreach (KeyValuePair<string, DiscoveredDevice> kvp in _devices)
                {
                    if (kvp.Value != null)
                    {
                        kvp.Value.Dispose();
                    }
                }
                _devices.Clear();

                _discoverEvent.Close();
                _resetTimeout.Close();
                _terminateEvent.Close();
            }
            base.Dispose(disposing);
        }

        // Public properties

        // AutoDiscoveryPeriod
        //
        // Specifies how often Bluetooth discovery should be performed, to facilitate the detection
        // of new devices. Changing the period restarts the timeout.
        //
        // The default is once every 30 seconds.

        public int AutoDiscoveryPeriod
        {
            get
            {
                return _autoDiscoveryPeriod;
            }
            set
            {
                _autoDiscoveryPeriod = value;
                // The stopwatch is not touched, so the new period is measured from the last
                // discovery completion. Example: if the period changes from 30 to 10 twelve
                // seconds after a completion, the elapsed time is already past 10000 ms, so the
                // next pass starts a discovery.
                _resetTimeout.Set();
            }
        }

        // Public methods

        // ClearDeviceFilters
        //
        // Clear all device filters.

        public void ClearDeviceFilters()
        {
            if (this.IsMonitoring)
            {
                throw new InvalidOperationException("Filters cannot be changed while monitoring is active");
            }
            _deviceFilters.Clear();
        }

        // AddDeviceFilter
        //
        // Detect devices matching the specified filters.

        public void AddDeviceFilter(DeviceClass deviceClassFilter, ServiceClass deviceServiceClassFilter, string deviceNameFilter, string serviceNameFilter, Guid serviceClassFilter)
        {
            if (this.IsMonitoring)
            {
                throw new InvalidOperationException("Filters cannot be changed while monitoring is active");
            }
            _deviceFilters.Add(new DeviceFilter(deviceClassFilter, deviceServiceClassFilter, deviceNameFilter, serviceNameFilter, serviceClassFilter));
        }
        public void AddDeviceFilter(uint classOfDeviceFilter, string deviceNameFilter, string serviceNameFilter, Guid serviceClassFilter)
        {
            if (this.IsMonitoring)
            {
                throw new InvalidOperationException("Filters cannot be changed while monitoring is active");
            }
            _deviceFilters.Add(new DeviceFilter(classOfDeviceFilter, deviceNameFilter, serviceNameFilter, serviceClassFilter));
        }
        public void AddDeviceFilter(DeviceClass deviceClassFilter, ServiceClass deviceServiceClassFilter, string deviceNameFilter, string serviceNameFilter)
        {
            // Without a service class argument, filters look for SerialPort service records.
            this.AddDeviceFilter(deviceClassFilter, deviceServiceClassFilter, deviceNameFilter, serviceNameFilter, BluetoothService.SerialPort);
        }
        public void AddDeviceFilter(uint classOfDeviceFilter, string deviceNameFilter, string serviceNameFilter)
        {
            this.AddDeviceFilter(classOfDeviceFilter, deviceNameFilter, serviceNameFilter, BluetoothService.SerialPort);
        }

        // Public overrides

        public override void StartMonitor()
        {
            // Does nothing while the previous thread is still alive, including after
            // StopMonitor(0) if that thread has not exited yet.
            if (!this.IsMonitoring)
            {
                _monitorThread = new Thread(_MonitorThread);
                _monitorThread.Name = "BluetoothDeviceIOManager._MonitorThread";
                _monitorThread.IsBackground = true;

                // Clears leftover signals, such as a terminate set while no thread was waiting,
                // which would otherwise end the new thread at once.
                _terminateEvent.Reset();
                _resetTimeout.Reset();
                _discoverEvent.Reset();

                _monitorThread.Start();

                // The auto-reset event stays set until the thread reaches its loop after Bluetooth
                // initialises, so the first pass starts a discovery.
                if (this.AutoDiscoveryPeriod >= 0)
                {
                    _discoverEvent.Set();
                }
            }
        }

        public override bool IsMonitoring
        {
            get
            {
                if (_monitorThread == null)
                {
                    return false;
                }

                // Becomes false as soon as the thread method returns, even before StopMonitor
                // clears the reference.
                return _monitorThread.IsAlive;
            }
        }

        /// <summary>
        /// With timeout 0 it only signals: the thread ends on its next wake-up and the reference is
        /// kept. With a timeout it waits, aborts the thread if it is still alive, waits again, then
        /// clears the reference.
        /// </summary>
        public override void StopMonitor(uint timeout = 0)
        {
            _terminateEvent.Set();
            if (timeout > 0)
            {
                // Wait for termination
                ThreadUtils.WaitForTimeout(() => this.IsMonitoring, timeout);

                // Abort if still executing
                if (this.IsMonitoring)
                {
                    // Raises ThreadAbortException in the thread; _MonitorThread catches it, and
                    // its finally still disposes the Bluetooth component.
                    _monitorThread.Abort();

                    // Wait for termination
                    ThreadUtils.WaitForTimeout(() => this.IsMonitoring, timeout);
                }

                _monitorThread = null;
            }
        }

        // DiscoverDevices
        //
        // Request an immediate discovery operation.

        public void DiscoverDevices()
        {
            // Only signals; if a discovery is already running, the loop consumes the request
            // without starting another.
            _discoverEvent.Set();
        }

        public override List<IDeviceIO> Devices
        {
            get
            {
                // Returns a snapshot; later additions and removals do not change the returned
                // list.
                List<IDeviceIO> devices = new List<IDeviceIO>();
                // The monitor thread and the discovery callback change _devices under _locker.
                lock (_locker)
                {
                    foreach (DiscoveredDevice dd in _devices.Values)
                    {
                        // DiscoveredDevice.Dispose sets Device to null, so disposed entries are
                        // skipped as well as null values.
                        if (dd != null && dd.Device != null)
                        {
                            devices.Add(dd.Device);
                        }
                    }
                }

                return devices;
            }
        }

        //  _MonitorThread
        //
        //  Monitor currently accessible bluetooth devices, a handle the arrival of new devices.
        //  In addition to discovering new bluetooth devices, periodical comparison of discvovered devices
        //  with the bluetooth device list enables detection of devices have been removed.

        private void _MonitorThread()
        {
            Logger.WriteLine("Bluetooth Device Monitor Thread Started");

            // Declared outside the try so that finally can dispose whatever component was created.
            BluetoothComponent bluetooth = null;

            try
            {
                // Wait for Bluetooth to initialised
                bluetooth = _WaitForBluetooth();

                // Null means terminate was signalled before Bluetooth came up; the thread then
                // ends without entering the loop.
                if (bluetooth != null)
                {
                    // Timed discovery counts from the moment Bluetooth became available.
                    _btAutoDisco.Start();

                    // Runs when each asynchronous discovery ends and passes the results to
                    // _FilterDiscoveredDevices.
                    bluetooth.DiscoverDevicesComplete += new EventHandler<DiscoverDevicesEventArgs>(this._OnDiscoverBTDevicesComplete);

                    // When several handles are set, WaitAny returns the lowest index, so terminate
                    // takes precedence over a pending discovery request.
                    WaitHandle[] waitHandles = new WaitHandle[] { _terminateEvent, _discoverEvent, _resetTimeout };

                    while (true)
                    {                        
                        // On timeout WaitAny returns WaitHandle.WaitTimeout, which falls through
                        // to a normal pass, so maintenance runs about once a second.
                        int result = WaitHandle.WaitAny(waitHandles, 1000);

                        if (result == 0)    // terminate
                        {
                            break;
                        }
                        else if (result == 2)   // reset timeout
                        {
                            continue;
                        }

                        // An error in one pass is logged, and the loop continues at the next
                        // wake-up.
                        try
                        {
                            // Monitor existing bluetooth devices so we can identify when they disconnect.

                            this._CheckForInactiveDevices();

                            // Check for new devices

                            this._CheckForNewDevices();

                            // Recomputed on every pass so a changed period takes effect at once.
                            // Example: a period of 30 gives 30000 ms, so the first pass 30 s after
                            // the last completion starts a discovery.
                            long autoDiscoMS = this.AutoDiscoveryPeriod < 0 ? long.MaxValue : this.AutoDiscoveryPeriod * 1000L;

                            // Start a new discovery operation if requested to discover or AutoDiscoveryPeriod has elapsed

                            if (!_discovering && (result == 1 || _btAutoDisco.ElapsedMilliseconds >= autoDiscoMS))
                            {
                                Logger.WriteLine("Discovering Bluetooth Devices...");
                                // A discovery starts on an explicit request (result 1) or when the
                                // period has elapsed, but never while another is running.
                                _discovering = true;
                                // Elapsed time stays at zero until the completion callback
                                // restarts the stopwatch.
                                _btAutoDisco.Reset();

                                try
                                {
                                    // Raised before the asynchronous request; if the request
                                    // throws, no completion callback follows.
                                    this.OnDiscoverDevicesStart();

                                    // Discover all reachable remote bluetooth devices. This is an asynchronous operation with
                                    // results delivered via _OnDiscoverBTDevicesComplete
                                    //
                                    bluetooth.DiscoverDevicesAsync(BT_DISCOVER_MAX_DEVICES, true, false, true, true, null);
                                }
                                catch
                                {
                                    // No discovery is under way, so a later pass may start one.
                                    _discovering = false;
                                    throw;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.LogError(ErrorType.Critical, BluetoothDeviceIOError.BluetoothCommunicationException, "Bluetooth communication failure - " + ex.Message, ex);
                        }
                    }  // while
                }
            }
            catch (ThreadAbortException)
            {
                // ThreadAbortException is raised again at the end of this catch, so finally runs
                // but the final Terminated line is not logged.
                Logger.WriteLine("Bluetooth Device Monitor Thread Aborted");
            }
            catch (Exception ex)
            {
                // An error outside the loop, such as one while waiting for Bluetooth, ends the
                // thread after it is logged.
                ErrorLog.LogError(ErrorType.Critical, BluetoothDeviceIOError.BluetoothCommunicationException, "Bluetooth communication failure - " + ex.Message, ex);
            }
            finally
            {
                if (bluetooth != null)
                {
                    // Disposed on every exit path, including an abort.
                    bluetooth.Dispose();
                }
            }

            Logger.WriteLine("Bluetooth Device Monitor Thread Terminated");
        }

        /// <summary>
        /// Runs on the monitor thread and holds _locker for all its work, including the one-second
        /// sleeps and service queries, so Devices and the discovery callback wait until it returns.
        /// Each of up to five passes sleeps, then walks the queue. A queried device leaves the
        /// queue, while a postponed or failed one stays for the next pass. Example: with queue [A,
        /// B], where A's name is still its address and B is supported, pass one leaves [A]; if A's
        /// name never resolves, A is dropped after pass five.
        /// </summary>
        private void _CheckForNewDevices()
        {
            lock (_locker)
            {
                if (_discoverQueue.Count == 0)  // No work to do
                {
                    return;
                }

                // Process newly discovered devices
                for (int retries = 0; _discoverQueue.Count > 0 && retries < 5; retries++)
                {
                    // Allow device to settle and get name
                    Thread.Sleep(1000);

                    // idx only advances past entries that stay queued; RemoveAt shifts the next
                    // entry into position idx.
                    int idx = 0;
                    while (idx < _discoverQueue.Count)
                    {
                        BluetoothDeviceInfo device = new BluetoothDeviceInfo(_discoverQueue[idx]);
                        device.Refresh();
                        device.Update();

                        // A name equal to the address text has not resolved yet, and the name
                        // filter needs the real name, so the query waits for a later pass.
                        if (this._NameLooksLikeAddress(device))
                        {
                            Logger.WriteLine("Postponing Bluetooth Device Query: " + device.DeviceAddress + " " + device.DeviceName + " (DeviceName looks like address)", LoggerColour.Grey);
                            ++idx;
                            continue;
                        }
                        else
                        {
                            Logger.WriteLine("Querying Bluetooth Device: " + device.DeviceAddress + " " + device.DeviceName);
                        }

                        DiscoveredDevice dd = null;
                        try
                        {
                            // Logs SerialPort records, whatever service class the filters use.
                            Utils.LogServices(device, BluetoothService.SerialPort);

                            // Filters are tried in order and the first non-negative RFCOMM channel
                            // is used; -1 means no filter matched.
                            int port = this._LookupFilteredDeviceService(device);
                            if (port >= 0)
                            {
                                BluetoothDeviceIO bdio = new BluetoothDeviceIO(device, (byte)port);
                                dd = new DiscoveredDevice(bdio);

                                // DeviceAdded is raised while _locker is held and before the
                                // device is stored in _devices.
                                this.OnDeviceAdded(new DeviceAddedEventArgs(bdio));

                                _devices.Add(device.DeviceAddress.ToString(), dd);

                                Logger.WriteLine("Supported Device Found: " + device.DeviceAddress + " " + device.DeviceName, LoggerColour.Red);
                            }
                            else
                            {
                                Logger.WriteLine("Unsupported Bluetooth Device Skipped: " + device.DeviceAddress + " " + device.DeviceName, LoggerColour.Grey);
                            }

                            // Supported and unsupported devices both leave the queue after a
                            // successful query; only postponed or failed ones are retried.
                            _discoverQueue.RemoveAt(idx);
                        }
                        catch (Exception ex)
                        {
                            // If the query fails after the wrapper was created, the wrapper is
                            // disposed and the address stays queued for retry.
                            if (dd != null)
                            {
                                dd.Dispose();
                            }
                            Logger.WriteLine("Communication error during query of bluetooth device " + device.DeviceName + " - " + ex.InnermostException().Message);
                            ++idx;
                        }
                    }  // while
                }
                // Anything still queued after five passes is dropped; it is queued again only when
                // a later discovery finds it as new.
                _discoverQueue.Clear(); // Remove devices that can't be queried after 5 a total of 5 seconds
            }
        }

        /// <summary>
        /// Tries to create the component, then retries every two seconds while the attempt reports
        /// failure, passing each failure to the error log as a warning, until creation succeeds or
        /// terminate is signalled. Returns null when terminate is signalled first.
        /// </summary>
        private BluetoothComponent _WaitForBluetooth()
        {
            BluetoothComponent bluetooth = null;

            while (!this.ErrorLog.TryCatch(() => { bluetooth = new BluetoothComponent(); }, ErrorType.Warning, BluetoothDeviceIOError.BluetoothInitialisationFailure, "Bluetooth initialisation failure"))
            {
                // Waiting on terminate instead of sleeping lets StopMonitor end the thread during
                // retries; the wait consumes the auto-reset signal.
                if (_terminateEvent.WaitOne(2000))
                {
                    break;
                }
            }

            if (bluetooth != null)
            {
                this.ErrorLog.LogError(ErrorType.Information, BluetoothDeviceIOError.BluetoothInitialised, "Bluetooth initialised successfully", null);
            }

            return bluetooth;
        }

        /// <summary>
        /// Removes devices that set RequestRemove and open devices with no data activity; closed
        /// devices are left to discovery. Returns the number removed.
        /// </summary>
        private int _CheckForInactiveDevices()
        {
            lock (_locker)
            {
                // Keys are collected first because _RemoveDevice removes entries from _devices,
                // which cannot change while it is being enumerated.
                HashSet<string> removed = new HashSet<string>();
                foreach (KeyValuePair<string, DiscoveredDevice> kvp in _devices)
                {
                    BluetoothDeviceIO device = kvp.Value?.Device;
                    if (device != null)
                    {
                        if (device.RequestRemove || (device.IsOpen && !device.IsDataActive))
                        {
                            removed.Add(kvp.Key);
                        }
                    }
                }

                foreach (string key in removed)
                {
                    this._RemoveDevice(_devices[key]);
                    Logger.WriteLine("Bluetooth Device Removed due to removal request or data IO inaction: " + key, LoggerColour.Grey);
                }

                return removed.Count;
            }
        }

        /// <summary>
        /// Completion handler for each asynchronous discovery. An error or a null device list is
        /// only logged; otherwise the results go to _FilterDiscoveredDevices, and any exception it
        /// throws is logged here and goes no further.
        /// </summary>
        private void _OnDiscoverBTDevicesComplete(object sender, DiscoverDevicesEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.WriteLine("OnDiscoverDevicesComplete Bluetooth Discovery Exception - " + e.Error.Message, LoggerColour.Green);
                if (e.Error.InnerException != null)
                {
                    Logger.WriteLine("  Inner Exception: " + e.Error.InnermostException().Message);
                }
                Logger.WriteLine("  Stack Trace: " + e.Error.StackTrace);
            }
            else if (e.Devices == null)
            {
                Logger.WriteLine("OnDiscoverDevicesComplete NULL Device list", LoggerColour.Green);
            }
            else
            {
                try
                {
                    Logger.WriteLine("OnDiscoverDevicesComplete (" + e.Devices.Length + ")");

                    Int32 numExceptions;
                    this._FilterDiscoveredDevices(e.Devices, out numExceptions);
                }
                catch (Exception ex)
                {
                    Logger.WriteLine("Unexpected exception during BluetoothDeviceIOManager._OnDiscoverDevicesComplete - " + ex.DetailedMessage());
                }
            }

            // On every outcome the timer restarts and _discovering clears, so the next timed
            // discovery is measured from this completion.
            _btAutoDisco.Reset();
            _btAutoDisco.Start();
            _discovering = false;
        }
        
        private bool _NameLooksLikeAddress(BluetoothDeviceInfo device)
        {
            // The address is formatted with the "C" format and compared with the name, ignoring
            // case; equal text is taken as an unresolved name.
            string deviceAddressAscii = device.DeviceAddress.ToString("C");
            return String.Compare(deviceAddressAscii, device.DeviceName, true) == 0;
        }

        /// <summary>
        /// Reconciles one discovery result with _devices under _locker. New addresses whose class
        /// matches any filter are queued, known ones have their miss count cleared, and known
        /// devices absent from the result are counted as missing or removed. The completion event
        /// is raised after the lock is released, carrying the device, queue and removed counts.
        /// Returns true when nothing was counted as missing or removed.
        /// </summary>
        private bool _FilterDiscoveredDevices(BluetoothDeviceInfo[] discoveredDevices, out Int32 numExceptions)
        {
            numExceptions = 0;

            Int32 deviceCount = 0;  // total device count
            Int32 queueCount = 0;   // total updated and known devices
            Int32 removedCount = 0; // count of devices removed as a result of discovery

            lock (_locker)
            {
                foreach (BluetoothDeviceInfo device in discoveredDevices)
                {
                    DiscoveredDevice discoveredDevice = null;
                    // Addresses removed during this discovery are skipped, so a device just
                    // dropped for inactivity is not queued again from stale results.
                    if (_devices.TryGetValue(device.DeviceAddress.ToString(), out discoveredDevice) || _removedDuringDiscovery.Contains(device.DeviceAddress))
                    {
                        if (discoveredDevice != null)
                        {
                            discoveredDevice.UndiscoverCount = 0;
                        }
                        continue;
                    }

                    Logger.WriteLine("Bluetooth Device: " + device.DeviceAddress + ", Name: " + device.DeviceName + ", Class: " + device.ClassOfDevice);
                    // Only the class is checked here; the name and service checks wait for
                    // _CheckForNewDevices, after the name has had time to resolve.
                    foreach (DeviceFilter filter in _deviceFilters)
                    {
                        if (filter.MatchesDeviceClass(device))
                        {
                            Logger.WriteLine("New Bluetooth Device Discovered (class match 0x" + device.ClassOfDevice.Value.ToString("X6") + "): " + device.DeviceAddress + " " + device.DeviceName, LoggerColour.Red);
                            _discoverQueue.Add(device.DeviceAddress);   // Full query delayed until the name is updated
                            break;
                        }
                    }  // foreach (DeviceFilter filter in _deviceFilters)
                }

                HashSet<string> updatedDiscoveredDevices = new HashSet<string>();
                foreach (BluetoothDeviceInfo device in discoveredDevices)
                {
                    updatedDiscoveredDevices.Add(device.DeviceAddress.ToString());
                }

                HashSet<string> undiscoveredDevices = new HashSet<string>();
                foreach (string key in _devices.Keys)
                {
                    if (!updatedDiscoveredDevices.Contains(key))
                    {
                        undiscoveredDevices.Add(key);
                    }
                }

                foreach (string key in undiscoveredDevices)
                {
                    DiscoveredDevice dd = _devices[key];
                    if (dd != null)
                    {
                        // An open device that is still moving data is kept, and its miss count is
                        // left unchanged.
                        if (dd.Device.IsOpen && dd.Device.IsDataActive)
                        {
                            Logger.WriteLine("Bluetooth Device Disappeared but still active: " + key);
                            continue;
                        }
                        else if (dd.UndiscoverCount < MAX_DEVICE_UNDISCOVER)
                        {
                            // Counted in removedCount even though the device stays. Example: the
                            // first and second consecutive misses raise UndiscoverCount to 1 and
                            // 2, and the third removes the device.
                            ++removedCount;
                            Logger.WriteLine("Bluetooth Device Disappeared (Undiscover pass " + (++dd.UndiscoverCount) + "): " + key);
                            continue;
                        }
                        else
                        {
                            ++removedCount;
                            // _RemoveDevice raises DeviceRemoved; the null-entry branch below
                            // removes the entry without an event.
                            this._RemoveDevice(dd);
                        }
                    }
                    else
                    {
                        _devices.Remove(key);
                    }
                    Logger.WriteLine("Bluetooth Device Removed: " + key, LoggerColour.Grey);
                }
                // Cleared here because the discovery these addresses were protected from has now
                // been filtered.
                _removedDuringDiscovery.Clear();

                queueCount = _discoverQueue.Count;
                deviceCount = _devices.Count;
            }

            this.OnDiscoverDevicesComplete(new DiscoverDevicesCompleteEventArgs(deviceCount, queueCount, removedCount));

            return removedCount == 0;
        }

        /// <summary>
        /// Called with _locker held. Removes the entry first, then calls Removed and raises
        /// DeviceRemoved, each through the error log so that a throwing device or handler does not
        /// stop the rest, then disposes. dd.Device must be non-null, which each caller checks.
        /// </summary>
        private void _RemoveDevice(DiscoveredDevice dd)
        {
            _devices.Remove(dd.Device.DeviceAddress.ToString());
            this.ErrorLog.TryCatch(() => dd.Device.Removed(), ErrorType.Warning, "Exception during device removal");
            this.ErrorLog.TryCatch(() => this.OnDeviceRemoved(new DeviceRemovedEventArgs(dd.Device.DeviceID, dd.Device.DeviceName)), ErrorType.Warning, "Exception during device removal");
            if (_discovering)
            {
                // Remembered so that the running discovery's results do not re-queue this address.
                _removedDuringDiscovery.Add(dd.Device.DeviceAddress);
            }
            // Disposal comes last because the lambdas above read dd.Device, which Dispose sets to
            // null.
            dd.Dispose();
        }

        // Filter discovered device against matching device filter and return the matched service
        private int _LookupFilteredDeviceService(BluetoothDeviceInfo device)
        {
            // The first matching filter wins, so the order of AddDeviceFilter calls sets priority
            // when filters overlap.
            foreach (DeviceFilter filter in _deviceFilters)
            {
                int port = filter.FindDeviceService(device);
                if (port >= 0)
                {
                    return port;
                }
            }
            return -1;
        }

        // Holds filters to be matched against discovered devices
        private sealed class DeviceFilter
        {
            // Public properties

            public ClassOfDevice	ClassOfDeviceFilter { get; private set; }
            public string			DeviceNameFilter { get; private set; }
            public string			ServiceNameFilter { get; private set; }
            public Guid				ServiceClassFilter { get; private set; }

            // Constructors

            public DeviceFilter(DeviceClass deviceClassFilter, ServiceClass deviceServiceClassFilter, string deviceNameFilter, string serviceNameFilter, Guid serviceClassFilter)
            {
                ClassOfDeviceFilter = new ClassOfDevice(deviceClassFilter, deviceServiceClassFilter);
                DeviceNameFilter = deviceNameFilter;
                ServiceNameFilter = serviceNameFilter;
                ServiceClassFilter = serviceClassFilter;
            }
            public DeviceFilter(uint classOfDeviceFilter, string deviceNameFilter, string serviceNameFilter, Guid serviceClassFilter)
            {
                ClassOfDeviceFilter = new ClassOfDevice(classOfDeviceFilter);
                DeviceNameFilter = deviceNameFilter;
                ServiceNameFilter = serviceNameFilter;
                ServiceClassFilter = serviceClassFilter;
            }

            // Public methods

            public bool MatchesDeviceClass(BluetoothDeviceInfo device)
            {
                // Compared through object.Equals, so a device with no class value never matches a
                // non-null filter class.
                return object.Equals(device.ClassOfDevice, this.ClassOfDeviceFilter);
            }

            public int FindDeviceService(BluetoothDeviceInfo device)
            {
                // Class and name must both match before the device's service records are queried.
                if (!this.MatchesDeviceClass(device) || !this._TestDeviceName(device))
                {
                    return -1;
                }

                return this._LookupDeviceService(device);
            }

            // Private methods

            private bool _TestDeviceName(BluetoothDeviceInfo device)
            {
                // A null or empty name filter accepts any name; otherwise the match is a
                // case-insensitive prefix test. Example: filter "abc" accepts "ABC-123".
                return (String.IsNullOrEmpty(this.DeviceNameFilter) ||
                        device.DeviceName.StartsWith(this.DeviceNameFilter, true, System.Globalization.CultureInfo.InvariantCulture));
            }

            private int _LookupDeviceService(BluetoothDeviceInfo device)
            {
                // Returns the RFCOMM channel of the first record of the filter's service class
                // whose name matches, or -1.
                return Utils.LookupServiceByName(device, this.ServiceClassFilter, this.ServiceNameFilter);
            }
        }

        // Holds device discovery related information
        private sealed class DiscoveredDevice : IDisposable
        {
            /// <summary>
            /// Owns the device wrapper; Device becomes null once disposed.
            /// </summary>
            public BluetoothDeviceIO    Device { get; private set; }
            /// <summary>
            /// Consecutive discoveries that have missed this device; reset to 0 whenever a
            /// discovery finds it.
            /// </summary>
            public Int32                UndiscoverCount { get; set; }

            public DiscoveredDevice(BluetoothDeviceIO device)
            {
                Device = device;
                UndiscoverCount = 0;
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
            private void Dispose(bool disposing)
            {
                // The finalizer path passes false and releases nothing; the wrapper is only
                // disposed through an explicit Dispose.
                if (disposing && Device != null)
                {
                    Device.Dispose();
                    Device = null;
                }
            }
            ~DiscoveredDevice()
            {
                this.Dispose(false);
            }
        }
    }
}
