using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GeneaPCDriver;
using VelmeFen.DotNetLibrary;
using VelmeFen.GeneaLibrary;
using Xunit;

namespace JalsaVio.Tests
{
    /// <summary>
    /// The program's USB logger jobs, through ConnectionManager and the stand-in loggers.
    /// </summary>
    [Collection("Loggers")]
    public class UsbLoggerTests : IDisposable
    {
        readonly Loggers m_Loggers = new Loggers();
        readonly ConnectionManager m_Manager = ConnectionManager.ConnectionManagerInstance;

        /// <summary>
        /// Lists the loggers made, as the main window does at start.
        /// </summary>
        List<string> Connect(params string[] serials)
        {
            // Every logger is made with 120 pages before listing, so ListConnectedDevices sees all
            // of them; the ids come back in serial order.
            foreach (string serial in serials)
                m_Loggers.Make(serial, 120);
            var ids = new List<string>();
            Assert.Equal(eReturn.SUCCESS, m_Manager.ListConnectedDevices(ids));
            return ids;
        }

        /// <summary>
        /// A WM_DEVICECHANGE message for the logger, as the stand-in posts it.
        /// </summary>
        static Message Change(int wParam, string serial)
        {
            // An unplugged logger is no longer enumerated, so a path of the same shape is built
            // with the serial between # marks, which is how the tests pick paths out.
            string path = DeviceManagement.FindDevicePaths().FirstOrDefault(p => p.Contains("#" + serial + "#")) ?? "\\\\?\\usb#vid_1a8d&pid_0001#" + serial + "#{6b2b4e3a-8c1f-4d5e-9a77-2f3e5c1d0b91}";
            byte[] name = Encoding.ASCII.GetBytes(path + "\0");
            // The block holds the int 5 at offset 4 and the NUL-terminated path from offset 28,
            // and it goes in as lParam.
            IntPtr block = Marshal.AllocHGlobal(28 + name.Length);
            Marshal.WriteInt32(block, 4, 5);
            Marshal.Copy(name, 0, block + 28, name.Length);
            return Message.Create(IntPtr.Zero, DeviceConnectionManagerConstants.WM_DEVICECHANGE, (IntPtr)wParam, block);
        }

        public void Dispose()
        {
            // Folder names are the serials, so every logger a test made is sent a removal and
            // leaves the device table before the next test.
            foreach (string serial in Directory.GetDirectories(m_Loggers.Folder).Select(Path.GetFileName))
            {
                string removed = null;
                m_Manager.OnDeviceDisconnected(Change(DeviceConnectionManagerConstants.DBT_DEVICEREMOVECOMPLETE, serial), ref removed);
            }
            m_Loggers.Dispose();
        }

        [Fact]
        public void LoggersPluggedInAreListedWithTheirBatteryAndMemory()
        {
            Assert.Equal(new[] { "300001", "300002" }, Connect("300001", "300002"));
            var device = (DeviceData)DataManager.dataManager.deviceIDTable["300002"];
            Assert.Equal("300002", device.ObjDeviceInfo.DeviceUniqueSerialCode);
            // NoPagesAvailable reflects the 120 pages the logger was made with.
            Assert.Equal(120u, device.ObjDeviceStatusInfo.NoPagesAvailable);
            int battery1 = StatusUpdater.CalculateBatteryStatus(((DeviceData)DataManager.dataManager.deviceIDTable["300001"]).ObjDeviceStatusInfo.BatteryVoltage);
            int battery2 = StatusUpdater.CalculateBatteryStatus(device.ObjDeviceStatusInfo.BatteryVoltage);
            Assert.Equal(100, battery1);
            Assert.True(battery2 < battery1);
        }

        [Fact]
        public void PlugAndUnplugFollowTheLoggerAndARepeatedSerialIsRefused()
        {
            Connect("300003");
            string id = null;
            // The removal fills id with the serial of the logger that left and deletes its entry
            // from the device table.
            m_Manager.OnDeviceDisconnected(Change(DeviceConnectionManagerConstants.DBT_DEVICEREMOVECOMPLETE, "300003"), ref id);
            Assert.Equal("300003", id);
            Assert.False(DataManager.dataManager.deviceIDTable.Contains("300003"));

            id = null;
            Assert.Equal(eReturn.SUCCESS, m_Manager.OnNewDeviceConnected(Change(DeviceConnectionManagerConstants.DBT_DEVICEARRIVAL, "300003"), ref id));
            Assert.Equal("300003", id);

            // A second logger answering with the same serial number.
            string twin = m_Loggers.Make("300004");
            // Copying the id file makes 300004 answer with 300003's identity, so the manager
            // refuses it and leaves id null.
            File.Copy(Path.Combine(m_Loggers.Dir("300003"), "id"), Path.Combine(twin, "id"), true);
            id = null;
            Assert.Equal(eReturn.DEVICE_ID_ALREADY_PRESENT, m_Manager.OnNewDeviceConnected(Change(DeviceConnectionManagerConstants.DBT_DEVICEARRIVAL, "300004"), ref id));
            Assert.Null(id);
        }

        [Fact]
        public void DevicePageShowsWhatTheLoggerHoldsAndItsValuesMove()
        {
            string dir = m_Loggers.Make("300016", 120);
            byte[] id = File.ReadAllBytes(Path.Combine(dir, "id"));
            // One byte of 300016's identity block is cleared before anything is listed; that
            // logger is opened only at the end, by the capabilities page.
            id[329] = 0;
            File.WriteAllBytes(Path.Combine(dir, "id"), id);
            Connect("300005");
            var capabilities = new DeviceCapabilities();
            DeviceData device;
            Assert.Equal(eReturn.SUCCESS, capabilities.GetDeviceCapabilitiesInfo("300005", out device));
            Assert.Equal("VelmeFen", device.ObjDeviceInfo.DeviceType);
            Assert.Equal(100f, device.ObjDeviceInfo.MeasurementFreq);
            Assert.Equal(168, device.ObjDeviceInfo.MeasurementPeriod);
            Assert.Equal("On button press", device.ObjDeviceInfo.StartMode);
            Assert.Equal(25600, device.ObjCalibInfo.Xgain);
            Assert.True(device.ObjDeviceInfo.LightSensorPresent);

            Assert.Equal(eReturn.SUCCESS, capabilities.GetSensorOutputData("300005", device));
            float x = device.ObjDeviceStatusInfo.AccXaxis;
            int second = device.ObjDeviceStatusInfo.DeviceTime.Second;
            Assert.Equal(DateTime.Now.Year, device.ObjDeviceStatusInfo.DeviceTime.Year);
            // Reading again after more than a second must give a new accelerometer value and a new
            // clock second, which shows the values are read live.
            Thread.Sleep(1100);
            Assert.Equal(eReturn.SUCCESS, capabilities.GetSensorOutputData("300005", device));
            Assert.NotEqual(x, device.ObjDeviceStatusInfo.AccXaxis);
            Assert.NotEqual(second, device.ObjDeviceStatusInfo.DeviceTime.Second);

            // A logger with a button and a temperature sensor but no light sensor.
            using (var page = new DeviceCapabilitiesUI())
            {
                // Opening the page for 300016 must not throw for a logger that reports that sensor
                // mix.
                page.ActivateView("300016");
            }
        }

        [Fact]
        public void ALoggerThatStaysBusyIsNotConfiguredAndAnswersOperationInProgress()
        {
            Connect("300006");
            // While "stuckbusy" exists, the logger keeps answering busy.
            File.WriteAllText(Path.Combine(m_Loggers.Dir("300006"), "stuckbusy"), "");
            eReturn result = eReturn.SUCCESS;
            // Configuring runs on its own thread so that the test can observe the operation while
            // it is under way.
            var configuring = new Thread(() => result = m_Manager.ConfigureDevice("300006", new byte[9], new byte[180], new byte[131], new byte[45], SetDeviceTime.Local));
            configuring.Start();
            UsbDriverTests.WaitFor(() => m_Manager.IsDeviceOperationActive("300006"));
            Assert.True(m_Manager.IsDeviceOperationActive());
            // A second request to the same logger is refused with OPERATION_IN_PROGRESS while the
            // configure is active.
            Assert.Equal(eReturn.OPERATION_IN_PROGRESS, new DeviceCapabilities().GetSensorOutputData("300006", new DeviceData()));
            configuring.Join();
            Assert.Equal(eReturn.DEVICE_BUSY, result);
            // Configure ends with DEVICE_BUSY, and the page count is still 120, so the logger was
            // not erased.
            Assert.Equal("120", File.ReadAllText(Path.Combine(m_Loggers.Dir("300006"), "pages")).Trim());
        }

        /// <summary>
        /// Builds a complete set of settings: 50 Hz for 48 hours, starting at 09:00 the next day,
        /// with trial and subject details that the configure tests expect to read back.
        /// </summary>
        static DeviceData Settings(DateTime now)
        {
            var data = new DeviceData();
            DeviceInfo info = data.ObjDeviceInfo;
            info.MeasurementFreq = 50;
            info.MeasurementPeriod = 48;
            // CustomDateTime is sent in its string form and reads back from the logger as "At
            // future time".
            info.StartMode = DeviceSettingsInfo.StartModeString((byte)DeviceStartType.CustomDateTime);
            info.StartTime = new PageTime(now.Date.AddDays(1).AddHours(9));
            info.ConfigTime = new PageTime(now);
            info.SetConfigTime = now;
            info.TimeZone = "GMT +01:00";
            info.ConfigOperatorID = "op7";
            data.ObjTrialInfo.StudyCentre = "Centre A";
            data.ObjTrialInfo.TrialNotes = "trial notes";
            SubjectInfo subject = data.ObjSubjectInfo;
            subject.SubjectCode = "S42";
            subject.BodyLocation = "left wrist";
            subject.DateOfBirth = new DateTime(1980, 5, 6);
            subject.Sex = "female";
            subject.Height = 170;
            subject.Weight = 65.5f;
            subject.Handedness = "right";
            subject.SubjectNotes = "subject notes";
            return data;
        }

        [Fact]
        public void EraseAndConfigureLeavesEachLoggerHoldingWhatWasSent()
        {
            var ids = Connect("300011", "300012");
            var failed = new List<string>();
            DateTime now = DateTime.Now;
            DeviceData settings = Settings(now);
            // A character with no byte of its own goes to the logger as '?'.
            settings.ObjTrialInfo.TrialNotes = "trial notes \u20ac";
            // Each logger is erased and configured, and its table entry then shows the values as
            // encoded, as the '?' in the notes proves.
            Assert.Equal(eReturn.SUCCESS, new ConfigurationSetup().EraseAndConfigure(ids, settings, failed, SetDeviceTime.Local));
            Assert.Empty(failed);
            foreach (string id in ids)
            {
                // A page count of 0 shows the erase took place.
                Assert.Equal("0", File.ReadAllText(Path.Combine(m_Loggers.Dir(id), "pages")).Trim());
                var device = (DeviceData)DataManager.dataManager.deviceIDTable[id];
                Assert.Equal(50f, device.ObjDeviceInfo.MeasurementFreq);
                Assert.Equal(48, device.ObjDeviceInfo.MeasurementPeriod);
                Assert.Equal("At future time", device.ObjDeviceInfo.StartMode);
                Assert.Equal(9, device.ObjDeviceInfo.StartTime.Hour);
                Assert.Equal("GMT +01:00", device.ObjDeviceInfo.TimeZone);
                Assert.Equal("op7", device.ObjDeviceInfo.ConfigOperatorID);
                Assert.Equal("Centre A", device.ObjTrialInfo.StudyCentre);
                Assert.Equal("trial notes ?", device.ObjTrialInfo.TrialNotes);
                Assert.Equal("S42", device.ObjSubjectInfo.SubjectCode);
                Assert.Equal("left wrist", device.ObjSubjectInfo.BodyLocation);
                Assert.Equal(new DateTime(1980, 5, 6), device.ObjSubjectInfo.DateOfBirth);
                Assert.Equal("female", device.ObjSubjectInfo.Sex);
                Assert.Equal(170, device.ObjSubjectInfo.Height);
                Assert.Equal(65.5f, device.ObjSubjectInfo.Weight);
                Assert.Equal("right", device.ObjSubjectInfo.Handedness);
                Assert.Equal("subject notes", device.ObjSubjectInfo.SubjectNotes);
                PageTime clock = device.ObjDeviceStatusInfo.DeviceTime;
                // SetDeviceTime.Local sets the logger's clock from the PC, so it must read within
                // −5 to 60 s of the time taken before configuring.
                Assert.InRange((new DateTime(clock.Year, clock.Month, clock.Date, clock.Hour, clock.Minute, clock.Second) - now).TotalSeconds, -5, 60);
            }
        }

        [Fact]
        public void ALoggerThatFailsAmongTwoIsReportedAndTheOtherConfigured()
        {
            var ids = Connect("300013", "300014");
            // 300015 has no logger behind it and 300013 has "writefail", so both fail while 300014
            // is configured.
            ids.Add("300015");
            File.WriteAllText(Path.Combine(m_Loggers.Dir("300013"), "writefail"), "");
            var failed = new List<string>();
            var ended = new List<string>();
            EventHandler<ConfigProgressEventArgs> onProgress = (s, e) =>
            {
                // Only Completed and Failed count as a logger's end; the other progress steps are
                // ignored.
                if (e.Operation == ConfigOperation.Completed || e.Operation == ConfigOperation.Failed)
                    ended.Add(e.DeviceID);
            };
            m_Manager.ConfigProgress += onProgress;
            try
            {
                new ConfigurationSetup().EraseAndConfigure(ids, Settings(DateTime.Now), failed, SetDeviceTime.Local);
                // failed lists the two failures in the order they were given.
                Assert.Equal(new[] { "300013", "300015" }, failed);
                Assert.Equal("S42", ((DeviceData)DataManager.dataManager.deviceIDTable["300014"]).ObjSubjectInfo.SubjectCode);
                // Settings that cannot be packed: the progress dialog still hears each logger end.
                DeviceData unpackable = Settings(DateTime.Now);
                // A default PageTime for ConfigTime makes the first unpackable run; a time zone
                // with no sign makes the second.
                unpackable.ObjDeviceInfo.ConfigTime = new PageTime();
                new ConfigurationSetup().EraseAndConfigure(ids, unpackable, failed, SetDeviceTime.Local);
                unpackable = Settings(DateTime.Now);
                unpackable.ObjDeviceInfo.TimeZone = "GMT 05:30";
                new ConfigurationSetup().EraseAndConfigure(ids, unpackable, failed, SetDeviceTime.Local);
            }
            finally
            {
                // The handler is removed in finally because the manager and its event outlive this
                // test.
                m_Manager.ConfigProgress -= onProgress;
            }
            // Three runs over three ids: every logger reports an end in each run, in order, even
            // when packing failed.
            Assert.Equal(ids.Concat(ids).Concat(ids), ended);
        }

        /// <summary>
        /// Extracts as the Data Extractor does and waits for the end; returns the result.
        /// </summary>
        eReturn Extract(string id, string path, bool csv, Action started = null)
        {
            var extract = new DataExtract();
            int pages = 0;
            // CreateBinFile writes the header and returns the page count. A result other than
            // success, such as NO_PAGE_AVAILABLE, is returned before extraction starts.
            eReturn result = extract.CreateBinFile(path, id, "op", "notes", ref pages, Path.GetFileName(path), csv);
            if (result != eReturn.SUCCESS)
                return result;
            var finished = new ManualResetEvent(false);
            Action<string, eReturn> onFinished = (device, r) => { result = r; finished.Set(); };
            // Subscribing before ExtractData means a quick finish is not missed; the handler
            // replaces result with the final outcome.
            m_Manager.ExtractionFinished += onFinished;
            try
            {
                Assert.Equal(eReturn.SUCCESS, extract.ExtractData(path, id, csv));
                // started runs once extraction is under way, and that is the point where the abort
                // test cancels.
                started?.Invoke();
                Assert.True(finished.WaitOne(60000));
            }
            finally
            {
                m_Manager.ExtractionFinished -= onFinished;
            }
            return result;
        }

        [Fact]
        public void ExtractionWritesEveryPageToABinTheLibraryReadsAndToCsv()
        {
            Connect("300021");
            string path = BinMaker.TempFile(".bin");
            Assert.Equal(eReturn.SUCCESS, Extract("300021", path, true));
            using (var device = GeneaDeviceManager.CreateFileDevice(path, new ErrorLog()))
            {
                Assert.Equal(120, device.MemoryStatus.NumOfDataPages);
                Assert.Equal((short)25600, device.CalibrationData.XAccelGain);
                Assert.Equal((short)900, device.CalibrationData.LightMeterLux);
                Assert.Equal(GeneaDeviceType.VelmeFen, device.DeviceIdentity.DeviceType);
                var pages = device.ReadData(1, 120);
                Assert.Equal(120, pages.Length);
                Assert.Equal(119u, pages[119].DataHeader.SequenceNumber);
            }
            // The CSV sits beside the bin with the same name. Lines starting with the year prefix
            // are data rows: 120 × 300 = 36000.
            Assert.Equal(120 * 300, File.ReadLines(Path.ChangeExtension(path, ".csv")).Count(l => l.StartsWith("20")));
        }

        [Fact]
        public void AbortStopsTheExtractionAndABadPageIsCounted()
        {
            Connect("300022", "300023");
            // Pages 7 and 30 are bad, yet extraction succeeds. The count of 2 is read through a
            // fresh DataExtract, so it outlives the instance that did the extracting.
            File.WriteAllText(Path.Combine(m_Loggers.Dir("300022"), "badpages"), "7\n30\n");
            Assert.Equal(eReturn.SUCCESS, Extract("300022", BinMaker.TempFile(".bin"), false));
            Assert.Equal(2, new DataExtract().LastExtractErrorCount);

            // Setting 20000 pages and calling UpdateDevice makes the extraction long enough to
            // abort while it runs.
            File.WriteAllText(Path.Combine(m_Loggers.Dir("300023"), "pages"), "20000");
            m_Manager.UpdateDevice("300023");
            string path = BinMaker.TempFile(".bin");
            Assert.Equal(eReturn.ABORT_CONVERSION, Extract("300023", path, false, () => new DataExtract().AbortExtractData()));
            // Fewer than 20000 page headings show that the extraction stopped early.
            Assert.InRange(File.ReadLines(path).Count(l => l == "Recorded Data"), 0, 19999);
        }

        [Fact]
        public void ALoggerWithNoPagesIsNotExtracted()
        {
            Connect("300024");
            File.WriteAllText(Path.Combine(m_Loggers.Dir("300024"), "pages"), "0");
            // UpdateDevice makes the manager re-read the emptied logger.
            m_Manager.UpdateDevice("300024");
            string path = BinMaker.TempFile(".bin");
            Assert.Equal(eReturn.NO_PAGE_AVAILABLE, Extract("300024", path, false));
            // No file is created when there is nothing to extract.
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void PreviewPlotsPointsSpreadOverTheRecording()
        {
            Connect("300025");
            var extract = new DataExtract();
            var data = new DeviceData();
            Assert.Equal(eReturn.SUCCESS, extract.GetPreviewData(ref data, "300025"));
            int points = data.ObjRecordedData.TimeStamp.Count;
            // At 100 Hz and 300 points a page, 120 pages span 360 s. Samples spread over the whole
            // recording therefore cover more than 5 minutes, which samples from the first pages
            // alone would not.
            Assert.InRange(points, 100, 2000);
            Assert.True(data.ObjRecordedData.TimeStamp.Last() - data.ObjRecordedData.TimeStamp.First() > TimeSpan.FromMinutes(5));
            var chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            chart.ChartAreas.Add("DataPreviewChartArea");
            Assert.Equal(eReturn.SUCCESS, extract.DisplayDataPreview(chart, data));
            // The AccX series gets one chart point per preview sample.
            Assert.Equal(points, chart.Series["AccX"].Points.Count);
        }
    }
}
