/*
 * Lists the devices reported by a GeneaDeviceManager in a grid bound to a BindingList, lets the
 * user tick per-device stream writing and auto-streaming, and feeds the selected row's device to
 * the live sensor display. The manager is created one second after Load by a one-shot timer. Its
 * added, removed and error events, and each device's status events, are passed through BeginInvoke
 * before they touch the list or grid. Settings keep the output folder and the serials marked for
 * auto-stream. Dispose calls DisposeManager, which disposes every item and then the manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using VelmeFen.GeneaLibrary;
using VelmeFen.GeneaLibrary.Bluetooth;
using VelmeFen.DotNetLibrary;

using JalsaVio.Utility;


namespace JalsaVio
{
	public partial class DataStreamingUI : UserControl
	{
		// ***
		// *** CONSTS
		// ***
		private const float LIVE_TEMP_COMP = -0.0035f;


		// ***
		// *** MEMBER FIELDS
		// ***
		GeneaDeviceManager _manager;
		/// <summary>
		/// Row currently shown in liveSensorData, compared by reference in IsLiveDeviceItem; null
		/// when no row is live.
		/// </summary>
		private ListViewDeviceItem liveDeviceItem;
		/// <summary>
		/// Grid data source; items are disposed when removed in RemoveGeneaDevice or cleared in
		/// DisposeManager.
		/// </summary>
		private BindingList<ListViewDeviceItem> _devices = new BindingList<ListViewDeviceItem>();
		/// <summary>
		/// Delays manager start after Load; it is disposed on its first tick.
		/// </summary>
		private System.Windows.Forms.Timer _initTimer = new System.Windows.Forms.Timer();


		// ***
		// *** PROPITIES
		// ***

		// *** PUBLIC PROPERTIES ***

		public BindingList<ListViewDeviceItem> Devices
		{
			// The same instance is the grid's DataSource, so adds and removes here appear as grid
			// rows.
			get { return _devices; }
		}


		// *** PROTECTED PROPERTIES ***

		///<summary>If true all devices should always have streaming enabled.</summary>
		protected bool AlwaysStream		{ get; set; }


		// ***
		// *** CONSTRUCTION
		// ***
		public DataStreamingUI()
		{
			InitializeComponent();

			// Rows come only from device-added events, never from a new grid row; removal stays
			// allowed for RemoveAt.
			_devices.AllowNew = false;
			_devices.AllowRemove = true;

			// Committing as soon as a check box cell is dirty makes CellValueChanged fire on the
			// click rather than when the cell loses focus.
			dataGridDevices.CurrentCellDirtyStateChanged += dataGridDevices_CurrentCellDirtyStateChanged;
			// Mono ticks a check box cell without raising the dirty state event
			dataGridDevices.CellContentClick += dataGridDevices_CurrentCellDirtyStateChanged;
			dataGridDevices.CellValueChanged += dataGridDevices_CellValueChanged;
			// Columns come from the designer and map by DataPropertyName; auto-generation would
			// add a column per public property.
			dataGridDevices.AutoGenerateColumns = false;
			dataGridDevices.DataSource = Devices;

			AlwaysStream = false;
			// Setting Text raises TextChanged, which saves the value back; a blank or whitespace
			// saved path falls back to Folders.GetDataFolder().
			textBoxDataFolder.Text = Properties.Settings.Default.DataStreamingOutputPath;
			if(textBoxDataFolder.Text.IsEmptyOrWhiteSpace())
			{
				textBoxDataFolder.Text = Folders.GetDataFolder();
			}
		}

		private void DataStreamingUI_Load(object sender, EventArgs e)
		{
			// InitGeneaLibrary runs on the first tick, 1000 ms after the control loads.
			_initTimer.Tick += _OnInitTimerTick;
			_initTimer.Interval = 1000;
			_initTimer.Start();
		}

		// *** PUBLIC METHODS ***

		public void DisposeManager()
		{
			// Items are disposed before the list is cleared, then the live monitor is stopped
			// before the manager itself is disposed.
			foreach(ListViewDeviceItem dev in _devices)
			{
				dev.Dispose();
			}
			_devices.Clear();

			if(_manager != null)
			{
				_manager.StopLiveDeviceMonitor();
				_manager.Dispose();
			}
		}

		public void ActivateView()
		{
			// This is called when this view is activated to give it a chance to do tasks it only
			// wants to do when it is activated.
			Show();

		}


		// *** PRIVATE METHODS ***


		private void _OnInitTimerTick(object sender, EventArgs args)
		{
			// Stopping and disposing the timer first makes this handler run once, so only one
			// manager is ever created here.
			_initTimer.Stop();
			_initTimer.Dispose();

			InitGeneaLibrary();
		}

		private void InitGeneaLibrary()
		{
			try
			{
				Logger.AddLogger(new DebugLogger());

				if(DebugForm.IsValid)
				{
					Logger.AddLogger(DebugForm.Instance.Logger);
				}

				// The label starts in the searching state; a BluetoothInitialisationFailure error
				// later switches it to the red message.
				SetBluetoothAvailable(true);

				// Handlers are attached before EnableBluetooth and StartLiveDeviceMonitor so
				// events raised during start-up are not missed.
				_manager = new GeneaDeviceManager();
				_manager.GeneaDeviceAdded += OnGeneaDeviceAdded;
				_manager.GeneaDeviceRemoved += OnGeneaDeviceRemoved;
				_manager.ErrorEvent += OnGeneaManagerError;

				_manager.EnableBluetooth();
				_manager.SetBluetoothAutodiscoveryPeriod(5);
				_manager.StartLiveDeviceMonitor();
			}
			catch(Exception ex)
			{
				// Any failure above is only shown in a dialog; there is no retry.
				string msg = "Unable to start Bluetooth device manager - " + ex.Message;
				MessageBox.Show(this, msg, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void OnGeneaDeviceAdded(object sender, GeneaDeviceAddedEventArgs e)
		{
			// BeginInvoke queues the change on the UI thread, so _devices and the grid are changed
			// only there.
			BeginInvoke(new Action(() => AddGeneaDevice(e.GeneaDevice)));
		}

		private void OnGeneaDeviceRemoved(object sender, GeneaDeviceRemovedEventArgs e)
		{
			BeginInvoke(new Action(() => RemoveGeneaDevice(e.GeneaDeviceID)));
		}

		private void OnGeneaManagerError(object sender, ErrorLogEventArgs e)
		{
			// Every error is logged, e.g. a fatal error with count 3 gives "*** FATAL(3) - "
			// followed by its message.
			Logger.WriteLine("*** " + e.Error.Type.ToString().ToUpper() + "(" + e.ErrorCount.ToString() + ") - " + e.Error.Message);

			// Send to UI thread
			if(IsHandleCreated)
			{
				// BeginInvoke needs a window handle, so without one the error is only logged.
				BeginInvoke(new Action(() => ReportGeneaError(e.Error, e.ErrorCount)));
			}
		}

		private void ReportGeneaError(Error err, int errCount)
		{
			// Fatal errors show a dialog and stop; other errors only change the Bluetooth label
			// when their ID matches one of the two below, and are otherwise ignored.
			if(err.Type == ErrorType.Fatal)
			{
				MessageBox.Show(this, err.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if(err.ID == "BluetoothInitialised")
			{
				SetBluetoothAvailable(true);
			}
			else if(err.ID == "BluetoothInitialisationFailure")
			{
				SetBluetoothAvailable(false);
			}
		}

		private void SetBluetoothAvailable(bool available)
		{
			if(!available)
			{
				labelBluetoothError.Text = "No Bluetooth hardware present - please enable or plug in Bluetooth to detect GENEAir devices";
				labelBluetoothError.ForeColor = Color.Red;
			}
			else
			{
				labelBluetoothError.Text = "Searching for GENEAir devices";
				labelBluetoothError.ForeColor = Color.Green;
			}
		}

		private void AddGeneaDevice(IGeneaDevice device)
		{
			// We are deteting a bluetooth device, there must be Bluetooth hardware
			SetBluetoothAvailable(true);

			string serial = device.DeviceIdentity.DeviceUniqueSerialCode;
			// The saved serial list restores the auto-stream tick, so a device ticked earlier
			// starts writing when it reconnects.
			bool autoStream = Properties.Settings.Default.AutoStreamDevices.Contains(serial);
			var item = new ListViewDeviceItem(device, autoStream);

			device.StatusUpdate += OnLiveDeviceStatusUpdate;
			device.DataPageBegin += OnLiveDeviceDataPageBegin;
			device.DataPageError += OnLiveDeviceDataPageError;

			// Applies the LIVE_TEMP_COMP constant to every detected device.
			device.ZAxisTemperatureCompensation = LIVE_TEMP_COMP;

			_devices.Add(item);

			// With AlwaysStream on, each new device starts streaming at once, selected or not.
			if(AlwaysStream)
			{
				device.BeginStreamData();
			}

			Sound.PlayAlias("DeviceConnect", true);

			JalsaVioForm.SetStatusString(device.DeviceIdentity.DeviceType.ToString() + " Bluetooth device " + serial + " detected");


			if(autoStream)
			{
				// The second argument is whether the device must keep streaming regardless of
				// writing; true here only under AlwaysStream or if the item is already live.
				item.UpdateDeviceStreaming(textBoxDataFolder.Text, AlwaysStream || IsLiveDeviceItem(item));
			}
		}

		private void RemoveGeneaDevice(Guid deviceID)
		{
			// Only the first item with a matching ID is removed; an unknown ID does nothing.
			for(int i = 0; i < _devices.Count; i++)
			{
				if(_devices[i].Device.GeneaDeviceID == deviceID)
				{
					JalsaVioForm.SetStatusString(_devices[i].Device.DeviceIdentity.DeviceType.ToString() + " Bluetooth device " + _devices[i].Device.DeviceIdentity.DeviceUniqueSerialCode + " removed");

					// The live device is released first, so SetLiveDevice can detach it from
					// liveSensorData and end its stream while the item is still in the list.
					if(IsLiveDeviceItem(_devices[i]))
					{
						SetLiveDevice(null);
					}

					// Dispose before RemoveAt, and the return ends the loop, so index i is never
					// read after the removal.
					_devices[i].Dispose();
					_devices.RemoveAt(i);

					Sound.PlayAlias("DeviceDisconnect", true);

					return;
				}
			}
		}

		private void OpenDeviceFile()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.DefaultExt = ".bin";
			dlg.Filter = "Bin Files (*.bin)|*.bin|CSV Files (*.csv)|*.csv";
			try
			{
				// Display OpenFileDialog by calling ShowDialog method
				DialogResult result = dlg.ShowDialog();

				if(result == DialogResult.OK)
				{
					_manager.AddFileDevice(dlg.FileName);
				}
			}
			catch(Exception e)
			{
				// Covers failures from both the dialog and AddFileDevice, naming the chosen file.
				var msg = string.Format("Error reading device file {0} - {1}", Path.GetFileName(dlg.FileName), e.Message);
				MessageBox.Show(this, msg, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		// *** Live Device Monitoring Methods ***

		// The device list is looked up on the UI thread, which alone adds and removes its items.
		private void OnLiveDeviceStatusUpdate(object sender, GeneaStatusUpdateEventArgs e)
		{
			BeginInvoke(new Action(() =>
			{
				var dev = FindDeviceListItem(e.GeneaDeviceID);
				// The device may have been removed before this queued call runs, so a missing item
				// is ignored.
				if(dev != null)
				{
					UpdateDeviceStatus(dev, e.Status.BatteryVoltage);
				}
			}));
		}

		private void OnLiveDeviceDataPageBegin(object sender, GeneaDeviceDataPageEventArgs e)
		{
			BeginInvoke(new Action(() =>
			{
				var dev = FindDeviceListItem(e.GeneaDeviceID);
				if(dev != null)
				{
					UpdateDeviceStatus(dev, e.DataPage.DataHeader.BatteryVoltage);
				}
			}));
		}

		private void OnLiveDeviceDataPageError(object sender, GeneaDeviceDataPageErrorEventArgs e)
		{
			BeginInvoke(new Action(() =>
			{
				var dev = FindDeviceListItem(e.GeneaDeviceID);
				if(dev != null)
				{
					JalsaVioForm.SetStatusString("Data error detected in device " + dev.DeviceUniqueSerialCode + " stream, skipping to next page");
				}
			}));
		}

		private void UpdateDeviceStatus(ListViewDeviceItem dev, float batteryVoltage)
		{
			int batteryLevel = GeneaUnitConvertor.CalculateBatteryLevel(batteryVoltage);

			// The grid is repainted and the low-battery warning shown only when the computed level
			// changes, so repeated reports of the same level do nothing.
			if(batteryLevel != dev.BatteryLevel)
			{
				dev.BatteryLevel = batteryLevel;
				dataGridDevices.Invalidate();

				if(!dev.GoodBattery)
				{
					JalsaVioForm.SetStatusString("Bluetooth device " + dev.DeviceUniqueSerialCode + " has a low battery level");
				}
			}
		}

		private ListViewDeviceItem FindDeviceListItem(Guid id)
		{
			// Returns null when no item has that ID.
			return _devices.FirstOrDefault(d => d.Device.GeneaDeviceID == id);
		}

		private ListViewDeviceItem FindDeviceListItemIndex(Guid id)
		{
			return _devices.FirstOrDefault(d => d.Device.GeneaDeviceID == id);
		}

		private bool IsLiveDeviceItem(ListViewDeviceItem item)
		{
			return item == liveDeviceItem;
		}

		private void SetLiveDevice(ListViewDeviceItem deviceItem)
		{
			// Re-entering the live row, or passing null when none is live, does nothing, so
			// streaming is not restarted.
			if(liveDeviceItem == deviceItem)
			{
				return;
			}

			try
			{
				// Disable previous live device
				if(liveDeviceItem != null)
				{
					// is test whether to leave running
					if(!AlwaysStream && !liveDeviceItem.WriteStreamEnabled && !liveDeviceItem.Device.IsDisposed)
					{
						// The old device keeps streaming when AlwaysStream is on or its Stream box
						// is ticked, since it is still writing data.
						liveDeviceItem.Device.EndStreamData(false);
					}

					liveDeviceItem = null;
					// No device is live now; a new one keeps the system awake again below.
					WinUtils.SetSystemKeepAwake(false, false);
				}

				// Send new/null live live device to live sensor data control
				liveSensorData.SetLiveDevice(deviceItem != null ? deviceItem.Device : null);

				if(deviceItem != null)
				{
					liveDeviceItem = deviceItem;
					// Limits data point events for the live device to 20.
					liveDeviceItem.Device.MaxDataPointEventFrequency = 20;

					// Start streaming on new device if not already live
					if(!liveDeviceItem.Device.IsStreaming)
					{
						liveDeviceItem.Device.BeginStreamData();
					}

					// Keep-awake stays on only while a device is live; it is cleared above
					// whenever the previous live device is released.
					WinUtils.SetSystemKeepAwake(true, true);
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("Error streaming from live device - " + e.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		// *** Data Streaming Methods ***

		private void dataGridDevices_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// This is needed or checkbox column values are not committed when they are clicked
			dataGridDevices.CommitEdit(default(DataGridViewDataErrorContexts));
		}

		private void dataGridDevices_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Skips the header row (index -1) and indexes past the list.
			if(e.RowIndex < 0 || e.RowIndex >= _devices.Count)
			{
				return;
			}

			var item = _devices[e.RowIndex];

			// Restore / remove device from list of devices that when connected with auto-stream automatically
			if(item.AutoStreamEnabled)
			{
				// The Contains check keeps each serial in the saved list at most once.
				if(!Properties.Settings.Default.AutoStreamDevices.Contains(item.DeviceUniqueSerialCode))
				{
					Properties.Settings.Default.AutoStreamDevices.Add(item.DeviceUniqueSerialCode);
				}
			}
			else
			{
				Properties.Settings.Default.AutoStreamDevices.Remove(item.DeviceUniqueSerialCode);
			}

			// Enable or disable data stream writing for device
			item.UpdateDeviceStreaming(textBoxDataFolder.Text, AlwaysStream || IsLiveDeviceItem(item));

			// Settings are saved on every cell change, including Stream-only toggles.
			Properties.Settings.Default.Save();
		}

		private void dataGridDevices_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			var item = _devices[e.RowIndex];
			SetLiveDevice(item);
		}

		private void dataGridDevices_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+O adds a file device; Ctrl+M toggles AlwaysStream, which affects devices added
			// or changed afterwards; Delete removes the live device only when it is file-backed.
			if(e.KeyCode == Keys.O && e.Modifiers == Keys.Control)
			{
				OpenDeviceFile();
			}
			else if(e.KeyCode == Keys.M && e.Modifiers == Keys.Control)
			{
				AlwaysStream = !AlwaysStream;
				Logger.WriteLine("DataStreamingUI AlwaysStream set to " + AlwaysStream.ToString());
			}
			else if(e.KeyCode == Keys.Delete)
			{
				if(liveDeviceItem != null && liveDeviceItem.Device.Transport == GeneaDeviceIOTransport.File)
				{
					_manager.RemoveFileDevice(liveDeviceItem.Device.GeneaDeviceID);
				}
			}
		}

		private void dataGridDevices_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if(e.RowIndex >= 0 && e.RowIndex < _devices.Count)
			{
				// Low-battery rows are painted red in every cell, with a separate colour when
				// selected.
				if(!_devices[e.RowIndex].GoodBattery)
				{
					e.CellStyle.BackColor = Color.Red;
					e.CellStyle.ForeColor = Color.White;
					e.CellStyle.SelectionBackColor = Color.FromArgb(0xdd, 0x99, 0xff);
					e.CellStyle.SelectionForeColor = Color.White;
				}
			}
		}

		private void textBoxDataFolder_TextChanged(object sender, EventArgs e)
		{
			// Saves on every text change, so each keystroke is persisted.
			Properties.Settings.Default.DataStreamingOutputPath = textBoxDataFolder.Text;
			Properties.Settings.Default.Save();
		}

		private void btnBrowseDataFolder_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			// The dialog opens at the current folder; Cancel leaves the text unchanged, and an
			// accepted path is saved through TextChanged.
			dlg.SelectedPath = textBoxDataFolder.Text;

			try
			{
				DialogResult result = dlg.ShowDialog();
				
				if(result == DialogResult.OK)
				{
					textBoxDataFolder.Text = dlg.SelectedPath;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "VelmeFen PC Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// DisposeManager runs whatever the value of disposing, before components and the base
			// class are disposed.
			DisposeManager();

			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
