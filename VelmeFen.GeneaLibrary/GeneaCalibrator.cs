/*
 * Converts between raw sensor readings and physical values for accelerometer axes, the light
 * meter, temperature and battery voltage, with each Calibrate method paired with an UnCalibrate
 * inverse. Axis values can also be temperature compensated and normalised. The methods keep no
 * state and take every calibration figure as an argument.
 */
using System;

namespace VelmeFen.GeneaLibrary
{
    public static class GeneaCalibrator
    {
        public static float CalibrateAxis(short value, short offset, short gain, short range)
        {
            if (gain == 0f) return 0f;
            // E.g. value 1000, offset 0, gain 100, range 8: 100000 / 100 = 1000, then times 8/16
            // gives 500; a zero gain returns 0 instead of dividing.
            return (100f * value - offset) / gain * range / 16f;
        }

        public static short UnCalibrateAxis(float value, short offset, short gain, short range)
        {
            if (range == 0) return 0;
            return (short)((value * 16f / range * gain + offset) / 100f);
        }

        public static float TemperatureCompensateAxis(float value, float temperature, float compensationFactor)
        {
            // Leaves the value unchanged at 30 degrees and adds the factor once per degree below
            // that.
            return value + (30f - temperature) * compensationFactor;
        }

        public static float UnTemperatureCompensateAxis(float value, float temperature, float compensationFactor)
        {
            return value - (30f - temperature) * compensationFactor;
        }

        public static float CalibrateLightMeter(ushort value, short lux, short volts)
        {
            if (volts == 0) return 0f;
            return value * lux / (float)volts;
        }

        public static ushort UnCalibrateLightMeter(float value, short lux, short volts)
        {
            if (lux == 0) return 0;
            return (ushort)(value * volts / lux);
        }

        public static float CalibrateTemperature(ushort value)
        {
            return (value - 181f) / 3.76f;
        }

        public static ushort UnCalibrateTemperature(float value)
        {
            // The cast truncates rather than rounds, unlike UnCalibrateVoltage.
            return (ushort)(value * 3.76f + 181f);
        }

        public static float CalibrateVoltage(ushort value)
        {
            return value / 67.0f;
        }

        public static ushort UnCalibrateVoltage(float value)
        {
            return (ushort)Math.Round(value * 67.0f);
        }

        public static float NormaliseAxis(float axisValue, short range)
        {
            // Maps -range/2..+range/2 onto 0..1 and clamps beyond that, e.g. range 8, axis 2 gives
            // 0.75.
            float normValue = 0.5f + axisValue / range;
            if (normValue < 0) return 0;
            if (normValue > 1) return 1;
            return normValue;
        }
    }
}
