/*
 * Combines several device managers into one. Each added sub-manager's DeviceAdded and
 * DeviceRemoved events are raised again as this manager's own events and mirrored into a
 * dictionary keyed by device ID. Start and stop requests go to every sub-manager, and IsMonitoring
 * is true while any of them still monitors. Dispose unhooks and disposes each sub-manager it
 * holds, so a manager passed to AddDeviceIOManager is owned from then on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.DeviceIOLibrary
{
    /// <summary>
    /// Device IO Manager that wraps multiple device IO sub managers.
    /// 
    /// Permits detection of devices connected over different hardware interfaces.
    /// 
    /// </summary>
    public class MultiDeviceIOManager : DeviceIOManagerBase
    {
        private readonly List<IDeviceIOManager> _managers = new List<IDeviceIOManager>();
        /// <summary>
        /// A device reported again under the same ID replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<Guid, IDeviceIO> _devices = new Dictionary<Guid, IDeviceIO>();

        public MultiDeviceIOManager(IErrorLog errorLog) : base(errorLog)
        {
        }

        ///<see cref="IDeviceIOManager"/>
        public override List<IDeviceIO> Devices
        {
            get
            {
                // Sub-managers add and remove devices from their own monitor threads.
                lock (_devices)
                {
                    // Callers get a copy, so they can enumerate it while sub-managers change the
                    // dictionary.
                    return _devices.Values.ToList();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each handler is unhooked before disposal, so events raised while a sub-manager
                // shuts down no longer reach this manager.
                foreach (var manager in _managers)
                {
                    manager.DeviceAdded -= OnManagerDeviceAdded;
                    manager.DeviceRemoved -= OnManagerDeviceRemoved;
                    manager.Dispose();
                }
                _managers.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds an underlying device manager to this manager
        /// </summary>
        /// <param name="manager">Non-null device manager object</param>
        public void AddDeviceIOManager(IDeviceIOManager manager)
        {
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            // Only a direct reference to this manager is rejected. Adding the same manager twice
            // subscribes twice, so its events are forwarded twice.
            if (this == manager)
            {
                throw new ArgumentException("Cannot add self to MultiDeviceIOManager", "manager");
            }
            manager.DeviceAdded += OnManagerDeviceAdded;
            manager.DeviceRemoved += OnManagerDeviceRemoved;
            _managers.Add(manager);
        }

        public T GetDeviceIOManager<T>() where T : class, IDeviceIOManager
        {
            // Returns the first sub-manager of type T in the order they were added, or null.
            return _managers.Where(m => m is T).FirstOrDefault() as T;
        }

        public int DeviceIOManagerCount
        {
            get { return _managers.Count; }
        }

        ///<see cref="IDeviceIOManager"/>
        public override void StartMonitor()
        {
            if (_managers.Count < 1)
            {
                throw new InvalidOperationException("No device IO managers defined");
            }
            // IsMonitoring is true if any one sub-manager runs, so a restart after a partial start
            // throws here.
            if (IsMonitoring)
            {
                throw new InvalidOperationException("Monitor threads are already running");
            }
            // Start monitoring in all managers
            foreach (var manager in _managers)
            {
                manager.StartMonitor();
            }
        }

        ///<see cref="IDeviceIOManager"/>
        public override bool IsMonitoring
        {
            get
            {
                // With two sub-managers, one stopped and one still running, this returns true.
                foreach(var manager in _managers)
                {
                    if (manager.IsMonitoring)
                        return true;
                }
                return false;
            }
        }

        ///<see cref="IDeviceIOManager"/>
        public override void StopMonitor(uint timeout = 0)
        {
            // Stop monitoring in all managers
            foreach (var manager in _managers)
            {
                // Each stop is requested without waiting. The single wait below, bounded by
                // timeout, covers all of them together rather than waiting for each in turn.
                manager.StopMonitor(0);
            }
            ThreadUtils.WaitForTimeout(() => { return IsMonitoring; }, timeout);
        }

        protected virtual void OnManagerDeviceAdded(object sender, DeviceAddedEventArgs e)
        {
            // Handlers run before the device enters the dictionary, so a DeviceAdded handler
            // reading Devices will not yet see it. OnDeviceAdded also copies IsLogRawDataEnabled
            // onto the device.
            OnDeviceAdded(e);
            lock (_devices)
            {
                _devices[e.Device.DeviceID] = e.Device;
            }
        }

        protected virtual void OnManagerDeviceRemoved(object sender, DeviceRemovedEventArgs e)
        {
            try
            {
                // Removal happens before the event, so DeviceRemoved handlers no longer find the
                // device in Devices. An unknown ID is ignored.
                lock (_devices)
                {
                    _devices.Remove(e.DeviceID);
                }
                OnDeviceRemoved(e);
            }
            catch(Exception)
            {
                // Exceptions from removal handlers propagate, with their stack intact, back to the
                // sub-manager that raised the event.
                throw;
            }
        }
    }
}
