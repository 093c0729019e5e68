using System;
using Branevik.Lib.Util;

namespace Branevik.WelmeLix
{
    #region ReadableWincompType2 class
    /// <summary>
    /// The values of a WincompType2 record, text trimmed and numbers parsed.
    /// </summary>
    public class ReadableWincompType2
    {
        public readonly string IDLink;
        public readonly string PhotoID;
        public readonly string Address2;
        public readonly string VSource;
        public readonly string LeaseFee;
        public readonly string View;
        public readonly string Int_Appeal;
        public readonly string Sig_Feat1;
        public readonly string Sig_Feat2;
        public readonly string Sig_Feat3;
        public readonly string MCA;
        public readonly string SalesHist1;
        public readonly string SalesHist2;
        public readonly string SalesHist3;
        public readonly string Comment;
        public readonly string Prj_Size;
        public readonly string Floor_Loc;

        public readonly long FLP;

        /// <summary>
        /// A record that links to no WincompType record.
        /// </summary>
        public bool IsEmpty
        {
            get { return IDLink.Length == 0; }
        }

        public ReadableWincompType2(WincompType2 record)
        {
            IDLink = Text(record.IDLink);
            PhotoID = Text(record.PhotoID);
            Address2 = Text(record.Address2);
            VSource = Text(record.VSource);
            LeaseFee = Text(record.LeaseFee);
            View = Text(record.View);
            Int_Appeal = Text(record.Int_Appeal);
            Sig_Feat1 = Text(record.Sig_Feat1);
            Sig_Feat2 = Text(record.Sig_Feat2);
            Sig_Feat3 = Text(record.Sig_Feat3);
            MCA = Text(record.MCA);
            SalesHist1 = Text(record.SalesHist1);
            SalesHist2 = Text(record.SalesHist2);
            SalesHist3 = Text(record.SalesHist3);
            Comment = Text(record.Comment);
            Prj_Size = Text(record.Prj_Size);
            Floor_Loc = Text(record.Floor_Loc);
            FLP = Whole(record.FLP);
        }

        private static string Text(byte[] field)
        {
            return StringUtility.ParseNullTerminatedEightBitString(field).Trim();
        }

        /// <summary>
        /// A blank or unreadable number is 0.
        /// </summary>
        private static long Whole(byte[] field)
        {
            long result;
            long.TryParse(Text(field), out result);
            return result;
        }
    }
    #endregion
}
