/*
 * Converts a WincompType record into typed, readonly values in one pass in the constructor. Text
 * fields go through RecordField.Text, the counts and amounts through RecordField.Whole into long,
 * and lot size and assessment through RecordField.Real into float. The five date fields are
 * trimmed and wrapped in WincompDate, which parses only when ToDateTime is called. The record's
 * RecLen and Dummy bytes are not carried over.
 */
using System;

namespace Branevik.WelmeLix
{
    #region ReadableWincompType class
    /// <summary>
    /// The values of a WincompType record: text trimmed, numbers parsed and dates kept for ToDateTime.
    /// </summary>
    public class ReadableWincompType
    {
        /// <summary>
        /// Each text field is empty, never null, when the record holds nothing before a zero byte.
        /// </summary>
        public readonly string ID;
        public readonly string StreetDir;
        public readonly string xStreet;
        public readonly string Status;
        public readonly string FileNo;
        public readonly string Neigh;
        public readonly string Map;
        public readonly string xLot;
        public readonly string Source;
        public readonly string Fin1;
        public readonly string Fin2;
        public readonly string Location;
        public readonly string Lease;
        public readonly string Site;
        public readonly string Design;
        public readonly string Quality;
        public readonly string Condition;
        /// <summary>
        /// Baths stays as text, unlike Rooms and Beds, so a value like "2.5" survives;
        /// RecordField.Whole would turn it into 0.
        /// </summary>
        public readonly string Baths;
        public readonly string Bas1;
        public readonly string Bas2;
        public readonly string Util;
        public readonly string Heat;
        public readonly string Erg1;
        public readonly string Erg2;
        public readonly string Garage;
        public readonly string Por1;
        public readonly string Por2;
        public readonly string Firepl;
        public readonly string Oth1;
        public readonly string Oth2;
        public readonly string Com1;
        public readonly string Com2;
        public readonly string NewConst;
        public readonly string Remodeled;
        public readonly string Private;
        public readonly string TypeProp;
        public readonly string Ext1;
        public readonly string Ext2;
        public readonly string Ext3;
        public readonly string Ext4;
        public readonly string Ext5;
        public readonly string Age;

        /// <summary>
        /// A blank field, or text that long.TryParse rejects such as "12,500" or "1.5", becomes 0,
        /// so zero and missing cannot be told apart. The widest of these fields is nine bytes, at
        /// most 999999999, so parsing never overflows a long.
        /// </summary>
        public readonly long UserID;
        public readonly long StreetNo;
        public readonly long Photo1;
        public readonly long Photo2;
        public readonly long Price;
        public readonly long YrBuilt;
        public readonly long Rooms;
        public readonly long Beds;
        public readonly long SqFt;

        /// <summary>
        /// These are parsed with the invariant culture whatever the machine's settings: "0.25"
        /// gives 0.25, while "0,25" fails and gives 0.
        /// </summary>
        public readonly float LotSize;
        public readonly float Assessment;

        /// <summary>
        /// Only the trimmed text is held. ToDateTime returns null for blank text or text that is
        /// not a real yyyyMMdd value, such as one whose month part is 13.
        /// </summary>
        public readonly WincompDate Modified;
        public readonly WincompDate SystemDt;
        public readonly WincompDate ListDt;
        public readonly WincompDate ContractDt;
        public readonly WincompDate ClosedDt;

        /// <summary>
        /// Each assignment reads one record field and none depends on another. A null record or a
        /// null byte array throws NullReferenceException from the string parsing.
        /// </summary>
        public ReadableWincompType(WincompType record)
        {
            ID = RecordField.Text(record.ID);
            StreetDir = RecordField.Text(record.StreetDir);
            xStreet = RecordField.Text(record.xStreet);
            Status = RecordField.Text(record.Status);
            FileNo = RecordField.Text(record.FileNo);
            Neigh = RecordField.Text(record.Neigh);
            Map = RecordField.Text(record.Map);
            xLot = RecordField.Text(record.xLot);
            Source = RecordField.Text(record.Source);
            Fin1 = RecordField.Text(record.Fin1);
            Fin2 = RecordField.Text(record.Fin2);
            Location = RecordField.Text(record.Location);
            Lease = RecordField.Text(record.Lease);
            Site = RecordField.Text(record.Site);
            Design = RecordField.Text(record.Design);
            Quality = RecordField.Text(record.Quality);
            Condition = RecordField.Text(record.Condition);
            Baths = RecordField.Text(record.Baths);
            Bas1 = RecordField.Text(record.Bas1);
            Bas2 = RecordField.Text(record.Bas2);
            Util = RecordField.Text(record.Util);
            Heat = RecordField.Text(record.Heat);
            Erg1 = RecordField.Text(record.Erg1);
            Erg2 = RecordField.Text(record.Erg2);
            Garage = RecordField.Text(record.Garage);
            Por1 = RecordField.Text(record.Por1);
            Por2 = RecordField.Text(record.Por2);
            Firepl = RecordField.Text(record.Firepl);
            Oth1 = RecordField.Text(record.Oth1);
            Oth2 = RecordField.Text(record.Oth2);
            Com1 = RecordField.Text(record.Com1);
            Com2 = RecordField.Text(record.Com2);
            NewConst = RecordField.Text(record.NewConst);
            Remodeled = RecordField.Text(record.Remodeled);
            Private = RecordField.Text(record.Private);
            TypeProp = RecordField.Text(record.TypeProp);
            Ext1 = RecordField.Text(record.Ext1);
            Ext2 = RecordField.Text(record.Ext2);
            Ext3 = RecordField.Text(record.Ext3);
            Ext4 = RecordField.Text(record.Ext4);
            Ext5 = RecordField.Text(record.Ext5);
            Age = RecordField.Text(record.Age);
            UserID = RecordField.Whole(record.UserID);
            StreetNo = RecordField.Whole(record.StreetNo);
            Photo1 = RecordField.Whole(record.Photo1);
            Photo2 = RecordField.Whole(record.Photo2);
            Price = RecordField.Whole(record.Price);
            YrBuilt = RecordField.Whole(record.YrBuilt);
            Rooms = RecordField.Whole(record.Rooms);
            Beds = RecordField.Whole(record.Beds);
            SqFt = RecordField.Whole(record.SqFt);
            LotSize = RecordField.Real(record.LotSize);
            Assessment = RecordField.Real(record.Assessment);
            // The dates pass through Text before wrapping, which removes surrounding spaces. The
            // exact yyyyMMdd match, made with DateTimeStyles.None, would reject any space left in.
            Modified = new WincompDate(RecordField.Text(record.Modified));
            SystemDt = new WincompDate(RecordField.Text(record.SystemDt));
            ListDt = new WincompDate(RecordField.Text(record.ListDt));
            ContractDt = new WincompDate(RecordField.Text(record.ContractDt));
            ClosedDt = new WincompDate(RecordField.Text(record.ClosedDt));
        }
    }
    #endregion
}
