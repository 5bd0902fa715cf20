using System;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
	public class GeneaDataPage : IDeepCopyable<GeneaDataPage>
	{
		/// <summary>
		/// A full page holds exactly 300 points. Page timing and synthesised pages both assume this
		/// count.
		/// </summary>
		public const int NUM_DATA_POINTS_COMPLETE = 300;
		public GeneaDataHeader DataHeader { get; private set; }
		public GeneaDataPoint[] DataPoints { get; private set; }
		public byte[] RawPointData { get; internal set; }


		public GeneaDataPage()
		{
			DataHeader = new GeneaDataHeader();
			DataPoints = null;
			RawPointData = null;
		}

		public GeneaDataPage(GeneaDataHeader header)
		{
			DataHeader = header;
			DataPoints = null;
			RawPointData = null;
		}

		public GeneaDataPage(GeneaDataHeader header, GeneaDataPoint[] pointData)
		{
			DataHeader = header;
			DataPoints = pointData;
			RawPointData = null;
		}

		public GeneaDataPage(GeneaDataHeader header, byte[] rawData)
		{
			DataHeader = header;
			DataPoints = null;
			RawPointData = rawData;
		}


		// Make deep copy of this data page...
		public GeneaDataPage DeepCopy()
		{
			var newpage = new GeneaDataPage(DataHeader.DeepCopy());
			if (DataPoints != null)
			{
				newpage.DataPoints = new GeneaDataPoint[DataPoints.Length];
				DataPoints.CopyTo(newpage.DataPoints, 0);
			}
			if (RawPointData != null)
			{
				newpage.RawPointData = new byte[RawPointData.Length];
				RawPointData.CopyTo(newpage.RawPointData, 0);
			}
			return newpage;
		}

		// Check if this page is a complete set of data points...
		public bool IsPageComplete
		{
			// Throws when DataPoints is null, so call this only after point data has been set or
			// unpacked.
			get { return DataPoints.Length == NUM_DATA_POINTS_COMPLETE; }
		}
		
		// Get page end time...
		public GeneaDateTime PageEndTime
		{
			get
			{
				// Takes the time of the last point, not the time just after it. For example, 300
				// points at 100 Hz gives 299 / 100 = 2.99 s. A frequency of zero or less gives an
				// elapsed time of 0.
				var elapsed = (DataHeader.MeasurementFrequency > 0) ? ((DataPoints.Length - 1) / DataHeader.MeasurementFrequency) : 0;
				return DataHeader.PageTime + elapsed;		// Convert to secs
			}
		}


		// Update point data from raw point data or vice-versa...
		public void UpdatePointData(IGeneaDevice device)
		{
			// Do nothing if point data is available in both forms...
			if (DataPoints != null && RawPointData != null) return;
			// Returns without error when neither form is present, because there is nothing to
			// convert from.
			if (DataPoints == null && RawPointData == null) return;

			if (device == null)
				throw new ArgumentNullException("A valid device must be specified for point data update", "device");

			// Update the missing form of point data...
			if (RawPointData != null)
				DataPoints = GeneaDataPacker.UnpackGeneaDataPoints(RawPointData, device, DataHeader.Temperature);
			else
				RawPointData = GeneaDataPacker.PackGeneaDataPoints(DataPoints, device, DataHeader.Temperature);
		}


		// Set raw or point data and update...
		public void SetPointData(GeneaDataPoint[] pointData, byte[] rawPointData, int numPoints, IGeneaDevice device)
		{
			if (pointData != null)
			{
				if (pointData.Length < numPoints)
					throw new ArgumentException("Point data is insufficient for number of points");
				// Copies only the first numPoints entries, so a longer buffer passed in is
				// truncated rather than kept.
				DataPoints = new GeneaDataPoint[numPoints];
				Array.Copy(pointData, DataPoints, numPoints);
				// The other form is made again from these points unless it is given too.
				if (rawPointData == null)
					RawPointData = null;
			}

			if (rawPointData != null)
			{
				// Each point takes three shorts, which is 6 bytes. So 300 points need 1800 raw
				// bytes.
				var rawBytesLength = 3 * sizeof(short) * numPoints;
				if (rawPointData.Length < rawBytesLength)
					throw new ArgumentException("Raw point data is insufficient for number of points");
				RawPointData = new byte[rawBytesLength];
				Array.Copy(rawPointData, RawPointData, rawBytesLength);
				if (pointData == null)
					DataPoints = null;
			}

			// Update missing raw/point data...
			UpdatePointData(device);
		}


		// Synthesise next data page in sequence, using previous page header as guide...
		public static GeneaDataPage SynthesiseNextInSequence(GeneaDataPage prevPage)
		{
			if (prevPage == null) return null;
			// The copied page keeps the previous page's points unchanged. Only the header fields
			// below are moved on.
			var new_page = prevPage.DeepCopy();
			new_page.DataHeader.SequenceNumber++;
			// Moves the time forward by one full page of points. For example, 300 points at 50 Hz
			// is 6 s. A frequency of zero makes the division infinite.
			new_page.DataHeader.PageTime += 300 / prevPage.DataHeader.MeasurementFrequency;
			// Marks the page as made up, so consumers can tell it apart from data the device
			// actually recorded.
			new_page.DataHeader.DeviceStatus = GeneaDeviceStatus.Recovered;
			return new_page;
		}


	}
}
