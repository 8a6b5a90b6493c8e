/*
 * Defines a 4-byte union. Every field overlays the same storage, so writing INT32 and then reading
 * UBYTE8_0 to UBYTE8_3 or the 16-bit halves reinterprets the same bits without any conversion.
 */
using System;
using System.Runtime.InteropServices;

namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// Byte order follows the machine: on little-endian hardware, INT32 = 0x01020304 reads back as
    /// UBYTE8_0 = 0x04 and USHORT16_1 = 0x0102.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct DataUnion {
        [FieldOffset(0)]
        public Int32 INT32;
        [FieldOffset(0)]
        public UInt32 UINT32;
        [FieldOffset(0)]
        public Int16 SHORT16_0;
        [FieldOffset(2)]
        public Int16 SHORT16_1;
        [FieldOffset(0)]
        public UInt16 USHORT16_0;
        [FieldOffset(2)]
        public UInt16 USHORT16_1;
        [FieldOffset(0)]
        public Byte UBYTE8_0;
        [FieldOffset(1)]
        public Byte UBYTE8_1;
        [FieldOffset(2)]
        public Byte UBYTE8_2;
        [FieldOffset(3)]
        public Byte UBYTE8_3;
        [FieldOffset(0)]
        public SByte SBYTE8_0;
        [FieldOffset(1)]
        public SByte SBYTE8_1;
        [FieldOffset(2)]
        public SByte SBYTE8_2;
        [FieldOffset(3)]
        public SByte SBYTE8_3;
    }
}
