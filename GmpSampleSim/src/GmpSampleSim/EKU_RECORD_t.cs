/*
 * Packed binary record of 20 bytes: three 32-bit fields followed by four 16-bit fields, with no
 * padding.
 */
using System.Runtime.InteropServices;

namespace GmpSampleSim
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EKU_RECORD_t
    {
        public uint DateTime;
        public uint Amount;
        public uint Vat;
        public ushort FNo;
        public ushort ZNo;
        public ushort Type;
        public ushort Status;
    }
}
