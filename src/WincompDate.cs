using System;
using System.Globalization;

namespace Branevik.WelmeLix
{
    /// <summary>
    /// A date field of a WincompType record, held as its yyyyMMdd text.
    /// </summary>
    public class WincompDate
    {
        private readonly string m_Text;

        /// <summary>
        /// Returns null when the field is blank or holds no valid date.
        /// </summary>
        public DateTime? ToDateTime()
        {
            DateTime result;

            if (DateTime.TryParseExact(m_Text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return result;

            return null;
        }

        public WincompDate(string text)
        {
            m_Text = text;
        }
    }
}
