/*
 * Holds the metadata for one data page: device serial code, sequence number, page start time,
 * temperature, battery voltage, status and sampling frequency. DeepCopy returns a copy that has
 * its own PageTime object.
 */
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
	public class GeneaDataHeader : IDeepCopyable<GeneaDataHeader>
	{
		public string SerialCode { get; set; }
		public uint SequenceNumber { get; set; }
		public GeneaDateTime PageTime { get; set; }
		public float Temperature { get; set; }
		public float BatteryVoltage { get; set; }
		public GeneaDeviceStatus DeviceStatus { get; set; }
		public float MeasurementFrequency { get; set; }

		/// <summary>
		/// Only PageTime is cloned, through its own DeepCopy. Every other member is assigned as it
		/// is. PageTime must already be set, because nothing here gives it a value.
		/// </summary>
		public GeneaDataHeader DeepCopy()
		{
			return new GeneaDataHeader
			{
				SerialCode = SerialCode,
				SequenceNumber = SequenceNumber,
				PageTime = PageTime.DeepCopy(),
				Temperature = Temperature,
				BatteryVoltage = BatteryVoltage,
				DeviceStatus = DeviceStatus,
				MeasurementFrequency = MeasurementFrequency
			};
		}
	}
}
