using System;
using System.Reflection;
using System.Text;

namespace Branevik.Lib.Util
{
    public abstract class AbstractGenericHelper<T>
    {
        /// <summary>
        /// Lists each public field of the item by name with its text; byte arrays are read as
        /// null-terminated 8-bit strings.
        /// </summary>
        public static string ToStringHelper(T item)
        {
            var result = new StringBuilder();

            foreach (FieldInfo field in typeof(T).GetFields())
            {
                object value = field.GetValue(item);
                byte[] bytes = value as byte[];
                string text = (bytes != null) ? StringUtility.ParseNullTerminatedEightBitString(bytes) : Convert.ToString(value);

                result.AppendFormat("{0}: {1}", field.Name, text).AppendLine();
            }

            return result.ToString();
        }
    }
}
