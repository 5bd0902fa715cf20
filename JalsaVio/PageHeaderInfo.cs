using System;
using System.Linq;

namespace JalsaVio
{
    /// <summary>
    /// Created a new container to store page header data 
    /// <history> PC-Software V2.2.697.18544 </history>
    /// </summary>
    public class PageHeaderInfo
    {        
        /// <summary>
        /// Until assigned, both string members stay null. The numeric members start at zero, so an
        /// unfilled header reports a sequence number, temperature, voltage and frequency of zero
        /// rather than signalling that they are missing.
        /// </summary>
        String m_DeviceUniqueSerialCode;
        UInt32 m_SequenceNumber;
        public PageTime pageTime;
        float m_Temperature, m_BatteryVoltage;
        String m_DeviceStatus;
        float m_MeasurementFreq;

        public PageHeaderInfo()
        {
            // pageTime is created here so that every new header starts with a non-null PageTime.
            // It is a public field with no setter guard, so callers can still replace it,
            // including with null.
            pageTime = new PageTime();
        }

        /// <summary>
        /// String for Device Unique Serial Code 
        /// <history> PC-Software V2.2.697.18544 </history>
        /// </summary>
        public string DeviceUniqueSerialCode
        {
            get { return m_DeviceUniqueSerialCode; }
            set { m_DeviceUniqueSerialCode = value; }
        }
        
        /// <summary>
        /// Unsigned int32 for Sequence Number
        /// <history> PC-Software V2.2.697.18544 </history>
        /// </summary>
        public UInt32 SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { m_SequenceNumber = value; }
        }
        
        /// <summary>
        /// Float value stores Temperature data parsed  from header consisting of present Temperature calibration offset, ADC, and slope.
        /// <history> PC-Software V2.2.729.18733 </history>
        /// </summary>
        public float Temperature
        {
            get { return m_Temperature; }
            set { m_Temperature = value; }
        }
        
        /// <summary>
        /// Float value stores Battery voltage calibration data parsed  from header consisting of battery calibration offest, ADC, and slope.
        /// <history>PC-Software V2.2.729.18733 </history>
        /// </summary>
        public float BatteryVoltage
        {
            get { return m_BatteryVoltage; }
            set { m_BatteryVoltage = value; }
        }
        
        /// <summary>
        /// String for device status. 
        /// <history>PC-Software V2.2.697.18544</history>
        /// </summary>
        public string DeviceStatus
        {
            get { return m_DeviceStatus; }
            set { m_DeviceStatus = value; }
        }
        
        /// <summary>
        /// device is sampling data at this frequency.
        /// <history> PC-Software V2.2.731. 18743</history>
        /// </summary>
        public float MeasurementFreq
        {
            get { return m_MeasurementFreq; }
            set { m_MeasurementFreq = value; }
        }
    }
}
