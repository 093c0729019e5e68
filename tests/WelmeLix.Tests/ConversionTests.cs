/*
 * Runs the whole Convert Data path through EncryptorForm and checks what it writes. Each test
 * writes COMP.TKE from packed CYDEMEX records, shows the window and presses Convert Data, while a
 * timer records and closes every message box, and the status text is added once the run ends. Rows
 * then decrypts the secured data file with EncryptHelper32 into a temporary SQLite file and reads
 * the Wincomps table back. The constructor and Dispose both delete the source and every data file,
 * so each test starts with none and leaves none; progressAtMessage is the one field a run writes
 * for a test to read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Branevik.Lib.Cydemex;
using Mono.Data.Sqlite;
using Xunit;

namespace Branevik.WelmeLix.Tests
{
    /// <summary>
    /// Convert Data pressed in the window, with the stand-ins and the template beside the tests.
    /// </summary>
    public class ConversionTests : IDisposable
    {
        /// <summary>
        /// Supplies the application folder and every data, template and secured file path the tests
        /// write, read or delete.
        /// </summary>
        private readonly AppVariables settings = new AppVariables();
        private readonly string source;
        /// <summary>
        /// Value of the progress bar when the latest message box was found, read before the box is
        /// closed; the success test expects 100.
        /// </summary>
        private int progressAtMessage;

        /// <summary>
        /// xunit builds a new instance for each test and calls Dispose after it, so calling Dispose
        /// here too clears files left by an earlier run before the test begins.
        /// </summary>
        public ConversionTests()
        {
            source = settings.ApplicationDir + @"\COMP.TKE";
            Dispose();
        }

        public void Dispose()
        {
            // File.Delete does nothing for a path that is not there, so this also runs on a folder
            // that holds none of these files.
            foreach (string path in new[] { source, settings.EncryptedMdbPath, settings.EncryptedDatPath,
                settings.EncryptedCp2Path, settings.DecryptedDatPath, settings.DecryptedCp2Path })
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Writes the source file, modified in June 2009, so that new WCIDs start with B09-06-.
        /// </summary>
        private void WriteSource(params byte[][] records)
        {
            // Records follow one another with nothing between them.
            File.WriteAllBytes(source, records.SelectMany(r => r).ToArray());
            // The run also stamps this date into the Modified column of each new row, 2009-06-20
            // in the first test.
            File.SetLastWriteTime(source, new DateTime(2009, 6, 20));
        }

        /// <summary>
        /// Shows the window, presses Convert Data and returns the messages shown, each closed in
        /// turn; onTick sees the window while the run goes on.
        /// </summary>
        private List<string> PressConvertData(Action<EncryptorForm> onTick = null)
        {
            var messages = new List<string>();

            using (var form = new EncryptorForm())
            {
                // Shown before the timer starts, so that Ui.Dialog, which skips EncryptorForm, can
                // tell this window from a box on top of it.
                form.Show();
                // The timer stops when WhileTicking returns, so these tests rely on the click
                // returning only after the run and its boxes are over; ticks keep firing inside
                // the modal boxes' own loops.
                Ui.WhileTicking(() =>
                {
                    Form box = Ui.Dialog();
                    if (box != null)
                    {
                        // Read before Close, while the box still stands over the window at the
                        // state the run reached.
                        progressAtMessage = ((ToolStripProgressBar)Ui.StatusItem(form, "progress")).Value;
                        messages.Add(Ui.MessageOf(box));
                        box.Close();
                    }
                    else if (onTick != null && !form.IsDisposed)
                    {
                        // Called only while no box is open and the window is not disposed, so a
                        // test that closes the window gets no further calls on it.
                        onTick(form);
                    }
                }, () => Ui.Click(form, "Convert Data"));

                // A run that ends with the window closed adds only its messages, so the
                // close-window case expects an empty list.
                if (!form.IsDisposed)
                    messages.Add(Ui.Status(form));
            }

            return messages;
        }

        /// <summary>
        /// The Wincomps rows of the secured data file, in order, each as its values joined by |.
        /// </summary>
        private List<string> Rows(string columns)
        {
            // GetTempFileName creates the empty file that Decrypt then fills.
            string plain = Path.GetTempFileName();
            var rows = new List<string>();

            using (var helper = new EncryptHelper32(settings.EncryptedMdbPath, plain))
                helper.Decrypt();

            using (var connection = new SqliteConnection("Data Source=" + plain))
            {
                connection.Open();
                using (var command = new SqliteCommand("SELECT " + columns + " FROM Wincomps ORDER BY ID", connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Dates print as yyyy-MM-dd and other values in the invariant culture, so
                        // the text does not depend on the machine's culture; a NULL column, read
                        // as DBNull, prints as empty text.
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i) is DateTime
                            ? reader.GetDateTime(i).ToString("yyyy-MM-dd") : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture))));
                    }
                }
            }

            // Deleted only after the using has closed the connection that holds the file.
            File.Delete(plain);
            return rows;
        }

        /// <summary>
        /// The middle record has no Addr1 and gives no row, so the two rows are numbered 0001 and
        /// 0002. Traced: 123 N. Main St splits into 123, N and Main St; RoomCnt 7-3-2,1 gives 7
        /// rooms, 3 beds and 2.5 baths; Age 12 against the 2009 file date gives 1997, while NEW
        /// gives 2009 and Y; the second record has no rooms, beds or sale date.
        /// </summary>
        [Fact]
        public void ConvertWithoutADataFileImportsTheRecordsWithAnAddressIntoANewSecuredFile()
        {
            WriteSource(
                Records.Pack<CydemexType>("Addr1", "123 N. Main St", "SaleDt", "06-15-09", "RoomCnt", "7-3-2,1", "Age", "12"),
                Records.Pack<CydemexType>("Price", "100"),
                Records.Pack<CydemexType>("Addr1", "45 Elm", "Age", "NEW"));

            List<string> messages = PressConvertData();

            Assert.Matches(@"^The data import completed successfully in \d+ seconds\.$", Assert.Single(messages));
            Assert.Equal(100, progressAtMessage);
            // A successful run removes the source file.
            Assert.False(File.Exists(source));
            // The secured file must not begin with the SQLite header, so the database is written
            // only in its secured form.
            Assert.NotEqual("SQLite format 3", Encoding.ASCII.GetString(File.ReadAllBytes(settings.EncryptedMdbPath), 0, 15));
            Assert.Equal(new[] { "B09-06-0001|123|N|Main St|2009-06-20|2009-06-15|7|3|2.5|1997|", "B09-06-0002|45||Elm|2009-06-20||0|0||2009|Y" },
                Rows("WCID, StreetNo, StreetDir, Street, Modified, ContractDate, Rooms, Beds, Baths, YearBuilt, NewConstruction"));
        }

        /// <summary>
        /// With secured true the run finds only the secured DAT and CP2 files, with false only the
        /// plain ones. Either way the old rows come first, and the new record follows as
        /// B09-06-0001, since no old ID is from June 2009.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheFirstConvertCopiesTheOldDataJoinedWithItsCompanionRecordsFirst(bool secured)
        {
            // Old records are stored without their five-byte length, which OldData strips; the
            // companion file's first record is blank and its second carries the IDLink
            // A09-01-0002.
            File.WriteAllBytes(settings.DecryptedDatPath, Records.OldData(
                Records.Pack<WincompType>("ID", "A09-01-0001", "StreetNo", "77", "xStreet", "Oak Ave", "Modified", "20090105"),
                Records.Pack<WincompType>("ID", "A09-01-0002", "xStreet", "Pine")));
            File.WriteAllBytes(settings.DecryptedCp2Path, Records.OldData(
                Records.Pack<WincompType2>(),
                Records.Pack<WincompType2>("IDLink", "A09-01-0002", "Address2", "Unit 2", "FLP", "205000")));

            if (secured)
            {
                // The 16-bit form is an XOR, so decrypting the plain files secures them.
                using (var helper = new EncryptHelper16(new[] { settings.DecryptedDatPath, settings.DecryptedCp2Path },
                    new[] { settings.EncryptedDatPath, settings.EncryptedCp2Path }))
                {
                    helper.Decrypt();
                }

                // Removing the plain files leaves only the secured ones for the run to read.
                File.Delete(settings.DecryptedDatPath);
                File.Delete(settings.DecryptedCp2Path);
            }

            WriteSource(Records.Pack<CydemexType>("Addr1", "9 Elm"));

            PressConvertData();

            // A09-01-0001 has no companion, so its Address2 is empty and its FinalListPrice 0;
            // A09-01-0002 takes Unit 2 and 205000 from its companion and gets StreetNo 0 because
            // its field is blank.
            Assert.Equal(new[] { "A09-01-0001|77|Oak Ave|2009-01-05||0", "A09-01-0002|0|Pine||Unit 2|205000", "B09-06-0001|9|Elm|2009-06-20||0" },
                Rows("WCID, StreetNo, Street, Modified, Address2, FinalListPrice"));
        }

        /// <summary>
        /// The existing file holds B09-06-0007 and B09-07-0042; new rows continue June from 0007,
        /// unaffected by the higher July number, and come after both.
        /// </summary>
        [Fact]
        public void ConvertIntoAnExistingDataFileAddsRowsAfterTheMonthsLastWcid()
        {
            string plain = Path.GetTempFileName();
            // Overwrite is needed because GetTempFileName has already created the empty file.
            File.Copy(settings.TemplateMdbPath, plain, true);

            using (var connection = new SqliteConnection("Data Source=" + plain))
            {
                connection.Open();
                foreach (string wcid in new[] { "B09-06-0007", "B09-07-0042" })
                {
                    using (var command = new SqliteCommand("INSERT INTO Wincomps (WCID) VALUES (@WCID)", connection))
                    {
                        command.Parameters.AddWithValue("@WCID", wcid);
                        command.ExecuteNonQuery();
                    }
                }
            }

            // The using disposes the helper before the plain copy is deleted.
            using (var helper = new EncryptHelper32(plain, settings.EncryptedMdbPath))
                helper.Encrypt();
            File.Delete(plain);
            WriteSource(Records.Pack<CydemexType>("Addr1", "1 First"), Records.Pack<CydemexType>("Addr1", "2 Second"));

            PressConvertData();

            Assert.Equal(new[] { "B09-06-0007|", "B09-07-0042|", "B09-06-0008|First", "B09-06-0009|Second" }, Rows("WCID, Street"));
        }

        /// <summary>
        /// The callback acts once, on the first tick where the button reads &amp;Cancel, that is
        /// while the run is going.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CancelOrClosingTheWindowDuringARunWritesNothingAndKeepsTheSource(bool closeWindow)
        {
            WriteSource(Records.Pack<CydemexType>("Addr1", "1 First"));
            bool stopped = false;

            List<string> shown = PressConvertData(form =>
            {
                var button = (Button)form.Controls["convertDataButton"];
                // stopped keeps later ticks from clicking again or closing the window twice.
                if (!stopped && button.Text == "&Cancel")
                {
                    stopped = true;
                    if (closeWindow)
                        form.Close();
                    else
                        button.PerformClick();
                }
            });

            Assert.True(stopped);
            // Closing the window shows no box and leaves no status to read; Cancel ends with the
            // status Canceled.
            Assert.Equal(closeWindow ? new string[0] : new[] { "Canceled." }, shown);
            Assert.True(File.Exists(source));
            Assert.False(File.Exists(settings.EncryptedMdbPath));
        }

        [Theory]
        [InlineData(false, "The TKE input file could not be found:  {0}")]
        [InlineData(true, "The TKE input file was not successfully parsed.")]
        public void ASourceFileThatIsMissingOrHoldsNoWholeRecordIsAnError(bool present, string message)
        {
            if (present)
                WriteSource(new byte[100]);

            // string.Format leaves the second message unchanged, as it has no placeholder; the
            // status then reads Error.
            Assert.Equal(new[] { string.Format(message, source), "Error." }, PressConvertData());
            Assert.False(File.Exists(settings.EncryptedMdbPath));
        }
    }
}
