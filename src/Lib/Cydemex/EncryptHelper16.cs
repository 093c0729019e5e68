using System;
using System.IO;

namespace Branevik.Lib.Cydemex
{
    /// <summary>
    /// Reads the files that the older 16-bit program secured: each byte is XORed with the high byte
    /// of a 16-bit generator seeded from this computer's name, so a file secured on another computer
    /// does not come back.
    /// </summary>
    public class EncryptHelper16 : IDisposable
    {
        private readonly string[] m_InFiles;
        private readonly string[] m_OutFiles;

        /// <summary>
        /// Writes each input file, unsecured, to the output file at the same index.
        /// </summary>
        public void Decrypt()
        {
            for (int i = 0; i < m_InFiles.Length; i++)
            {
                byte[] data = File.ReadAllBytes(m_InFiles[i]);

                ushort state = 0;
                foreach (char c in Environment.MachineName.ToUpperInvariant())
                    state = (ushort)(state * 31 + c);

                for (int j = 0; j < data.Length; j++)
                {
                    state = (ushort)(state * 25173 + 13849);
                    data[j] ^= (byte)(state >> 8);
                }

                File.WriteAllBytes(m_OutFiles[i], data);
            }
        }

        public void Dispose()
        {
        }

        public EncryptHelper16(string[] inFiles, string[] outFiles)
        {
            m_InFiles = inFiles;
            m_OutFiles = outFiles;
        }
    }
}
