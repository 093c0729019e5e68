/*
 * Reads a stream as a run of records of type T, each one the marshalled size of T. Every record is
 * read into one shared buffer and then marshalled into a new T. Progress and HasNext come from the
 * stream length and a running byte counter, so all reads must go through Next. In length-prefixed
 * mode, Next also zeroes the bytes past the declared length and moves the stream by how far that
 * length differs from the configured size.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using Branevik.Lib.Util;

namespace Branevik.WelmeLix {
    public class GenericBinaryTypeReader<T> : System.IDisposable {
        private BinaryReader reader;
        private int totalBytesRead;
        private bool firstFiveBytesIsRecordLengthString;
        private int actualRecordSizeBytes;
        private System.Type dataType;
        private byte[] buffer;

        public long TotalBytes {
            get {
                return this.reader.BaseStream.Length;
            }
        }

        public long ReadBytes {
            get {
                return this.totalBytesRead;
            }
        }

        public long RemainingBytes {
            get {
                return this.TotalBytes - this.ReadBytes;
            }
        }

        public long TotalItems {
            get {
                // Integer division drops a trailing partial record; for example, 250 bytes with
                // 100-byte records gives 2 items.
                return this.TotalBytes / buffer.Length;
            }
        }

        public long ReadItems {
            get {
                return this.ReadBytes / buffer.Length;
            }
        }

        public long RemainingItems {
            get {
                return this.RemainingBytes / buffer.Length;
            }
        }

        public bool HasNext {
            get {
                // Uses the byte counter rather than the stream position, so it is true while even
                // one byte remains.
                return this.RemainingBytes > 0;
            }
        }

        public T Next() {
            var size = buffer.Length;
            // Near the end of the stream Read can return fewer bytes than size, and only that
            // count is added to the counter; the rest of the buffer is zeroed so that a short
            // record does not keep the previous record's bytes.
            var bytesRead = reader.Read(buffer, 0, size);
            Array.Clear(buffer, bytesRead, size - bytesRead);

            // Need to determine actual size of this record as per the record length string embedded in the first five bytes
            if(firstFiveBytesIsRecordLengthString) {
                var lengthBytes = new byte[5];
                for(int i = 0; i < 5; i++) {
                    lengthBytes[i] = buffer[i];
                }
                var lengthString = StringUtility.ParseNullTerminatedEightBitString(lengthBytes);
                lengthString = lengthString.Trim();
                // int.Parse throws if the trimmed text is not a number.
                var actualSize = int.Parse(lengthString);

                for(int i = actualSize; i < buffer.Length; i++) {
                    buffer[i] = 0;
                }

                // With a declared length of 80 and a configured size of 100, difference is -20, so
                // the stream moves back 20 bytes and the counter advances by a net 80.
                var difference = actualSize - this.actualRecordSizeBytes;
                if(difference != 0) {
                    reader.BaseStream.Seek(difference, SeekOrigin.Current);
                    totalBytesRead += difference;
                }
            }


            // Pinning keeps the buffer's address fixed while PtrToStructure copies from it.
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            IntPtr pointer = handle.AddrOfPinnedObject();
            var result = (T)Marshal.PtrToStructure(pointer, dataType);
            handle.Free();
            totalBytesRead += bytesRead;
            return result;
        }

        protected void Dispose(bool disposing) {
            if(disposing) {
                // Finalization is suppressed only on an explicit Dispose.
                System.GC.SuppressFinalize(this);

                if(reader != null) {
                    reader.Close();
                }
            }
        }

        public void Dispose() {
            this.Dispose(true);
        }

        public GenericBinaryTypeReader(Stream stream) :
            this(stream, false, 0) {
        }

        /// <summary>
        /// actualRecordSizeBytes is used only when the length-string mode is on.
        /// </summary>
        public GenericBinaryTypeReader(Stream stream, bool firstFiveBytesIsRecordLengthString, int actualRecordSizeBytes) {
            reader = new BinaryReader(stream);
            this.dataType = typeof(T);
            var size = Marshal.SizeOf(this.dataType);
            buffer = new byte[size];
            this.firstFiveBytesIsRecordLengthString = firstFiveBytesIsRecordLengthString;
            this.actualRecordSizeBytes = actualRecordSizeBytes;
        }

        ~GenericBinaryTypeReader() {
            this.Dispose(false);
        }
    }
}
