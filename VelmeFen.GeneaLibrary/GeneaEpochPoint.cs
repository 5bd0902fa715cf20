/*
 * Carries one epoch summary: start time, mean axes, light and temperature, button press count, SVM
 * sum, per-axis standard deviations and peak light. The constructor gives each point its own
 * GeneaDateTime, so the converter can set its ticks directly.
 */
namespace VelmeFen.GeneaLibrary
{
    using System.Xml.Serialization;

    public class GeneaEpochPoint
    {
        public GeneaDateTime PointTime { get; set; }
        public float XAccel { get; set; }
        public float YAccel { get; set; }
        public float ZAccel { get; set; }
        public float LightMeter { get; set; }
        public int ButtonCount { get; set; }
        public float Temperature { get; set; }
        public float SVM { get; set; }
        public float XStdDev { get; set; }
        public float YStdDev { get; set; }
        public float ZStdDev { get; set; }
        public float LightMeterMax { get; set; }

        public GeneaEpochPoint()
        {
            PointTime = new GeneaDateTime();
        }
    }
}
