/*
 * Declares the byte layout of one Wincomp record so the marshaller can copy raw bytes into it.
 * Sequential layout with Pack = 1 puts each field directly after the one before, with no padding.
 * Each ByValArray SizeConst is that field's width in bytes, so a field's offset is the sum of the
 * widths before it: ID starts at 5, Price at 148, and the whole record is 622 bytes. Changing the
 * order or any width moves every later field. ReadableWincompType turns these raw 8-bit bytes into
 * strings, numbers and dates.
 */
using System;
using System.Runtime.InteropServices;

namespace Branevik.WelmeLix
{
    #region WincompType class
    /// <summary>
    /// A record of the old Wincomp data file as the extractor writes it: its length as text in the first
    /// five bytes, then each field as 8-bit text; dates are yyyyMMdd.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class WincompType
    {
        /// <summary>
        /// ReadableWincompType never reads RecLen, but its five bytes must stay; without them every
        /// later offset would shift back by five.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] RecLen;

        /// <summary>
        /// Bytes 5 to 16, the same width and offset as IDLink in WincompType2.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] ID;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] UserID;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] StreetNo;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] StreetDir;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] xStreet;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Photo1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Photo2;

        /// <summary>
        /// Eight bytes is exactly the width of yyyyMMdd text, so a full date has no terminating
        /// zero. None is needed, since the string parsing also stops at the end of the array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Modified;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] SystemDt;

        /// <summary>
        /// A single byte reads as a one-character string, or as empty when it is zero or a space.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] Status;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public byte[] FileNo;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] Neigh;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Map;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] xLot;

        /// <summary>
        /// Nine digits at most, so RecordField.Whole can parse up to 999999999 without overflow.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public byte[] Price;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ListDt;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ContractDt;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] Source;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Fin1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Fin2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ClosedDt;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Location;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Lease;

        /// <summary>
        /// Parsed as a float with the invariant culture, so a decimal comma here reads as 0.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public byte[] LotSize;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Site;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Design;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Quality;

        /// <summary>
        /// Four bytes, enough for a four-digit year, parsed into a long.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] YrBuilt;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Age;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Condition;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] Rooms;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] Beds;

        /// <summary>
        /// Five bytes of text that ReadableWincompType keeps as a string rather than a number.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] Baths;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] SqFt;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Bas1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Bas2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Util;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Heat;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Erg1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Erg2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Garage;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Por1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Por2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Firepl;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Oth1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Oth2;

        /// <summary>
        /// Ten bytes parsed as a float, unlike the whole-number Price.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Assessment;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Com1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Com2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] NewConst;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Remodeled;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] Private;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] TypeProp;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Ext1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Ext2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Ext3;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Ext4;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Ext5;

        /// <summary>
        /// Padding that is never read. Removing it would change Marshal.SizeOf for this type from
        /// 622 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 57)]
        public byte[] Dummy;
    }
    #endregion
}
