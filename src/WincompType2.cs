/*
 * Declares the byte layout of one companion record in the same way as WincompType: sequential,
 * Pack = 1, with no padding, and each field's width in bytes set by SizeConst. Every field is
 * 8-bit text. The widths add up to 393 bytes, and reordering or resizing any field moves all the
 * fields after it.
 */
using System;
using System.Runtime.InteropServices;

namespace Branevik.WelmeLix
{
    #region WincompType2 class
    /// <summary>
    /// A record of the old data file's companion (.CP2), joined to its WincompType record by IDLink.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class WincompType2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] RecLen;

        /// <summary>
        /// Twelve bytes at offset 5, the same place and width as WincompType.ID.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] IDLink;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] PhotoID;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] Address2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] VSource;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] LeaseFee;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] View;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Int_Appeal;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Sig_Feat1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Sig_Feat2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Sig_Feat3;

        /// <summary>
        /// The only field that ReadableWincompType2 parses into a number.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
        public byte[] FLP;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] MCA;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] SalesHist1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] SalesHist2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] SalesHist3;

        /// <summary>
        /// The widest field at 80 bytes; text that fills it needs no terminating zero.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] Comment;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Prj_Size;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] Floor_Loc;

        /// <summary>
        /// Padding that is never read, which keeps the size at 393 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Dummy;
    }
    #endregion
}
