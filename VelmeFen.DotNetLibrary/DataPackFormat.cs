/*
 * Byte-sized bit flags; NoMS and NoCentury can be combined.
 */
using System;

namespace VelmeFen.DotNetLibrary {
	[Flags]
	public enum DataPackFormat : byte {
		NoMS = 1,
		NoCentury = 2,
	}
}
