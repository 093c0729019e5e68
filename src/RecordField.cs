using System;
using System.Globalization;
using Branevik.Lib.Util;

namespace Branevik.WelmeLix
{
    /// <summary>
    /// Reads the 8-bit text fields of the marshalled record types.
    /// </summary>
    internal static class RecordField
    {
        public static string Text(byte[] field)
        {
            return StringUtility.ParseNullTerminatedEightBitString(field).Trim();
        }

        /// <summary>
        /// A blank or unreadable number is 0.
        /// </summary>
        public static long Whole(byte[] field)
        {
            long result;
            long.TryParse(Text(field), out result);
            return result;
        }

        public static float Real(byte[] field)
        {
            float result;
            float.TryParse(Text(field), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }
    }
}
