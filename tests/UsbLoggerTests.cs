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
            string path = DeviceManagement.FindDevicePaths().FirstOrDefault(p => p.Contains("#" + serial + "#")) ?? "\\\\?\\usb#vid_1a8d&pid_0001#" + serial + "#{6b2b4e3a-8c1f-4d5e-9a77-2f3e5c1d0b91}";
            byte[] name = Encoding.ASCII.GetBytes(path + "\0");
            IntPtr block = Marshal.AllocHGlobal(28 + name.Length);
            Marshal.WriteInt32(block, 4, 5);
            Marshal.Copy(name, 0, block + 28, name.Length);
            return Message.Create(IntPtr.Zero, DeviceConnectionManagerConstants.WM_DEVICECHANGE, (IntPtr)wParam, block);
        }

        public void Dispose()
        {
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
            m_Manager.OnDeviceDisconnected(Change(DeviceConnectionManagerConstants.DBT_DEVICEREMOVECOMPLETE, "300003"), ref id);
            Assert.Equal("300003", id);
            Assert.False(DataManager.dataManager.deviceIDTable.Contains("300003"));

            id = null;
            Assert.Equal(eReturn.SUCCESS, m_Manager.OnNewDeviceConnected(Change(DeviceConnectionManagerConstants.DBT_DEVICEARRIVAL, "300003"), ref id));
            Assert.Equal("300003", id);

            // A second logger answering with the same serial number.
            string twin = m_Loggers.Make("300004");
            File.Copy(Path.Combine(m_Loggers.Dir("300003"), "id"), Path.Combine(twin, "id"), true);
            id = null;
            Assert.Equal(eReturn.DEVICE_ID_ALREADY_PRESENT, m_Manager.OnNewDeviceConnected(Change(DeviceConnectionManagerConstants.DBT_DEVICEARRIVAL, "300004"), ref id));
            Assert.Null(id);
        }

        [Fact]
        public void DevicePageShowsWhatTheLoggerHoldsAndItsValuesMove()
        {
            Connect("300005");
            var capabilities = new DeviceCapabilities();
            DeviceData device;
            Assert.Equal(eReturn.SUCCESS, capabilities.getDeviceCapabilitiesInfo("300005", out device));
            Assert.Equal("VelmeFen", device.ObjDeviceInfo.DeviceType);
            Assert.Equal(100f, device.ObjDeviceInfo.MeasurementFreq);
            Assert.Equal(168, device.ObjDeviceInfo.MeasurementPeriod);
            Assert.Equal("On button press", device.ObjDeviceInfo.StartMode);
            Assert.Equal(25600, device.ObjCalibInfo.Xgain);
            Assert.True(device.ObjDeviceInfo.LightSensorPresent);

            Assert.Equal(eReturn.SUCCESS, capabilities.GetSensorOutputData("300005", device));
            float x = device.ObjDeviceStatusInfo.AccXaxis;
            int second = device.ObjDeviceStatusInfo.deviceTime.Second;
            Assert.Equal(DateTime.Now.Year, device.ObjDeviceStatusInfo.deviceTime.Year);
            Thread.Sleep(1100);
            Assert.Equal(eReturn.SUCCESS, capabilities.GetSensorOutputData("300005", device));
            Assert.NotEqual(x, device.ObjDeviceStatusInfo.AccXaxis);
            Assert.NotEqual(second, device.ObjDeviceStatusInfo.deviceTime.Second);
        }

        [Fact]
        public void ALoggerThatStaysBusyIsNotConfiguredAndAnswersOperationInProgress()
        {
            Connect("300006");
            File.WriteAllText(Path.Combine(m_Loggers.Dir("300006"), "stuckbusy"), "");
            eReturn result = eReturn.SUCCESS;
            var configuring = new Thread(() => result = m_Manager.ConfigureDevice("300006", new byte[9], new byte[180], new byte[131], new byte[45], SetDeviceTime.Local));
            configuring.Start();
            UsbDriverTests.WaitFor(() => m_Manager.IsDeviceOperationActive("300006"));
            Assert.True(m_Manager.IsDeviceOperationActive());
            Assert.Equal(eReturn.OPERATION_IN_PROGRESS, new DeviceCapabilities().GetSensorOutputData("300006", new DeviceData()));
            configuring.Join();
            Assert.Equal(eReturn.DEVICE_BUSY, result);
            Assert.Equal("120", File.ReadAllText(Path.Combine(m_Loggers.Dir("300006"), "pages")).Trim());
        }
    }
}
