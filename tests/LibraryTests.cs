/*
 * Checks the file side of the device library against recordings from BinMaker. A bin written by
 * the library is read back field by field, and one device feeds both a raw CSV writer and an epoch
 * CSV writer. Page decoding, replay timing, error logs, the resource lock and malformed input are
 * each tested on their own. Every recording is a temporary file, and each device is opened in a
 * using block so the file is released before its output is read back.
 */
using System;
using System.IO;
using System.Linq;
using VelmeFen.DotNetLibrary;
using VelmeFen.GeneaLibrary;
using Xunit;

namespace JalsaVio.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void BinWrittenByTheLibraryOpensAgainWithItsHeaderAndPages()
        {
            // The filer copies the 30-page source into a second bin, and WriteStoredData must
            // report all 30 pages written.
            string source = BinMaker.Write(30), copy = BinMaker.TempFile(".bin");
            using (var device = GeneaDeviceManager.CreateFileDevice(source, new ErrorLog()))
            using (var filer = new GeneaDeviceFiler(device, copy))
            {
                filer.CreateFile();
                Assert.Equal(30, filer.WriteStoredData());
                filer.CloseFile();
            }

            // A fresh log is used so that any problem met while parsing the copy shows up in
            // ErrorCount once the device is disposed.
            var log = new ErrorLog();
            using (var device = GeneaDeviceManager.CreateFileDevice(copy, log))
            {
                Assert.Equal("012345", device.DeviceIdentity.DeviceUniqueSerialCode);
                Assert.Equal(GeneaDeviceType.GENEAction, device.DeviceIdentity.DeviceType);
                Assert.Equal(30, device.MemoryStatus.NumOfDataPages);
                Assert.Equal((short)-1280, device.CalibrationData.XAccelOffset);
                Assert.Equal((short)800, device.CalibrationData.LightMeterLux);
                Assert.Equal("subject", device.SubjectInfo.SubjectNotes);
                Assert.Equal(GeneaHandedness.Right, device.SubjectInfo.Handedness);
                // ReadData takes a first page counted from one, while sequence numbers start at
                // zero: page 30 is pages[29], with sequence 29 and 300 points.
                var pages = device.ReadData(1, 30);
                Assert.Equal(30, pages.Length);
                Assert.Equal(29u, pages[29].DataHeader.SequenceNumber);
                Assert.Equal(300, pages[29].DataPoints.Length);
            }
            Assert.Equal(0, log.ErrorCount);
            // The copy is plain text with CRLF line ends, so the handedness line is matched whole,
            // terminator included.
            Assert.Contains("Handedness Code:Right\r\n", File.ReadAllText(copy));
        }

        [Fact]
        public void BinConvertsToCsvAndToEpochs()
        {
            string source = BinMaker.Write(4), csv = BinMaker.TempFile(".csv"), epochs = BinMaker.TempFile(".csv");
            // One device serves two filers in turn: the first writes a row per point, and the
            // second goes through a GeneaCsvFileIO that is set up for epochs before the filer is
            // built.
            using (var device = GeneaDeviceManager.CreateFileDevice(source, new ErrorLog()))
            {
                using (var filer = new GeneaDeviceFiler(device, csv))
                {
                    filer.CreateFile();
                    filer.WriteStoredData();
                }
                var epochIO = new GeneaCsvFileIO(epochs, new ErrorLog());
                epochIO.EnableEpochConversion(1, 0);
                using (var filer = new GeneaDeviceFiler(device, epochIO))
                {
                    filer.CreateFile();
                    filer.WriteStoredData();
                }
            }
            // Only rows stamped within the recording's hour are counted, which leaves out header
            // lines: 4 pages × 300 points give 1200 raw rows.
            var rows = File.ReadAllLines(csv).Where(l => l.StartsWith("2024-02-03 10:")).ToArray();
            Assert.Equal(4 * 300, rows.Length);
            var epochRows = File.ReadAllLines(epochs).Where(l => l.StartsWith("2024-02-03 10:")).ToArray();
            // The epoch file is reduced from the same points and is only checked to hold 11 or 12
            // rows in that hour.
            Assert.InRange(epochRows.Length, 11, 12);
        }

        [Fact]
        public void NegativeYAndZReadingsDecodeNegative()
        {
            using (var device = GeneaDeviceManager.CreateFileDevice(BinMaker.Write(1), new ErrorLog()))
            {
                // Point 3 of the first page carries negative Y and Z. The upper bound just below
                // zero rejects a reading that decodes as zero or as a positive value.
                var point = device.ReadData(1, 1)[0].DataPoints[3];
                Assert.InRange(point.YAccel, -1f, -0.0001f);
                Assert.InRange(point.ZAccel, -1f, -0.0001f);
            }
        }

        [Fact]
        public void PageGivenOneFormOfPointsDropsTheOtherFormItHeld()
        {
            using (var device = GeneaDeviceManager.CreateFileDevice(BinMaker.Write(2), new ErrorLog()))
            {
                var pages = device.ReadData(1, 2);
                // Page 0 is handed page 1's raw data with null for its decoded points, so its
                // DataPoints must be rebuilt from that raw data instead of keeping the points it
                // read itself.
                pages[0].SetPointData(null, pages[1].RawPointData, 300, device);
                Assert.Equal(pages[1].DataPoints[3].XAccel, pages[0].DataPoints[3].XAccel);
            }
        }

        [Fact]
        public void ReplayEndsOnAnEmptyRecordingAndTimesAMissingPageInItsPlace()
        {
            // A recording cut off after its header: pages counted, none written.
            string cut = BinMaker.Write(0);
            // Raising the header's page count from 0 to 5 makes the device expect pages that the
            // file does not hold.
            File.WriteAllText(cut, File.ReadAllText(cut).Replace("Number of Pages:0", "Number of Pages:5"));
            using (var device = GeneaDeviceManager.CreateFileDevice(cut, new ErrorLog()))
            {
                // The replay has to stop on its own; WaitFor fails the test if IsStoredStreaming
                // is still true after 5 s.
                device.BeginStreamData();
                UsbDriverTests.WaitFor(() => !device.IsStoredStreaming);
            }

            // Pages 0, 1 and 3 at 100 Hz: page 2 is made up, and each page starts 3 s after the last.
            var begins = new System.Collections.Generic.List<Tuple<uint, float>>();
            using (var device = GeneaDeviceManager.CreateFileDevice(BinMaker.Write(3, missingPage: 2), new ErrorLog()))
            {
                // DataPageBegin is raised off the test thread, so the list is locked on every add
                // and on every read.
                device.DataPageBegin += (s, e) => { lock (begins) begins.Add(Tuple.Create(e.DataPage.DataHeader.SequenceNumber, e.TimeBase)); };
                device.BeginStreamStoredData(100000);
                UsbDriverTests.WaitFor(() => { lock (begins) return begins.Count >= 4; });
                device.EndStreamData(true);
            }
            Assert.Equal(new uint[] { 0, 1, 2, 3 }, begins.Take(4).Select(b => b.Item1).ToArray());
            // Time bases are rounded to 3 decimals so that float error in the accumulated 3 s
            // steps cannot fail the exact compare.
            Assert.Equal(new float[] { 0, 3, 6, 9 }, begins.Take(4).Select(b => (float)Math.Round(b.Item2, 3)).ToArray());
        }

        [Fact]
        public void LocalErrorLogCountsItsOwnErrorsAndForwardsEach()
        {
            var outer = new ErrorLog();
            Error forwarded = null;
            outer.ErrorEvent += (s, e) => forwarded = e.Error;
            var local = new LocalErrorLog(outer);
            local.LogError(ErrorType.Warning, "W", "first");
            // TryCatch returns false when the action throws, and it logs the exception as "context
            // - message", as "call - boom" shows.
            Assert.False(local.TryCatch(() => { throw new InvalidOperationException("boom"); }, ErrorType.Error, "E", "call"));
            Assert.Equal(2, local.ErrorCount);
            Assert.Equal(2, outer.ErrorCount);
            Assert.Equal("E", forwarded.ID);
            Assert.Equal("call - boom", forwarded.Message);
            // ClearErrors resets only the local count; the outer log keeps both errors.
            local.ClearErrors();
            Assert.Equal(0, local.ErrorCount);
            Assert.Equal(2, outer.ErrorCount);
        }

        [Fact]
        public void ResourceLockerRefusesASecondHolderUntilReleased()
        {
            var locker = new ResourceLocker();
            var first = locker.GetLock("first");
            Assert.NotNull(first);
            // While "first" holds the lock, a second GetLock returns null, and LastContext still
            // names the holder rather than the refused caller.
            Assert.Null(locker.GetLock("second"));
            Assert.Equal("first", locker.LastContext);
            first.Dispose();
            using (var again = locker.GetLock("again"))
                Assert.NotNull(again);
        }

        [Fact]
        public void MalformedPageLineIsLoggedAndTheRestStillReads()
        {
            var log = new ErrorLog();
            // The extra non-hex line sits among the page data. The reader logs it and carries on,
            // so both pages and the later sequence number still come back.
            using (var device = GeneaDeviceManager.CreateFileDevice(BinMaker.Write(2, extraPageLine: "not hex data"), log))
            {
                var pages = device.ReadData(1, 2);
                Assert.Equal(2, pages.Length);
                Assert.Equal(1u, pages[1].DataHeader.SequenceNumber);
            }
            Assert.True(log.ErrorCount > 0);
        }
    }
}
