/*
 * Drives the WinUSB driver directly against simulated loggers. Enumeration finds the loggers, each
 * read command fills its buffer, and erase reports busy before it succeeds. Written info blocks
 * must read back byte for byte, the clock is set, and unplugging turns transfers into errors. A
 * second test registers a window for device-change notifications and watches removal, then
 * arrival. WaitFor, which the other test files also use, polls a condition while pumping window
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GeneaPCDriver;
using Xunit;

namespace JalsaVio.Tests
{
    using eReturn = GeneaPCDriver.eReturn;

    /// <summary>
    /// xUnit does not run tests from the same collection in parallel, which keeps the shared
    /// environment variable and connection state apart.
    /// </summary>
    [Collection("Loggers")]
    public class UsbDriverTests
    {
        [Fact]
        public void DriverReadsAndWritesALoggerFoundByEnumeration()
        {
            using (var loggers = new Loggers())
            {
                loggers.Make("100001", 40);
                loggers.Make("100002");
                var paths = DeviceManagement.FindDevicePaths();
                // Two paths are found and the second names 100002, so paths[0] is the 40-page
                // logger.
                Assert.Equal(2, paths.Count);
                Assert.Contains("100002", paths[1]);

                var driver = new GENEAG3WinUSBPCDriver();
                Assert.True(driver.InitialiseDevice(paths[0]));
                var id = new byte[452];
                Assert.Equal(eReturn.SUCCESS, driver.GetDeviceInfo(ref id));
                Assert.Equal("100001", Encoding.ASCII.GetString(id, 0, 6));
                var status = new byte[18];
                Assert.Equal(eReturn.SUCCESS, driver.GetDeviceStatus(ref status));
                var memory = new byte[3];
                Assert.Equal(eReturn.SUCCESS, driver.GetMemoryUsed(ref memory));
                // The three-byte reply holds the page count in its last byte: 40 for this logger.
                Assert.Equal(40, memory[2]);
                var calib = new byte[28];
                Assert.Equal(eReturn.SUCCESS, driver.GetCalibInfo(ref calib));
                Assert.Equal(25600, calib[0] << 8 | calib[1]);

                var pages = new List<byte[]>();
                // Start and count are three bytes each, with the low byte last; three pages are
                // requested from page 39 of 40.
                Assert.Equal(eReturn.SUCCESS, driver.GetRecordedData(new byte[] { 0, 0, 39 }, new byte[] { 0, 0, 3 }, pages));
                Assert.Equal(3, pages.Count);
                Assert.Equal("100001", Encoding.ASCII.GetString(pages[0], 0, 6));
                // Byte 8 reads 38 for page 39 and 39 for page 40. The third page lies past the end
                // and comes back all zeros.
                Assert.Equal(38, pages[0][8]);
                Assert.Equal(39, pages[1][8]);
                Assert.True(pages[2].All(b => b == 0));

                Assert.Equal(eReturn.DEVICE_BUSY, driver.Erase());
                Assert.Equal(eReturn.DEVICE_BUSY, driver.Erase());
                Assert.Equal(eReturn.SUCCESS, driver.Erase());
                Assert.Equal(eReturn.SUCCESS, driver.GetMemoryUsed(ref memory));
                Assert.Equal(0, memory[2]);

                // Each block is filled to its full length with a distinct pattern, so the
                // read-back compares every byte.
                var trial = Enumerable.Range(0, 180).Select(i => (byte)('A' + i % 26)).ToArray();
                var subject = Enumerable.Range(0, 131).Select(i => (byte)(i + 1)).ToArray();
                var config = Enumerable.Range(0, 45).Select(i => (byte)(0x10 + i)).ToArray();
                Assert.Equal(eReturn.SUCCESS, driver.SetTrialInfo(trial));
                Assert.Equal(eReturn.SUCCESS, driver.SetSubjectInfo(subject));
                Assert.Equal(eReturn.SUCCESS, driver.SetConfiguration(config));
                var read = new byte[180];
                Assert.Equal(eReturn.SUCCESS, driver.GetTrialInfo(ref read));
                Assert.Equal(trial, read);
                read = new byte[131];
                Assert.Equal(eReturn.SUCCESS, driver.GetSubjectInfo(ref read));
                Assert.Equal(subject, read);
                read = new byte[45];
                Assert.Equal(eReturn.SUCCESS, driver.GetConfiguration(ref read));
                Assert.Equal(config, read);

                // 2030-06-15 12:30:45.500: the status block's clock then reads that time.
                Assert.Equal(eReturn.SUCCESS, driver.SetTime(new byte[] { 0x20, 0x30, 0x06, 0x15, 0x12, 0x30, 0x45, 0x50, 0x00 }));
                Assert.Equal(eReturn.SUCCESS, driver.GetDeviceStatus(ref status));
                // Bytes 9 to 14 of the status block hold year through minute, in the same form the
                // time was sent in.
                Assert.Equal(new byte[] { 0x20, 0x30, 0x06, 0x15, 0x12, 0x30 }, status.Skip(9).Take(6).ToArray());

                // Unplugged: the failed control and bulk transfers are reported, not taken for replies.
                loggers.Unplug("100001");
                Assert.Equal(eReturn.ERROR_DEVICE_COMMUNICATION, driver.GetDeviceStatus(ref status));
                Assert.Equal(eReturn.ERROR_DEVICE_COMMUNICATION, driver.GetDeviceInfo(ref id));
                // Uninitialise still succeeds after the logger is gone.
                Assert.True(driver.Uninitialise());
            }
        }

        class NotifiedForm : Form
        {
            public readonly List<Tuple<int, string>> Changes = new List<Tuple<int, string>>();

            /// <summary>
            /// Records each WM_DEVICECHANGE with its event code and the device path read from
            /// lParam, then passes the message on for normal handling.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == DeviceConnectionManagerConstants.WM_DEVICECHANGE)
                    Changes.Add(Tuple.Create(m.WParam.ToInt32(), DeviceManagement.GetDevicePath(m.LParam)));
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void RegisteredWindowHearsArrivalAndRemoval()
        {
            using (var loggers = new Loggers())
            using (var form = new NotifiedForm())
            {
                loggers.Make("100003");
                form.Show();
                // Registering needs the form's handle, so the form is shown first; a zero return
                // would mean no notifications arrive.
                IntPtr registration = DeviceManagement.RegisterForDeviceNotifications(form.Handle);
                Assert.NotEqual(IntPtr.Zero, registration);
                try
                {
                    loggers.Unplug("100003");
                    // WaitFor pumps messages, and that is how the notification reaches WndProc on
                    // this thread.
                    WaitFor(() => form.Changes.Count == 1);
                    loggers.Plug("100003");
                    WaitFor(() => form.Changes.Count == 2);
                }
                finally
                {
                    // Unregistering sits in finally so that a timed-out wait does not leave the
                    // registration behind.
                    DeviceManagement.StopDeviceNotifications(registration);
                }
                Assert.Equal(DeviceConnectionManagerConstants.DBT_DEVICEREMOVECOMPLETE, form.Changes[0].Item1);
                Assert.Equal(DeviceConnectionManagerConstants.DBT_DEVICEARRIVAL, form.Changes[1].Item1);
                Assert.Contains("#100003#", form.Changes[1].Item2);
            }
        }

        /// <summary>
        /// Polls every 20 ms for up to timeoutMs, calling DoEvents so that window messages and
        /// UI-thread work proceed. The final assert checks the condition once more, so a timeout
        /// fails the test.
        /// </summary>
        internal static void WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }
    }
}
