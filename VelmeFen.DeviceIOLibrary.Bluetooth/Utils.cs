/*
 * Helpers that read a Bluetooth device's SDP service records for one service class. One returns
 * the RFCOMM channel of the record with a given service name; the other logs every record's
 * channel and name.
 */
using System;
using InTheHand.Net.Sockets;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Bluetooth.AttributeIds;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.DeviceIOLibrary.Bluetooth
{
    internal static class Utils
    {
        //  LookupServiceByName
        //  Returns the RFCOMM channel of the first service with the given name, or -1
        public static Int32 LookupServiceByName(BluetoothDeviceInfo btDevice, Guid btService, String serviceName)
        {
			ServiceRecord[] records = btDevice.GetServiceRecords(btService);
			foreach (ServiceRecord record in records)
			{
				Int32 rfcommChan = ServiceRecordHelper.GetRfcommChannelNumber(record);
				String name = record.GetPrimaryMultiLanguageStringAttributeById(UniversalAttributeId.ServiceName);
				// Names are compared ignoring case; records are checked in the order returned, and
				// the first match wins.
				if (String.Compare(name, serviceName, true) == 0)
				{
					return rfcommChan;
				}
			}
			return -1;
        }

        //  LogServices
        //
		public static void LogServices(BluetoothDeviceInfo btDevice, Guid btService)
		{
			// Logs only; nothing is returned, and the device manager calls it before each service
			// lookup.
			ServiceRecord[] records = btDevice.GetServiceRecords(btService);
			Logger.WriteLine("Bluetooth device " + BluetoothService.GetName(btService) + " services:", LoggerColour.Grey);
			foreach (ServiceRecord record in records)
			{
				Int32 rfcommChan = ServiceRecordHelper.GetRfcommChannelNumber(record);
				String name = record.GetPrimaryMultiLanguageStringAttributeById(UniversalAttributeId.ServiceName);
				Logger.WriteLine(String.Format("  Port: {0}, Name: {1}", rfcommChan, name), LoggerColour.Grey);
			}
		}
    }
}
