/*
 * Converts input files into rows of an OleDb database. External processes and encryption helpers
 * decrypt and extract the inputs into temporary paths taken from AppVariables, and each counting
 * step adds to a shared total. The import loops then read binary records and insert them inside
 * one transaction per import, raising ProgressChanged after each record. The cancel flag and the
 * two counters are shared by every step. TkeDecrypt must run before ImportCydemexToMdb, and
 * DatDecrypt, DatExtract and ConvertDatToMdb must run in that order, because each step reads the
 * temporary file the previous one left; Reset clears counters and temporary files between runs.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Branevik.Lib.Cydemex;

using IsolationLevel = System.Data.IsolationLevel;

namespace Branevik.WelmeLix
{
    public class ConverterHelper
    {
        /// <summary>
        /// Set only by Cancel and cleared only by Reset. Every public step returns at once while it
        /// is set, and the insert loops stop and skip their commit.
        /// </summary>
        private bool m_Canceled;

        private readonly AppVariables m_AppSettings;

        /// <summary>
        /// Added to with += by both TkeDecrypt and DatExtract, so counts from both sources add up
        /// until Reset zeroes them.
        /// </summary>
        private long m_TotalRecords;

        /// <summary>
        /// Incremented once for each record read by either import loop, including Cydemex records
        /// that are skipped for having no address.
        /// </summary>
        private long m_Processed;

        public event EventHandler ProgressChanged;

        public bool IsCanceled { get { return m_Canceled; } }

        public int ProgressPercent
        {
            get
            {
                // Guards against division by zero before any counting step has run.
                if (m_TotalRecords == 0)
                    return 0;

                double total = m_TotalRecords;
                double processed = m_Processed;
                // Example: 250 processed out of 800 total gives 31.25, which floors to 31.
                double percent = (processed / total) * 100;

                // We round to a floor value
                int value = (int)Math.Floor(percent);
                // Clamps to 100 in case the processed count passes the counted total.
                if (value > 100) value = 100;
                return value;
            }
        }

        /// <summary>
        /// Pumps the Windows message loop after notifying listeners, so the form can repaint and a
        /// Cancel click is handled while the import runs. The pump runs even when nothing is
        /// subscribed.
        /// </summary>
        private void FireProgressChanged()
        {
            if (ProgressChanged != null)
            {
                EventArgs args = new EventArgs();
                this.ProgressChanged(this, args);
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Runs javaw with the TKDecrypt class to write TempDecryptedTkePath. It then checks that
        /// file exists, waits five seconds, and opens it only to add its item count to the total;
        /// no records are consumed.
        /// </summary>
        public void TkeDecrypt(string tkeInputPath)
        {
            if (IsCanceled)
            {
                return;
            }

            if (!File.Exists(tkeInputPath))
            {
                string msg = "The TKE input file could not be found:  " + tkeInputPath;
                throw new WelmeLixException(msg);
            }

            // The TKE path and the Java class path form one classpath joined by ';', and the input
            // and TempDir are passed as -D system properties.
            string cmdLine = string.Format("-classpath \"{0};{1}\" -Dbackground=\"Y\" -Dimportfile=\"{2}\" -Ddestination=\"{3}\" TKDecrypt", m_AppSettings.TkePath, m_AppSettings.JavaClassPath, tkeInputPath, m_AppSettings.TempDir);

            string exe = m_AppSettings.JavawPath;

            Process p = Process.Start(exe, cmdLine);

            try
            {
                // Waits in 100 ms slices with DoEvents in between, so the UI stays responsive
                // while the Java process runs, unlike the blocking wait in DatExtract.
                while (!p.HasExited)
                {
                    p.WaitForExit(100);
                    Application.DoEvents();
                }
            }
            finally
            {
                if (p != null)
                    p.Dispose();
            }

            // Success is judged only by the output file existing; the process exit code is never
            // read.
            if (!File.Exists(m_AppSettings.TempDecryptedTkePath))
            {
                throw new WelmeLixException("The TKE input file was not successfully parsed.");
            }

            Thread.Sleep(5000);

            using (FileStream fs = File.OpenRead(m_AppSettings.TempDecryptedTkePath))
            {
                // This reader is built from the stream alone, while the Wincomp readers also pass
                // true and a size.
                using (GenericBinaryTypeReader<CydemexType> parser = new GenericBinaryTypeReader<CydemexType>(fs))
                {
                    m_TotalRecords += parser.TotalItems;
                }
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Decrypt the CLAIMSB16.DAT file and the CLAIMSB16.CP2 file if it is present.
        /// </summary>
        public void DatDecrypt()
        {
            if (IsCanceled)
            {
                return;
            }

            // An encrypted DAT takes priority and is decrypted with EncryptHelper16, where input
            // and output arrays pair up by index. Otherwise a plain DAT is copied. In both
            // branches the CP2 file is optional, and if no DAT exists nothing happens here and
            // DatExtract later throws.
            if (File.Exists(m_AppSettings.EncryptedDatPath))
            {
                string[] inFiles;
                string[] outFiles;

                if (File.Exists(m_AppSettings.EncryptedCp2Path))
                {
                    inFiles = new string[] { m_AppSettings.EncryptedDatPath, m_AppSettings.EncryptedCp2Path };
                    outFiles = new string[] { m_AppSettings.TempDecryptedDatPath, m_AppSettings.TempDecryptedCp2Path };
                }
                else
                {
                    inFiles = new string[] { m_AppSettings.EncryptedDatPath };
                    outFiles = new string[] { m_AppSettings.TempDecryptedDatPath };
                }

                using (EncryptHelper16 helper = new EncryptHelper16(inFiles, outFiles))
                {
                    helper.Decrypt();
                }
            }
            else if (File.Exists(m_AppSettings.DecryptedDatPath))
            {
                // File.Copy without the overwrite flag throws if the temporary file already
                // exists, so Reset must delete leftovers before a second run.
                File.Copy(m_AppSettings.DecryptedDatPath, m_AppSettings.TempDecryptedDatPath);

                if (File.Exists(m_AppSettings.DecryptedCp2Path))
                {
                    File.Copy(m_AppSettings.DecryptedCp2Path, m_AppSettings.TempDecryptedCp2Path);
                }
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Runs the AIWin95 win program to extract the .Das file to a .Dat file.  Reads in and store the .dat file
        /// as a WincompType.  Also keeps track of the total number of barcode records we have.
        /// </summary>
        public void DatExtract()
        {
            if (IsCanceled)
                return;

            // Both temporary paths are always passed, so the extractor is started for the CP2 path
            // even when DatDecrypt produced no CP2 file.
            string[] args = { m_AppSettings.TempDecryptedDatPath, m_AppSettings.TempDecryptedCp2Path };

            foreach (string filename in args)
            {
                // Produces "TempDir\\" "n" "file". Doubling the trailing backslash keeps the
                // closing quote from being read as escaped under the usual Windows
                // argument-splitting rules.
                string cmdLine = string.Format(@"""{0}\\"" ""n"" ""{1}""", m_AppSettings.TempDir, filename);

                Process p = Process.Start(m_AppSettings.AiExtractPath, cmdLine);

                try
                {
                    // Blocks without pumping messages, so the UI is unresponsive while each
                    // extraction runs.
                    p.WaitForExit();
                }
                finally
                {
                    if (p != null)
                        p.Dispose();
                }
            }

            // Only the DAT output is required; a missing CP2 output is tolerated later by
            // ReadCp2Data.
            if (!File.Exists(m_AppSettings.TempExtractedDatPath))
            {
                throw new WelmeLixException("An expected temporary file could not be found.");
            }

            using (FileStream fs = File.OpenRead(m_AppSettings.TempExtractedDatPath))
            {
                // Uses the same reader arguments as ConvertDatToMdb, so the counted total matches
                // the records that loop will read.
                using (GenericBinaryTypeReader<WincompType> parser = new GenericBinaryTypeReader<WincompType>(fs, true, 622))
                {
                    m_TotalRecords += parser.TotalItems;
                }
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Encrypts the temporary decrypted database file to the encrypted database path.
        /// </summary>
        public void MdbEncrypt()
        {
            // Writes the encrypted database from the temporary copy. It does nothing, without
            // error, if the temporary copy is missing.
            if (IsCanceled)
                return;

            string destination = m_AppSettings.EncryptedMdbPath;
            string source = m_AppSettings.TempDecryptedMdbPath;

            if (File.Exists(source))
            {
                using (EncryptHelper32 helper = new EncryptHelper32(source, destination))
                {
                    helper.Encrypt();
                }
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Inverse of MdbEncrypt: writes the temporary decrypted copy from the encrypted database
        /// when that file exists.
        /// </summary>
        public void MdbDecrypt()
        {
            if (IsCanceled)
                return;

            string source = m_AppSettings.EncryptedMdbPath;
            string destination = m_AppSettings.TempDecryptedMdbPath;

            if (File.Exists(source))
            {
                using (EncryptHelper32 helper = new EncryptHelper32(source, destination))
                {
                    helper.Decrypt();
                }
            }

            Application.DoEvents();
        }

        public void ConvertDatToMdb()
        {
            if (IsCanceled)
                return;

            // The whole CP2 file is loaded before the DAT stream is read, so every DAT record can
            // be joined against it.
            List<ReadableWincompType2> cp2List = ReadCp2Data();

            using (FileStream fs = File.OpenRead(m_AppSettings.TempExtractedDatPath))
            {
                using (GenericBinaryTypeReader<WincompType> parser = new GenericBinaryTypeReader<WincompType>(fs, true, 622))
                {
                    using (OleDbConnection connection = new OleDbConnection(m_AppSettings.ConnectionString))
                    {
                        connection.Open();

                        using (OleDbTransaction transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted))
                        {
                            // Checked before each record. Cancel can be set during
                            // FireProgressChanged's DoEvents, which stops the loop at the next
                            // pass.
                            while (!m_Canceled && parser.HasNext)
                            {
                                WincompType wincomp = parser.Next();

                                ReadableWincompType readableWincomp = new ReadableWincompType(wincomp);

                                // A linear search for each record; yields null when no CP2 entry
                                // has a matching IDLink.
                                ReadableWincompType2 readableWincomp2 = GetWincompType2Record(cp2List, readableWincomp.ID);

                                WincompRecord record = new WincompRecord(readableWincomp, readableWincomp2);

                                record.OleDbInsertQuery(connection, transaction);

                                m_Processed++;
                                FireProgressChanged();
                            }

                            // On cancel the transaction is disposed uncommitted and rolled back,
                            // so none of this run's inserts are kept.
                            if (!m_Canceled)
                                transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the tke records to our Mdb format and saves them to the database.
        /// </summary>
        public void ImportCydemexToMdb(string tkeInputPath)
        {
            if (IsCanceled)
            {
                return;
            }

            // The input file's last-write date, with the time dropped, picks the year-month prefix
            // for every ID created in this import.
            FileInfo info = new FileInfo(tkeInputPath);
            DateTime modifyDate = info.LastWriteTime.Date;

            using (FileStream fs = File.OpenRead(m_AppSettings.TempDecryptedTkePath))
            {
                using (GenericBinaryTypeReader<CydemexType> parser = new GenericBinaryTypeReader<CydemexType>(fs))
                {
                    using (OleDbConnection connection = new OleDbConnection(m_AppSettings.ConnectionString))
                    {
                        connection.Open();

                        using (OleDbTransaction transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted))
                        {
                            // Numbering resumes after the highest existing number for this prefix,
                            // read inside the same transaction as the inserts.
                            int id = GetLastCydemexId(connection, transaction, modifyDate);

                            while (!m_Canceled && parser.HasNext)
                            {
                                CydemexType cydemex = parser.Next();

                                ReadableCydemexType readableCydemex = new ReadableCydemexType(cydemex);

                                // Records without an address count toward progress but consume no
                                // ID and insert nothing.
                                if (readableCydemex.HasAddress)
                                {
                                    id++;
                                    // Throws once the number passes 9999. The exception leaves the
                                    // transaction uncommitted, so the whole import is rolled back.
                                    string cydemexCode = FormatCydemexId(id, modifyDate);
                                    WincompRecord record = new WincompRecord(readableCydemex, modifyDate, cydemexCode);
                                    record.OleDbInsertQuery(connection, transaction);
                                }

                                m_Processed++;
                                FireProgressChanged();
                            }

                            if (!m_Canceled)
                                transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Formatting an empty ID string yields only the prefix: "B", yy-MM and a dash, seven
        /// characters that match MID(WCID, 1, 7) in the query.
        /// </summary>
        private int GetLastCydemexId(OleDbConnection connection, OleDbTransaction transaction, DateTime tkeModificationDate)
        {
            string prefix = FormatCydemexId("", tkeModificationDate);

            return GetLastCydemexIdQuery(connection, transaction, prefix);
        }

        /// <summary>
        /// Valid range is 1 to 9999. Example: 42 selects "00{0}", giving "0042", so the result is
        /// "B", yy-MM, "-0042".
        /// </summary>
        private string FormatCydemexId(int nextId, DateTime tkeModificationDate)
        {
            if (nextId > 9999)
            {
                string msg = string.Format("No more than {0} records may be imported for a given month.", 9999);
                throw new WelmeLixException(msg);
            }

            if (nextId <= 0)
            {
                throw new WelmeLixException("WCID's must be greater than zero.");
            }

            string zeroBuffered;

            // The branches pad the number to four digits, which keeps the text sort in
            // GetLastCydemexIdQuery in numeric order.
            if (nextId < 10)
            {
                zeroBuffered = "000{0}";
            }
            else if (nextId < 100)
            {
                zeroBuffered = "00{0}";
            }
            else if (nextId < 1000)
            {
                zeroBuffered = "0{0}";
            }
            else
            {
                zeroBuffered = "{0}";
            }

            string strId = string.Format(zeroBuffered, nextId);
            return FormatCydemexId(strId, tkeModificationDate);
        }

        private string FormatCydemexId(string idString, DateTime tkeModificationDate)
        {
            string yearMonth = tkeModificationDate.ToString("yy-MM");
            return string.Format("B{0}-{1}", yearMonth, idString);
        }

        /// <summary>
        /// MID is 1-based, so position 8 is the four-digit part after the seven-character prefix.
        /// The descending text sort and SingleRow make the first row the highest number. A null or
        /// non-numeric value returns 0, so numbering starts at 1. OleDb binds parameters by
        /// position, and the single one here matches the single placeholder.
        /// </summary>
        private int GetLastCydemexIdQuery(OleDbConnection connection, OleDbTransaction transaction, string prefix)
        {
            string query = "SELECT MID(WCID, 8) As lastId FROM Wincomps WHERE MID(WCID, 1, 7) = @Prefix ORDER BY MID(WCID, 8) DESC";

            using (OleDbCommand cmd = new OleDbCommand(query, connection, transaction))
            {
                cmd.Parameters.AddWithValue("@Prefix", prefix);

                using (OleDbDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow))
                {
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        string barcode = reader.GetString(0);
                        int lastId;

                        if (Int32.TryParse(barcode, out lastId))
                        {
                            return lastId;
                        }
                    }

                    return 0;
                }
            }
        }

        #region Wincomp Type 2 method Stuff

        /// <summary>
        /// Read the CP2 file.
        /// </summary>
        /// <returns>The list of ReadableWincompType2 items.</returns>
        private List<ReadableWincompType2> ReadCp2Data()
        {
            // Returns an empty list when no CP2 file exists, so every lookup in ConvertDatToMdb
            // then yields null.
            List<ReadableWincompType2> cp2List = new List<ReadableWincompType2>();

            // Sometimes the CP2 file will not exist.
            if (File.Exists(m_AppSettings.TempExtractedCp2Path))
            {
                using (FileStream fs = File.OpenRead(m_AppSettings.TempExtractedCp2Path))
                {
                    using (GenericBinaryTypeReader<WincompType2> parser = new GenericBinaryTypeReader<WincompType2>(fs, true, 393))
                    {
                        while (parser.HasNext)
                        {
                            WincompType2 wincomp2 = parser.Next();

                            ReadableWincompType2 readableWincomp2 = new ReadableWincompType2(wincomp2);

                            // Empty records are dropped so they can never be matched to a DAT
                            // record.
                            if (!readableWincomp2.IsEmpty)
                            {
                                cp2List.Add(readableWincomp2);
                            }
                        }
                    }
                }
            }

            return cp2List;
        }

        /// <summary>
        /// Finds the first WincompType2 record linked to the given ID.
        /// </summary>
        /// <param name="cp2List">The CP2 list.</param>
        /// <param name="id">The ID.</param>
        /// <returns>The matching Wincomp Type 2, or null.</returns>
        private ReadableWincompType2 GetWincompType2Record(List<ReadableWincompType2> cp2List, string id)
        {
            // Uses case-sensitive ordinal string equality; Find returns the first match in file
            // order.
            Predicate<ReadableWincompType2> query = delegate(ReadableWincompType2 val)
            {
                return val.IDLink.Equals(id);
            };

            return cp2List.Find(query);
        }

        #endregion Wincomp Type 2 method Stuff

        #region Cleanup

        /// <summary>
        /// Only sets the flag. A running loop stops at its next check, and later steps return at
        /// once until Reset.
        /// </summary>
        public void Cancel()
        {
            m_Canceled = true;
        }

        /// <summary>
        /// Clears the flag and counters, then deletes every temporary file. The first failing
        /// delete skips the rest; suppressErrors swallows that failure, and otherwise the original
        /// exception is replaced by a generic one.
        /// </summary>
        public void Reset(bool suppressErrors)
        {
            m_Canceled = false;

            m_TotalRecords = 0;
            m_Processed = 0;

            try
            {
                if (File.Exists(m_AppSettings.TempDecryptedTkePath))
                {
                    File.Delete(m_AppSettings.TempDecryptedTkePath);
                }

                if (File.Exists(m_AppSettings.TempDecryptedDatPath))
                {
                    File.Delete(m_AppSettings.TempDecryptedDatPath);
                }

                if (File.Exists(m_AppSettings.TempDecryptedCp2Path))
                {
                    File.Delete(m_AppSettings.TempDecryptedCp2Path);
                }

                if (File.Exists(m_AppSettings.TempDecryptedMdbPath))
                {
                    File.Delete(m_AppSettings.TempDecryptedMdbPath);
                }

                if (File.Exists(m_AppSettings.TempExtractedDatPath))
                {
                    File.Delete(m_AppSettings.TempExtractedDatPath);
                }

                if (File.Exists(m_AppSettings.TempExtractedCp2Path))
                {
                    File.Delete(m_AppSettings.TempExtractedCp2Path);
                }
            }
            catch (Exception)
            {
                if (!suppressErrors)
                    throw new WelmeLixException("A temporary file could not be accessed.");
            }
        }

        #endregion Cleanup

        /// <summary>
        /// The settings object is kept for the helper's lifetime, and its paths are read again on
        /// each call.
        /// </summary>
        public ConverterHelper(AppVariables appSettings)
        {
            m_AppSettings = appSettings;
        }
    }
}
