using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Branevik.WelmeLix.Tests
{
    internal static class Records
    {
        /// <summary>
        /// The bytes of a record of type T whose named fields hold the given texts, the others
        /// zeros; e.g. Pack&lt;CydemexType&gt;("Addr1", "1 Main St").
        /// </summary>
        public static byte[] Pack<T>(params string[] namesAndValues) where T : new()
        {
            var record = new T();

            foreach (FieldInfo field in typeof(T).GetFields())
                field.SetValue(record, new byte[field.GetCustomAttribute<MarshalAsAttribute>().SizeConst]);

            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                byte[] text = Encoding.ASCII.GetBytes(namesAndValues[i + 1]);
                text.CopyTo((byte[])typeof(T).GetField(namesAndValues[i]).GetValue(record), 0);
            }

            int size = Marshal.SizeOf(typeof(T));
            IntPtr pointer = Marshal.AllocHGlobal(size);

            try
            {
                Marshal.StructureToPtr(record, pointer, false);
                var bytes = new byte[size];
                Marshal.Copy(pointer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(pointer);
            }
        }

        /// <summary>
        /// The records of an old data file as the old program kept them, without the five bytes of
        /// length that the extractor adds.
        /// </summary>
        public static byte[] OldData(params byte[][] records)
        {
            return records.SelectMany(r => r.Skip(5)).ToArray();
        }

        public static T Read<T>(byte[] bytes, bool lengthPrefixed = false)
        {
            using (var parser = new GenericBinaryTypeReader<T>(new MemoryStream(bytes), lengthPrefixed, bytes.Length))
            {
                return parser.Next();
            }
        }
    }
}
