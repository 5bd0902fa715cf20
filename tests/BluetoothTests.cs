/*
 * Drives the device manager end to end against simulated Bluetooth loggers and against a replayed
 * file. A test makes logger folders, starts the manager as the streaming view does, and waits for
 * the device to be added before it streams, files or replays data. The simulated radio answers
 * only while JALSAVIO_BLUETOOTH names an existing folder. The manager's events arrive on other
 * threads, so the handlers lock the lists they fill and WaitFor polls until a condition holds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using VelmeFen.DotNetLibrary;
using VelmeFen.GeneaLibrary;
using VelmeFen.GeneaLibrary.Bluetooth;
using Xunit;

namespace JalsaVio.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel with each other, which these tests need
    /// because they set the process-wide JALSAVIO_BLUETOOTH variable.
    /// </summary>
    [Collection("Loggers")]
    public class BluetoothTests
    {
        /// <summary>
        /// The manager set up as DataStreamingUI sets it up.
        /// </summary>
        static GeneaDeviceManager StartManager(List<IGeneaDevice> added, List<Error> errors)
        {
            var manager = new GeneaDeviceManager();
            // Both handlers run on background threads, so each one locks its list before adding to
            // it.
            manager.GeneaDeviceAdded += (s, e) => { lock (added) added.Add(e.GeneaDevice); };
            manager.ErrorEvent += (s, e) => { lock (errors) errors.Add(e.Error); };
            manager.EnableBluetooth();
            manager.SetBluetoothAutodiscoveryPeriod(5);
            manager.StartLiveDeviceMonitor();
            return manager;
        }

        /// <summary>
        /// Polls every 100 ms until the condition holds or the timeout is used up, then asserts
        /// once more, so a condition that turns true at the last poll still passes.
        /// </summary>
        static void WaitFor(Func<bool> condition, int timeoutMs)
        {
            for (int waited = 0; !condition() && waited < timeoutMs; waited += 100)
                Thread.Sleep(100);
            Assert.True(condition());
        }

        [Fact]
        public void SimulatedDeviceIsFoundAndStreamsDataPoints()
        {
            using (var devices = new Loggers("JALSAVIO_BLUETOOTH"))
            {
                // The folder name is the serial, and the radio derives the device address from it,
                // so the serial asserted below must match it.
                devices.Make("200001", 0, "GENEAir");
                var added = new List<IGeneaDevice>();
                var errors = new List<Error>();
                using (var manager = StartManager(added, errors))
                {
                    // The device is added only after a discovery round completes asynchronously,
                    // hence the 20 s timeout.
                    WaitFor(() => added.Count == 1, 20000);
                    IGeneaDevice device = added[0];
                    Assert.Equal("200001", device.DeviceIdentity.DeviceUniqueSerialCode);
                    Assert.Equal(GeneaDeviceType.GENEAir, device.DeviceIdentity.DeviceType);
                    Assert.Equal(GeneaDeviceIOTransport.Bluetooth, device.Transport);

                    var points = new List<GeneaDataPoint>();
                    var pages = new List<uint>();
                    device.DataPoint += (s, e) => { lock (points) points.Add(e.DataPoint); };
                    // Records each page's sequence number so the first page streamed can be
                    // checked.
                    device.DataPageBegin += (s, e) => { lock (pages) pages.Add(e.DataPage.DataHeader.SequenceNumber); };
                    device.BeginStreamData();
                    WaitFor(() => points.Count >= 10, 10000);
                    device.EndStreamData();
                    // The simulated device numbers its pages from 0 and sends each page header
                    // before that page's points, so the first page recorded is page 0.
                    Assert.Equal(0u, pages[0]);
                    manager.StopLiveDeviceMonitor();
                }
            }
        }

        [Fact]
        public void WithoutARadioTheInitialisationFailureReachesTheManager()
        {
            // With the variable unset, the radio component's constructor throws. The test expects
            // the manager to report this as an Error with the ID below rather than let it escape.
            Environment.SetEnvironmentVariable("JALSAVIO_BLUETOOTH", null);
            var added = new List<IGeneaDevice>();
            var errors = new List<Error>();
            using (var manager = StartManager(added, errors))
            {
                WaitFor(() => { lock (errors) return errors.Exists(e => e.ID == "BluetoothInitialisationFailure"); }, 5000);
                manager.StopLiveDeviceMonitor();
            }
        }

        [Fact]
        public void StreamWritesTheLiveStreamToABinThatOpensAgain()
        {
            using (var devices = new Loggers("JALSAVIO_BLUETOOTH"))
            {
                string dir = devices.Make("200003", 0, "GENEAir");
                byte[] config = System.IO.File.ReadAllBytes(System.IO.Path.Combine(dir, "config"));
                // At 50 Hz the device waits 1000 / 50 = 20 ms per point, so 300 points take six
                // seconds.
                config[0] = 6; // 50 Hz: a page in six seconds
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(dir, "config"), config);
                var added = new List<IGeneaDevice>();
                using (var manager = StartManager(added, new List<Error>()))
                {
                    WaitFor(() => added.Count == 1, 20000);
                    string folder = devices.Folder;
                    // True asks for streamed data to be written. The following
                    // UpdateDeviceStreaming call then starts the stream and creates the .bin that
                    // the glob below finds.
                    var item = new ListViewDeviceItem(added[0], true);
                    Assert.True(item.WriteStreamEnabled);
                    item.UpdateDeviceStreaming(folder, false);
                    Assert.True(added[0].IsStreaming);
                    string file = System.IO.Directory.GetFiles(folder, "GENEAir-200003-*.bin")[0];
                    // 13.5 s spans two six-second pages, and the count check allows one or two
                    // filed pages, depending on timing.
                    Thread.Sleep(13500);
                    item.WriteStreamEnabled = false;
                    item.UpdateDeviceStreaming(folder, false);
                    Assert.False(added[0].IsStreaming);
                    using (var replay = GeneaDeviceManager.CreateFileDevice(file, new ErrorLog()))
                    {
                        Assert.Equal("200003", replay.DeviceIdentity.DeviceUniqueSerialCode);
                        int count = replay.MemoryStatus.NumOfDataPages;
                        Assert.InRange(count, 1, 2);
                        var pages = replay.ReadData(1, count);
                        Assert.Equal(300, pages[0].DataPoints.Length);
                        // Consecutive sequence numbers from the first filed page to the last show
                        // that no page was dropped or repeated.
                        Assert.Equal(pages[0].DataHeader.SequenceNumber + (uint)count - 1, pages[count - 1].DataHeader.SequenceNumber);
                    }
                    item.Dispose();
                    manager.StopLiveDeviceMonitor();
                }
            }
        }

        [Fact]
        public void ARecordedFileReplaysAsADevice()
        {
            var manager = new GeneaDeviceManager();
            // Three pages, 900 points, replay as a device with the File transport.
            IGeneaDevice device = manager.AddFileDevice(BinMaker.Write(3));
            Assert.Equal(GeneaDeviceIOTransport.File, device.Transport);
            var points = new List<GeneaDataPoint>();
            device.DataPoint += (s, e) => { lock (points) points.Add(e.DataPoint); };
            device.BeginStreamData();
            WaitFor(() => { lock (points) return points.Count >= 20; }, 10000);
            device.EndStreamData();
            manager.RemoveFileDevice(device.GeneaDeviceID);
            // Removing a file device from the manager disposes it.
            Assert.True(device.IsDisposed);
        }
    }
}
