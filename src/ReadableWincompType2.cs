/*
 * Converts a WincompType2 record into readonly values in its constructor. Every field except FLP
 * becomes trimmed text through RecordField.Text, and FLP becomes a long through RecordField.Whole.
 * IsEmpty tells whether the record carries any IDLink text at all.
 */
using System;

namespace Branevik.WelmeLix
{
    #region ReadableWincompType2 class
    /// <summary>
    /// The values of a WincompType2 record, text trimmed and numbers parsed.
    /// </summary>
    public class ReadableWincompType2
    {
        /// <summary>
        /// IDLink is compared by its trimmed text, so padding spaces in the record do not affect a
        /// match.
        /// </summary>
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

        /// <summary>
        /// FLP comes from a nine-byte field, so it never overflows a long. Blank or non-numeric
        /// text, such as "1,500", gives 0.
        /// </summary>
        public readonly long FLP;

        /// <summary>
        /// A record that links to no WincompType record.
        /// </summary>
        public bool IsEmpty
        {
            // Because of the trimming, an IDLink of only spaces, or one whose first byte is zero,
            // makes the record empty.
            get { return IDLink.Length == 0; }
        }

        /// <summary>
        /// A null record or a null array in it throws NullReferenceException, and the fields are
        /// set in no required order.
        /// </summary>
        public ReadableWincompType2(WincompType2 record)
        {
            IDLink = RecordField.Text(record.IDLink);
            PhotoID = RecordField.Text(record.PhotoID);
            Address2 = RecordField.Text(record.Address2);
            VSource = RecordField.Text(record.VSource);
            LeaseFee = RecordField.Text(record.LeaseFee);
            View = RecordField.Text(record.View);
            Int_Appeal = RecordField.Text(record.Int_Appeal);
            Sig_Feat1 = RecordField.Text(record.Sig_Feat1);
            Sig_Feat2 = RecordField.Text(record.Sig_Feat2);
            Sig_Feat3 = RecordField.Text(record.Sig_Feat3);
            MCA = RecordField.Text(record.MCA);
            SalesHist1 = RecordField.Text(record.SalesHist1);
            SalesHist2 = RecordField.Text(record.SalesHist2);
            SalesHist3 = RecordField.Text(record.SalesHist3);
            Comment = RecordField.Text(record.Comment);
            Prj_Size = RecordField.Text(record.Prj_Size);
            Floor_Loc = RecordField.Text(record.Floor_Loc);
            FLP = RecordField.Whole(record.FLP);
        }
    }
    #endregion
}
