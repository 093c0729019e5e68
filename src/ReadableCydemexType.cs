using System;
using Branevik.Lib.Util;

namespace Branevik.WelmeLix
{
    #region ReadableCydemexType class
    /// <summary>
    /// The text of a CydemexType record, each field read up to its first zero byte and trimmed.
    /// </summary>
    public class ReadableCydemexType
    {
        public readonly string Addr1;
        public readonly string Addr2;
        public readonly string Price;
        public readonly string Source;
        public readonly string Fin1;
        public readonly string Fin2;
        public readonly string CloseDt;
        public readonly string SaleDt;
        public readonly string Location;
        public readonly string Site;
        public readonly string Design;
        public readonly string Exterior;
        public readonly string Quality;
        public readonly string Age;
        public readonly string Condition;
        public readonly string RoomCnt;
        public readonly string SF;
        public readonly string Basement1;
        public readonly string Basement2;
        public readonly string Util;
        public readonly string Heat;
        public readonly string Garage;
        public readonly string Porch1;
        public readonly string Porch2;
        public readonly string Pool;
        public readonly string Energy1;
        public readonly string Energy2;
        public readonly string Fireplace;
        public readonly string Other1;
        public readonly string Other2;
        public readonly string PropType;
        public readonly string Map;
        public readonly string County;
        public readonly string Extra1;
        public readonly string Extra2;
        public readonly string Extra3;
        public readonly string Extra4;
        public readonly string Extra5;

        public bool HasAddress
        {
            get { return Addr1.Length > 0; }
        }

        public ReadableCydemexType(CydemexType record)
        {
            Addr1 = Text(record.Addr1);
            Addr2 = Text(record.Addr2);
            Price = Text(record.Price);
            Source = Text(record.Source);
            Fin1 = Text(record.Fin1);
            Fin2 = Text(record.Fin2);
            CloseDt = Text(record.CloseDt);
            SaleDt = Text(record.SaleDt);
            Location = Text(record.Location);
            Site = Text(record.Site);
            Design = Text(record.Design);
            Exterior = Text(record.Exterior);
            Quality = Text(record.Quality);
            Age = Text(record.Age);
            Condition = Text(record.Condition);
            RoomCnt = Text(record.RoomCnt);
            SF = Text(record.SF);
            Basement1 = Text(record.Basement1);
            Basement2 = Text(record.Basement2);
            Util = Text(record.Util);
            Heat = Text(record.Heat);
            Garage = Text(record.Garage);
            Porch1 = Text(record.Porch1);
            Porch2 = Text(record.Porch2);
            Pool = Text(record.Pool);
            Energy1 = Text(record.Energy1);
            Energy2 = Text(record.Energy2);
            Fireplace = Text(record.Fireplace);
            Other1 = Text(record.Other1);
            Other2 = Text(record.Other2);
            PropType = Text(record.PropType);
            Map = Text(record.Map);
            County = Text(record.County);
            Extra1 = Text(record.Extra1);
            Extra2 = Text(record.Extra2);
            Extra3 = Text(record.Extra3);
            Extra4 = Text(record.Extra4);
            Extra5 = Text(record.Extra5);
        }

        private static string Text(byte[] field)
        {
            return StringUtility.ParseNullTerminatedEightBitString(field).Trim();
        }
    }
    #endregion
}
