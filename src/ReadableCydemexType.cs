/*
 * Converts each byte-array field of a CydemexType record into a readonly string, all in the
 * constructor, so the object never changes after it is built. Every field passes through
 * RecordField.Text, which stops at the first zero byte and then trims, and no field is parsed into
 * a number or date. HasAddress is the only derived value.
 */
using System;

namespace Branevik.WelmeLix
{
    #region ReadableCydemexType class
    /// <summary>
    /// The text of a CydemexType record, each field read up to its first zero byte and trimmed.
    /// </summary>
    public class ReadableCydemexType
    {
        /// <summary>
        /// Each string field is empty, never null, when its bytes begin with a zero or hold only
        /// whitespace before it.
        /// </summary>
        public readonly string Addr1;
        public readonly string Addr2;
        /// <summary>
        /// Price stays as text here, while ReadableWincompType parses its own Price into a long, so
        /// "125,000" is kept exactly as written.
        /// </summary>
        public readonly string Price;
        public readonly string Source;
        public readonly string Fin1;
        public readonly string Fin2;
        /// <summary>
        /// The date fields are also plain text, with no WincompDate wrapper and no check of their
        /// form.
        /// </summary>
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

        /// <summary>
        /// Only Addr1 is tested, after trimming. A first line of only spaces, such as "   "
        /// followed by a zero byte, gives false even when Addr2 holds text.
        /// </summary>
        public bool HasAddress
        {
            get { return Addr1.Length > 0; }
        }

        /// <summary>
        /// The assignments are independent, so their order does not matter. A null record, or a
        /// null array in it, throws NullReferenceException because
        /// ParseNullTerminatedEightBitString reads the array's Length. Example: the bytes
        /// '1','2','5',' ',0,'x' give "125", since everything after the zero is ignored and the
        /// trailing space is trimmed.
        /// </summary>
        public ReadableCydemexType(CydemexType record)
        {
            Addr1 = RecordField.Text(record.Addr1);
            Addr2 = RecordField.Text(record.Addr2);
            Price = RecordField.Text(record.Price);
            Source = RecordField.Text(record.Source);
            Fin1 = RecordField.Text(record.Fin1);
            Fin2 = RecordField.Text(record.Fin2);
            CloseDt = RecordField.Text(record.CloseDt);
            SaleDt = RecordField.Text(record.SaleDt);
            Location = RecordField.Text(record.Location);
            Site = RecordField.Text(record.Site);
            Design = RecordField.Text(record.Design);
            Exterior = RecordField.Text(record.Exterior);
            Quality = RecordField.Text(record.Quality);
            Age = RecordField.Text(record.Age);
            Condition = RecordField.Text(record.Condition);
            RoomCnt = RecordField.Text(record.RoomCnt);
            SF = RecordField.Text(record.SF);
            Basement1 = RecordField.Text(record.Basement1);
            Basement2 = RecordField.Text(record.Basement2);
            Util = RecordField.Text(record.Util);
            Heat = RecordField.Text(record.Heat);
            Garage = RecordField.Text(record.Garage);
            Porch1 = RecordField.Text(record.Porch1);
            Porch2 = RecordField.Text(record.Porch2);
            Pool = RecordField.Text(record.Pool);
            Energy1 = RecordField.Text(record.Energy1);
            Energy2 = RecordField.Text(record.Energy2);
            Fireplace = RecordField.Text(record.Fireplace);
            Other1 = RecordField.Text(record.Other1);
            Other2 = RecordField.Text(record.Other2);
            PropType = RecordField.Text(record.PropType);
            Map = RecordField.Text(record.Map);
            County = RecordField.Text(record.County);
            Extra1 = RecordField.Text(record.Extra1);
            Extra2 = RecordField.Text(record.Extra2);
            Extra3 = RecordField.Text(record.Extra3);
            Extra4 = RecordField.Text(record.Extra4);
            Extra5 = RecordField.Text(record.Extra5);
        }
    }
    #endregion
}
