/*
 * Describes one fixed-width record as an ordered sequence of raw byte fields, laid out for
 * marshaling between a managed object and a flat byte buffer. Sequential layout with Pack = 1
 * leaves no gaps, so each field's offset is the sum of the SizeConst values before it, and the
 * whole record spans 450 bytes. The fields keep the bytes as they are, with no conversion to
 * numbers, dates or text.
 */
using System;
using System.Runtime.InteropServices;
using Branevik.Lib.Util;

namespace Branevik.WelmeLix
{
	#region CydemexType class
	/// <summary>
	/// Adding, removing, reordering or resizing any field shifts the offset of every field after it
	/// and changes the record length, so the order must match the byte layout being read or
	/// written.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class CydemexType
    {
        /// <summary>
        /// Addr1 covers offsets 0 to 17, and Addr2 starts at 18.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
        public byte[] Addr1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
        public byte[] Addr2;

        /// <summary>
        /// Price starts at offset 36 and PrSF at 45.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public byte[] Price;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] PrSF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Source;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Fin1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Fin2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] CloseDt;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] SaleDt;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Location;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Site;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Design;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Exterior;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Quality;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Age;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Condition;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] RoomCnt;

        /// <summary>
        /// SF is 7 bytes wide, which breaks the run of 11-byte fields; it starts at offset 196, and
        /// the next field starts at 203.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public byte[] SF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Basement1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Basement2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Util;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Heat;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Garage;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Porch1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Porch2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Pool;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Energy1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Energy2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Fireplace;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Other1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Other2;

        /// <summary>
        /// PropType, Map and County have their own widths of 3, 10 and 12 bytes, which together
        /// cover offsets 346 to 370.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] PropType;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Map;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] County;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Extra1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Extra2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Extra3;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Extra4;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Extra5;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Extra6;

        /// <summary>
        /// The last 13 bytes start at offset 437 and bring the record to 450 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        public byte[] Dummy;

        /// <summary>
        /// Passes the formatting to a shared generic helper built for this type.
        /// </summary>
        public override string ToString()
        {
            return AbstractGenericHelper<CydemexType>.ToStringHelper(this);
        }		
    }
    #endregion
}
