using System;
using System.Text;

namespace Branevik.Lib.Util
{
    public static class StringUtility
    {
        /// <summary>
        /// Reads the text up to the first zero byte, one character per byte.
        /// </summary>
        public static string ParseNullTerminatedEightBitString(byte[] bytes)
        {
            var result = new StringBuilder(bytes.Length);

            foreach (byte b in bytes)
            {
                if (b == 0)
                    break;

                result.Append((char)b);
            }

            return result.ToString();
        }
    }
}
