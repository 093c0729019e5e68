using System;
using System.Globalization;
using Branevik.Lib.Util;

namespace Branevik.WelmeLix
{
    #region ReadableWincompType class
    /// <summary>
    /// The values of a WincompType record: text trimmed, numbers parsed and dates kept for ToDateTime.
    /// </summary>
    public class ReadableWincompType
    {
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

        public readonly long UserID;
        public readonly long StreetNo;
        public readonly long Photo1;
        public readonly long Photo2;
        public readonly long Price;
        public readonly long YrBuilt;
        public readonly long Rooms;
        public readonly long Beds;
        public readonly long SqFt;

        public readonly float LotSize;
        public readonly float Assessment;

        public readonly WincompDate Modified;
        public readonly WincompDate SystemDt;
        public readonly WincompDate ListDt;
        public readonly WincompDate ContractDt;
        public readonly WincompDate ClosedDt;

        public ReadableWincompType(WincompType record)
        {
            ID = Text(record.ID);
            StreetDir = Text(record.StreetDir);
            xStreet = Text(record.xStreet);
            Status = Text(record.Status);
            FileNo = Text(record.FileNo);
            Neigh = Text(record.Neigh);
            Map = Text(record.Map);
            xLot = Text(record.xLot);
            Source = Text(record.Source);
            Fin1 = Text(record.Fin1);
            Fin2 = Text(record.Fin2);
            Location = Text(record.Location);
            Lease = Text(record.Lease);
            Site = Text(record.Site);
            Design = Text(record.Design);
            Quality = Text(record.Quality);
            Condition = Text(record.Condition);
            Baths = Text(record.Baths);
            Bas1 = Text(record.Bas1);
            Bas2 = Text(record.Bas2);
            Util = Text(record.Util);
            Heat = Text(record.Heat);
            Erg1 = Text(record.Erg1);
            Erg2 = Text(record.Erg2);
            Garage = Text(record.Garage);
            Por1 = Text(record.Por1);
            Por2 = Text(record.Por2);
            Firepl = Text(record.Firepl);
            Oth1 = Text(record.Oth1);
            Oth2 = Text(record.Oth2);
            Com1 = Text(record.Com1);
            Com2 = Text(record.Com2);
            NewConst = Text(record.NewConst);
            Remodeled = Text(record.Remodeled);
            Private = Text(record.Private);
            TypeProp = Text(record.TypeProp);
            Ext1 = Text(record.Ext1);
            Ext2 = Text(record.Ext2);
            Ext3 = Text(record.Ext3);
            Ext4 = Text(record.Ext4);
            Ext5 = Text(record.Ext5);
            Age = Text(record.Age);
            UserID = Whole(record.UserID);
            StreetNo = Whole(record.StreetNo);
            Photo1 = Whole(record.Photo1);
            Photo2 = Whole(record.Photo2);
            Price = Whole(record.Price);
            YrBuilt = Whole(record.YrBuilt);
            Rooms = Whole(record.Rooms);
            Beds = Whole(record.Beds);
            SqFt = Whole(record.SqFt);
            LotSize = Real(record.LotSize);
            Assessment = Real(record.Assessment);
            Modified = new WincompDate(Text(record.Modified));
            SystemDt = new WincompDate(Text(record.SystemDt));
            ListDt = new WincompDate(Text(record.ListDt));
            ContractDt = new WincompDate(Text(record.ContractDt));
            ClosedDt = new WincompDate(Text(record.ClosedDt));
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

        private static float Real(byte[] field)
        {
            float result;
            float.TryParse(Text(field), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }
    }
    #endregion
}
