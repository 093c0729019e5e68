using System;
using System.IO;

namespace Branevik.Lib.Cydemex
{
    /// <summary>
    /// Secures a file to this computer: each byte is XORed with the high byte of a 32-bit generator
    /// seeded from the computer's name, so the same XOR reads it back here and nowhere else.
    /// </summary>
    public class EncryptHelper32 : IDisposable
    {
        private readonly string m_Source;
        private readonly string m_Destination;

        public void Encrypt()
        {
            Transform();
        }

        public void Decrypt()
        {
            Transform();
        }

        private void Transform()
        {
            byte[] data = File.ReadAllBytes(m_Source);

            uint state = 0;
            foreach (char c in Environment.MachineName.ToUpperInvariant())
                state = state * 31 + c;

            for (int i = 0; i < data.Length; i++)
            {
                state = state * 1664525 + 1013904223;
                data[i] ^= (byte)(state >> 24);
            }

            File.WriteAllBytes(m_Destination, data);
        }

        public void Dispose()
        {
        }

        public EncryptHelper32(string source, string destination)
        {
            m_Source = source;
            m_Destination = destination;
        }
    }
}
