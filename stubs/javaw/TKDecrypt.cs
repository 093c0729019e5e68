/*
 * Stand-in for the Java runtime running the TKDecrypt class (jre6\bin\javaw.exe), started as
 * javaw -classpath ... -Dbackground=Y -Dimportfile=<file> -Ddestination=<folder> TKDecrypt.
 * Here a .tke file holds the CYDEMEX records as they are, 450 bytes each: the stand-in writes the
 * whole records of the import file to <folder>\comp.dat, and nothing for a file that holds no
 * whole record.
 */
using System;
using System.IO;

namespace Branevik.WelmeLix.Stubs
{
    public static class TKDecrypt
    {
        private const int RecordSize = 450;

        public static void Main(string[] args)
        {
            string importFile = null;
            string destination = null;

            foreach (string arg in args)
            {
                if (arg.StartsWith("-Dimportfile="))
                    importFile = arg.Substring("-Dimportfile=".Length);
                else if (arg.StartsWith("-Ddestination="))
                    destination = arg.Substring("-Ddestination=".Length);
            }

            byte[] data = File.ReadAllBytes(importFile);
            int length = data.Length - data.Length % RecordSize;

            if (length > 0)
            {
                using (FileStream fs = File.Create(destination + @"\comp.dat"))
                {
                    fs.Write(data, 0, length);
                }
            }
        }
    }
}
