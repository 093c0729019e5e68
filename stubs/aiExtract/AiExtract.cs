/*
 * Stand-in for the extractor (ADDONS\AIEXTRACT\aiExtract.exe), started as
 * aiExtract "<folder>\" "n" "<file>"; the "n" is taken and not used. Here the old data file holds
 * its records one after another without their length: 617 bytes each in the data file and 388 in
 * its companion .CP2. The stand-in writes <folder><file name>.tmp with each whole record at its
 * full size, 622 or 393 bytes, its length as text in the first five bytes. For a file that is not
 * there it writes nothing.
 */
using System;
using System.IO;
using System.Text;

namespace Branevik.WelmeLix.Stubs
{
    public static class AiExtract
    {
        public static void Main(string[] args)
        {
            string folder = args[0];
            string file = args[2];

            if (!File.Exists(file))
                return;

            int size = Path.GetExtension(file).Equals(".CP2", StringComparison.OrdinalIgnoreCase) ? 393 : 622;
            int dataSize = size - 5;
            byte[] length = Encoding.ASCII.GetBytes(size.ToString().PadLeft(5));
            byte[] data = File.ReadAllBytes(file);

            using (FileStream fs = File.Create(folder + Path.GetFileName(file) + ".tmp"))
            {
                for (int i = 0; i + dataSize <= data.Length; i += dataSize)
                {
                    fs.Write(length, 0, length.Length);
                    fs.Write(data, i, dataSize);
                }
            }
        }
    }
}
