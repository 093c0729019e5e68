/*
 * Checks the record layer without the window: Records.Pack builds a record's bytes from named
 * field texts, Records.Read parses them back with GenericBinaryTypeReader, and WincompRecord turns
 * a readable CYDEMEX record, or an old record and its companion, into typed Wincomp fields. Other
 * tests cover a short last record, the text form of a CYDEMEX record and an EncryptHelper32 round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Branevik.Lib.Cydemex;
using Xunit;

namespace Branevik.WelmeLix.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// Stands for the source file's modification date: it becomes Modified and the year from
        /// which an Age is counted.
        /// </summary>
        private static readonly DateTime TkeModified = new DateTime(2009, 6, 20);

        /// <summary>
        /// Every record built here gets the WCID B09-06-0001.
        /// </summary>
        private static WincompRecord FromCydemex(params string[] namesAndValues)
        {
            var record = new ReadableCydemexType(Records.Read<CydemexType>(Records.Pack<CydemexType>(namesAndValues)));
            return new WincompRecord(record, TkeModified, "B09-06-0001");
        }

        [Fact]
        public void ACydemexRecordIsParsedIntoWincompFields()
        {
            // Traced: the spaces around Addr1 are dropped and N. loses its point; commas leave
            // 150,000 and 1,850; SaleDt and CloseDt read as month-day-year with two-digit years,
            // 09 giving 2009 and 95 giving 1995; County fills Neighborhood.
            WincompRecord record = FromCydemex("Addr1", " 123 N. Main St ", "Addr2", "Springfield", "Price", "150,000",
                "SaleDt", "06-15-09", "CloseDt", "07-01-95", "RoomCnt", "7-3-2,1", "Age", "12", "SF", "1,850",
                "Site", "0.25 ac", "County", "Greene", "Extra1", "A", "Extra2", "B", "Extra3", "C", "Extra4", "D", "Extra5", "E");

            Assert.Equal(new object[] { 123L, "N", "Main St", "Springfield", 150000L, "Greene" },
                new object[] { record.StreetNo, record.StreetDir, record.Street, record.Address2, record.Price, record.Neighborhood });
            Assert.Equal(new DateTime?[] { TkeModified, new DateTime(2009, 6, 15), new DateTime(1995, 7, 1) },
                new[] { record.Modified, record.ContractDate, record.ClosingDate });
            // RoomCnt 7-3-2,1 gives 7 rooms, 3 beds and baths 2.5 for two full and one half; Age
            // 12 from 2009 gives 1997 with NewConstruction empty; Site 0.25 ac keeps only the
            // number.
            Assert.Equal(new object[] { 7L, 3L, "2.5", 1997L, "", 1850L, 0.25f },
                new object[] { record.Rooms, record.Beds, record.Baths, record.YearBuilt, record.NewConstruction, record.SqFt, record.LotSize });
            // Extra1 to Extra5 fill three fields in pairs joined by a space: A B, C D and the lone
            // E.
            Assert.Equal(new[] { "A B", "C D", "E" }, new[] { record.Extra1, record.Extra2, record.Extra3 });
        }

        [Fact]
        public void AShortLastRecordKeepsNoBytesOfTheRecordBefore()
        {
            // The second record is cut to its first 18 bytes, so the reader meets a record shorter
            // than the type.
            byte[] bytes = Records.Pack<CydemexType>("Addr1", "12 N Main St", "Price", "150,000")
                .Concat(Records.Pack<CydemexType>("Addr1", "5 Oak").Take(18)).ToArray();
            var records = new List<CydemexType>();

            using (var parser = new GenericBinaryTypeReader<CydemexType>(new MemoryStream(bytes)))
            {
                while (parser.HasNext)
                    records.Add(parser.Next());
            }

            // The short tail still yields a record, and its Price, past the cut, is nine zero
            // bytes rather than the 150,000 of the record before.
            Assert.Equal(2, records.Count);
            Assert.Equal(new byte[9], records[1].Price);
        }

        [Fact]
        public void StreetsRoomCountsAgesAndDatesInTheirOtherForms()
        {
            // 13-40-09 has no valid month and day, so ContractDate is null.
            WincompRecord noNumber = FromCydemex("Addr1", "Elm St", "RoomCnt", "6-3-2,2", "Age", "NEW", "SaleDt", "13-40-09");
            WincompRecord loneDirection = FromCydemex("Addr1", "5 S Oak", "RoomCnt", "5-2", "Age", "OLD", "SaleDt", "6/15/09");

            // With no leading number StreetNo is null and the whole text is the street; two half
            // baths give 2:2 instead of a decimal; NEW gives 2009 and Y.
            Assert.Equal(new object[] { null, "", "Elm St", "2:2", 2009L, "Y", null },
                new object[] { noNumber.StreetNo, noNumber.StreetDir, noNumber.Street, noNumber.Baths, noNumber.YearBuilt, noNumber.NewConstruction, noNumber.ContractDate });
            // A lone letter after the number is taken as the direction; 5-2 gives rooms and beds
            // with no baths; OLD gives YearBuilt 0; the slash date 6/15/09 is not read.
            Assert.Equal(new object[] { 5L, "S", "Oak", 5L, 2L, "", 0L, null },
                new object[] { loneDirection.StreetNo, loneDirection.StreetDir, loneDirection.Street, loneDirection.Rooms, loneDirection.Beds, loneDirection.Baths, loneDirection.YearBuilt, loneDirection.ContractDate });
        }

        [Fact]
        public void AnOldRecordIsJoinedWithItsCompanionRecord()
        {
            // Both records carry their length in RecLen, so they are read with lengthPrefixed
            // true.
            var old = new ReadableWincompType(Records.Read<WincompType>(Records.Pack<WincompType>("RecLen", "622",
                "ID", "A09-01-0001", "UserID", "3", "StreetNo", "77", "Photo1", "4", "Photo2", "0", "Modified", "20090105",
                "SystemDt", "00000000", "LotSize", "0.25", "Assessment", "1500.5", "Oth1", "Pool", "Oth2", "Shed"), true));
            var companion = new ReadableWincompType2(Records.Read<WincompType2>(Records.Pack<WincompType2>("RecLen", "393",
                "IDLink", "A09-01-0001", "FLP", "205000", "Comment", "nice"), true));

            WincompRecord record = new WincompRecord(old, companion);

            // Photo2 0 and SystemDt 00000000 come out as null and Modified 20090105 as 2009-01-05;
            // Oth1 fills Pool and Oth2 Other, and FLP and Comment come from the companion.
            Assert.Equal(new object[] { "A09-01-0001", 3L, 77L, 4L, null, new DateTime(2009, 1, 5), null, 0.25f, 1500.5f, "Pool", "Shed", 205000L, "nice" },
                new object[] { record.WCID, record.UserID, record.StreetNo, record.Photo1, record.Photo2, record.Modified, record.SystemDate,
                    record.LotSize, record.Assessment, record.Pool, record.Other, record.FinalListPrice, record.Comment });
            // Without a companion Comment is empty text, not null.
            Assert.Equal("", new WincompRecord(old, null).Comment);
        }

        [Fact]
        public void ACydemexRecordDescribesEachFieldByNameAndTextInOrder()
        {
            CydemexType record = Records.Read<CydemexType>(Records.Pack<CydemexType>("Addr1", "12 W. Birch Ln", "County", "Greene"));
            // RemoveEmptyEntries drops the empty piece after the last line break.
            string[] lines = record.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            // One line per public field, named before its first colon, in the order GetFields
            // returns them.
            Assert.Equal(typeof(CydemexType).GetFields().Select(f => f.Name), lines.Select(l => l.Split(':')[0]));
            // An empty field still has its line, with nothing after the colon and space.
            Assert.Equal(new[] { "Addr1: 12 W. Birch Ln", "Addr2: " }, lines.Take(2));
            Assert.Contains("County: Greene", lines);
        }

        [Fact]
        public void EncryptHelper32WritesAFileThatIsNotThePlainOneAndReadsItBack()
        {
            string plain = Path.GetTempFileName();
            string secured = Path.GetTempFileName();
            string back = Path.GetTempFileName();
            // The template database serves as the plain input.
            byte[] text = File.ReadAllBytes(new AppVariables().TemplateMdbPath);
            File.WriteAllBytes(plain, text);

            using (var helper = new EncryptHelper32(plain, secured))
                helper.Encrypt();
            using (var helper = new EncryptHelper32(secured, back))
                helper.Decrypt();

            // The secured bytes must differ from the plain ones, and decrypting must restore them
            // exactly.
            Assert.NotEqual(text, File.ReadAllBytes(secured));
            Assert.Equal(text, File.ReadAllBytes(back));

            foreach (string path in new[] { plain, secured, back })
                File.Delete(path);
        }
    }
}
