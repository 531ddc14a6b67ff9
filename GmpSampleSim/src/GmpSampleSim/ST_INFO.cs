/*
 * Device-info structures: a packed set of four single bytes, a packed 8-byte entry of a date-time
 * and two 16-bit numbers, and a summary of the last record, area sizes, header counts and status.
 */
using System;
using System.Runtime.InteropServices;

namespace GmpSampleSim
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FISCAL_INTEGRITY_t
    {
        public byte Fiscal;
        public byte Event;
        public byte Daily;
        public byte RFU;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EKU_INI_CLS_t
    {
        public uint DateTime;
        public ushort ZNo;
        public ushort FNo;
    }

    /// <summary>
    /// Has no Pack = 1 like the two above, so its fields may be padded to natural alignment when
    /// marshalled.
    /// </summary>
    public struct EKU_INFO_t
    {
        public EKU_RECORD_t LastRecord;
        public UInt32 MapFreeArea;
        public UInt32 MapUsedArea;
        public UInt32 DataFreeArea;
        public UInt32 DataUsedArea;
        public UInt16 HeaderUsed;
        public UInt16 HeaderTotal;
        public EKU_STATUS_t Status;
        public UInt16 CpuCRC;
    };
}
