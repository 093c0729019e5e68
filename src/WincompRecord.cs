using System;
using System.Data.OleDb;
using System.Text;

namespace Branevik.WelmeLix
{
	/// <summary>
	/// Provides a read-in-memory for a Wincomp record stored in a .win file.
	/// </summary>
	public class WincompRecord
	{
		public long ID;
		public string WCID;
		public long UserID;
		public string PhotoID;
		public long? StreetNo;
		public string StreetDir;
		public string Street;
		public string Address2;
		public long Photo1;
		public long? Photo2;
		public DateTime? Modified;
		public DateTime? SystemDate;
		public string Status;
		public string FileNo;
		public string Neighborhood;
		public string Map;
		public string Lot;
		public long Price;
		public long FinalListPrice;
		public DateTime? ListingDate;
		public DateTime? ContractDate;
		public string Source;
		public string VSource;
		public string Financing1;
		public string Financing2;
		public DateTime? ClosingDate;
		public string Location;
		public string Lease;
		public string LeaseFee;
		public float LotSize;
		public string Site;
		public string View;
		public string Design;
		public string Age;
		public string Quality;
		public long YearBuilt;
		public string Condition;
		public long Rooms;
		public long Beds;
		public string Baths;
		public long SqFt;
		public string Basement1;
		public string Basement2;
		public string FunctionalUtility;
		public string Heat;
		public string Energy1;
		public string Energy2;
		public string Garage;
		public string Porch1;
		public string Porch2;
		public string Fireplace;
		public string Other;
		public string Pool;
		public string InteriorAppeal;
		public string SigFeat1;
		public string SigFeat2;
		public string SigFeat3;
		public string ProjectSize;
		public string FloorLocation;
		public float Assessment;
		public string CommonEl1;
		public string CommonEl2;
		public string NewConstruction;
		public string Remodeled;
		public string Private;
		public string TypeProperty;
		public string MCA;
		public string SalesHistory1;
		public string SalesHistory2;
		public string SalesHistory3;
		public string SalesHistory4;
		public string Extra1;
		public string Extra2;
		public string Extra3;
		public string Extra4;
		public string Extra5;
		public string Comment;

		/// <summary>
		/// Inserts data from this record into the Wincomps table in the supplied database.
		/// </summary>
		/// <param name="connection">The open SQL connection to the Wincomps.mdb database.</param>
		/// <param name="transaction">The SQL transaction used to perform the update.</param>
		/// <remarks>This method is given an open connection and transaction so that it doesn't
		/// have to create any of its own.  This minimizes the number of possibly lengthy open/close/create-transaction
		/// creation and tear-down operations needed, at the expense of increased coupling to the caller.</remarks>
		public void OleDbInsertQuery(OleDbConnection connection, OleDbTransaction transaction)
		{
			using (var cmd = new OleDbCommand(
				"INSERT INTO Wincomps ([WCID], [UserID], [PhotoID], [StreetNo], [StreetDir], [Street], [Address2], " +
					"[Photo1], [Photo2], [Modified], [SystemDate], [Status], [FileNo], [Neighborhood], [Map], [Lot], " +
					"[Price], [FinalListPrice], [ListingDate], [ContractDate], [Source], [VSource], [Financing1], " +
					"[Financing2], [ClosingDate], [Location], [Lease], [LeaseFee], [LotSize], [Site], [View], [Design], " +
					"[Age], [Quality], [YearBuilt], [Condition], [Rooms], [Beds], [Baths], [SqFt], [Basement1], " +
					"[Basement2], [FunctionalUtility], [Heat], [Energy1], [Energy2], [Garage], [Porch1], [Porch2], " +
					"[Fireplace], [Other], [Pool], [InteriorAppeal], [SigFeat1], [SigFeat2], [SigFeat3], [ProjectSize], " +
					"[FloorLocation], [Assessment], [CommonEl1], [CommonEl2], [NewConstruction], [Remodeled], [Private], " +
					"[TypeProperty], [MCA], [SalesHistory1], [SalesHistory2], [SalesHistory3], [SalesHistory4], " +
					"[Extra1], [Extra2], [Extra3], [Extra4], [Extra5], [Comment]) " +
					"VALUES (@WCID, @UserID, @PhotoID, @StreetNo, @StreetDir, @Street, @Address2, @Photo1, @Photo2, " +
					"@Modified, @SystemDate, @Status, @FileNo, @Neighborhood, @Map, @Lot, @Price, @FinalListPrice, " +
					"@ListingDate, @ContractDate, @Source, @VSource, @Financing1, @Financing2, @ClosingDate, @Location, " +
					"@Lease, @LeaseFee, @LotSize, @Site, @View, @Design, @Age, @Quality, @YearBuilt, @Condition, @Rooms, " +
					"@Beds, @Baths, @SqFt, @Basement1, @Basement2, @FunctionalUtility, @Heat, @Energy1, @Energy2, " +
					"@Garage, @Porch1, @Porch2, @Fireplace, @Other, @Pool, @InteriorAppeal, @SigFeat1, @SigFeat2, " +
					"@SigFeat3, @ProjectSize, @FloorLocation, @Assessment, @CommonEl1, @CommonEl2, @NewConstruction, " +
					"@Remodeled, @Private, @TypeProperty, @MCA, @SalesHistory1, @SalesHistory2, @SalesHistory3, " +
					"@SalesHistory4, @Extra1, @Extra2, @Extra3, @Extra4, @Extra5, @Comment)",
				connection, transaction)
				)
			{
				cmd.Parameters.AddWithValue("@WCID", WCID);
				cmd.Parameters.AddWithValue("@UserID", UserID);
				cmd.Parameters.AddWithValue("@PhotoID", PhotoID);
				cmd.Parameters.AddWithValue("@StreetNo", ConvertNullableLongToDbObject(StreetNo));
				cmd.Parameters.AddWithValue("@StreetDir", StreetDir);
				cmd.Parameters.AddWithValue("@Street", Street);
				cmd.Parameters.AddWithValue("@Address2", Address2);
				cmd.Parameters.AddWithValue("@Photo1", Photo1);
				cmd.Parameters.AddWithValue("@Photo2", ConvertNullableLongToDbObject(Photo2));
				cmd.Parameters.AddWithValue("@Modified", ConvertNullableDateTimeToDbObject(Modified));
				cmd.Parameters.AddWithValue("@SystemDate", ConvertNullableDateTimeToDbObject(SystemDate));
				cmd.Parameters.AddWithValue("@Status", Status);
				cmd.Parameters.AddWithValue("@FileNo", FileNo);
				cmd.Parameters.AddWithValue("@Neighborhood", Neighborhood);
				cmd.Parameters.AddWithValue("@Map", Map);
				cmd.Parameters.AddWithValue("@Lot", Lot);
				cmd.Parameters.AddWithValue("@Price", Price);
				cmd.Parameters.AddWithValue("@FinalListPrice", FinalListPrice);
				cmd.Parameters.AddWithValue("@ListingDate", ConvertNullableDateTimeToDbObject(ListingDate));
				cmd.Parameters.AddWithValue("@ContractDate", ConvertNullableDateTimeToDbObject(ContractDate));
				cmd.Parameters.AddWithValue("@Source", Source);
				cmd.Parameters.AddWithValue("@VSource", VSource);
				cmd.Parameters.AddWithValue("@Financing1", Financing1);
				cmd.Parameters.AddWithValue("@Financing2", Financing2);
				cmd.Parameters.AddWithValue("@ClosingDate", ConvertNullableDateTimeToDbObject(ClosingDate));
				cmd.Parameters.AddWithValue("@Location", Location);
				cmd.Parameters.AddWithValue("@Lease", Lease);
				cmd.Parameters.AddWithValue("@LeaseFee", LeaseFee);
				cmd.Parameters.AddWithValue("@LotSize", LotSize);
				cmd.Parameters.AddWithValue("@Site", Site);
				cmd.Parameters.AddWithValue("@View", View);
				cmd.Parameters.AddWithValue("@Design", Design);
				cmd.Parameters.AddWithValue("@Age", Age);
				cmd.Parameters.AddWithValue("@Quality", Quality);
				cmd.Parameters.AddWithValue("@YearBuilt", YearBuilt);
				cmd.Parameters.AddWithValue("@Condition", Condition);
				cmd.Parameters.AddWithValue("@Rooms", Rooms);
				cmd.Parameters.AddWithValue("@Beds", Beds);
				cmd.Parameters.AddWithValue("@Baths", Baths);
				cmd.Parameters.AddWithValue("@SqFt", SqFt);
				cmd.Parameters.AddWithValue("@Basement1", Basement1);
				cmd.Parameters.AddWithValue("@Basement2", Basement2);
				cmd.Parameters.AddWithValue("@FunctionalUtility", FunctionalUtility);
				cmd.Parameters.AddWithValue("@Heat", Heat);
				cmd.Parameters.AddWithValue("@Energy1", Energy1);
				cmd.Parameters.AddWithValue("@Energy2", Energy2);
				cmd.Parameters.AddWithValue("@Garage", Garage);
				cmd.Parameters.AddWithValue("@Porch1", Porch1);
				cmd.Parameters.AddWithValue("@Porch2", Porch2);
				cmd.Parameters.AddWithValue("@Fireplace", Fireplace);
				cmd.Parameters.AddWithValue("@Other", Other);
				cmd.Parameters.AddWithValue("@Pool", Pool);
				cmd.Parameters.AddWithValue("@InteriorAppeal", InteriorAppeal);
				cmd.Parameters.AddWithValue("@SigFeat1", SigFeat1);
				cmd.Parameters.AddWithValue("@SigFeat2", SigFeat2);
				cmd.Parameters.AddWithValue("@SigFeat3", SigFeat3);
				cmd.Parameters.AddWithValue("@ProjectSize", ProjectSize);
				cmd.Parameters.AddWithValue("@FloorLocation", FloorLocation);
				cmd.Parameters.AddWithValue("@Assessment", Assessment);
				cmd.Parameters.AddWithValue("@CommonEl1", CommonEl1);
				cmd.Parameters.AddWithValue("@CommonEl2", CommonEl2);
				cmd.Parameters.AddWithValue("@NewConstruction", NewConstruction);
				cmd.Parameters.AddWithValue("@Remodeled", Remodeled);
				cmd.Parameters.AddWithValue("@Private", Private);
				cmd.Parameters.AddWithValue("@TypeProperty", TypeProperty);
				cmd.Parameters.AddWithValue("@MCA", MCA);
				cmd.Parameters.AddWithValue("@SalesHistory1", SalesHistory1);
				cmd.Parameters.AddWithValue("@SalesHistory2", SalesHistory2);
				cmd.Parameters.AddWithValue("@SalesHistory3", SalesHistory3);
				cmd.Parameters.AddWithValue("@SalesHistory4", SalesHistory4);
				cmd.Parameters.AddWithValue("@Extra1", Extra1);
				cmd.Parameters.AddWithValue("@Extra2", Extra2);
				cmd.Parameters.AddWithValue("@Extra3", Extra3);
				cmd.Parameters.AddWithValue("@Extra4", Extra4);
				cmd.Parameters.AddWithValue("@Extra5", Extra5);
				cmd.Parameters.AddWithValue("@Comment", Comment);
				int numRowsAffected = cmd.ExecuteNonQuery();
				if (1 != numRowsAffected)
				{
					string msg = string.Format("{0} rows were updated.  Expected only 1 row.", numRowsAffected);
					throw new WelmeLixException(msg);
				}
			}
		}

		/// <summary>
		/// Converts *val* to an object that the .NET DbFramework will accept.
		/// </summary>
		/// <param name="val">The value that will eventually stored in the database as a NULLable
		/// value.</param>
		/// <returns>Returns the value unchanged if it has a value.  Returns DBNull.Value if
		/// it does not have a value (i.e., if val is NULL).  DBNull.Value is accepted as a Db NULL
		/// when sent to the Database Framework.</returns>
		/// <remarks>This method exists to make it easier to save code, which would 
		/// otherwise be full of a lot of ?-operators to determine whether a value should 
		/// be set to NULL or not.</remarks>
		private static object ConvertNullableLongToDbObject(long? val)
		{
			if (val.HasValue)
			{
				return val.Value;
			}
			else
			{
				return DBNull.Value;
			}
		}

		/// <summary>
		/// Converts *val* to an object that the .NET DbFramework will accept.
		/// </summary>
		/// <param name="val">The value that will eventually stored in the database as a NULLable
		/// value.</param>
		/// <returns>Returns the value unchanged if it has a value.  Returns DBNull.Value if
		/// it does not have a value (i.e., if val is NULL).  DBNull.Value is accepted as a Db NULL
		/// when sent to the Database Framework.</returns>
		/// <remarks>This method exists to make it easier to save code, which would 
		/// otherwise be full of a lot of ?-operators to determine whether a value should 
		/// be set to NULL or not.</remarks>
		private static object ConvertNullableDateTimeToDbObject(DateTime? val)
		{
			if (val.HasValue)
			{
				return val.Value;
			}
			else
			{
				return DBNull.Value;
			}
		}

		/// <summary>
		/// Takes *str*, attempts to parse it for a date string, and then
		/// returns the updated value.
		/// </summary>
		/// <param name="str">The string that may (or may not) contain a date.</param>
		/// <returns>If *str* contains a valid date string, that parsed date is returned.
		/// Otherwise, a null value will be returned.</returns>
		private static DateTime? ParseCydemexDate(string str)
		{
			string[] inParse = str.Split('-');
			if (3 == inParse.Length)
			{
				string monthStr = inParse[0];
				string dayStr = inParse[1];
				string yearStr = inParse[2];

				int day, year, month;
				int tmp;
				if (int.TryParse(monthStr, out month)
					&& int.TryParse(dayStr, out day)
					&& int.TryParse(yearStr, out tmp))
				{
					if (tmp < 30)
					{
						year = 2000 + tmp;
					}
					else
					{
						year = 1900 + tmp;
					}

					try
					{
						return new DateTime(year, month, day);
					}
					catch (Exception)
					{ }
				}
			}

			return null;
		}

		/// <summary>
		/// Takes *age* and parses it into a year built and new construction status.
		/// </summary>
		/// <param name="age">A string from Cydemex that should contain a numeric value
		/// or the text "NEW" if the property is newly constructed.</param>
		/// <param name="tkeModificationDate">The modification date of the .tke file being processed.
		/// The DateTime object from which to derive the year built from the *age* parameter.</param>
		/// <param name="yearBuilt">Returns the calculated estimated year built from *age*.</param>
		/// <param name="newConstruction">Returns Y if the property is new construction.</param>
		/// <remarks>
		/// If *age* is NEW, *yearBuilt* is returned as the year of *tkeModificationDate*.
		/// If *age* is anything other than NEW or a string indicating an integer,
		/// *yearBuilt* will be returned as 0.
		/// </remarks>
		private static void ParseCydemexYearBuiltAndNewConstruction(DateTime tkeModificationDate, string age, out long yearBuilt, out string newConstruction)
		{
			int yearFileCreated = tkeModificationDate.Year;
			int ageInt;
			if (int.TryParse(age, out ageInt))
			{
				yearBuilt = yearFileCreated - ageInt;
				newConstruction = "";
			}
			else if (age.Equals("NEW"))
			{
				yearBuilt = yearFileCreated;
				newConstruction = "Y";
			}
			else
			{
				yearBuilt = 0;
				newConstruction = "";
			}
		}

		/// <summary>
		/// Takes *roomCounts* and parses it into its components: rooms, beds, and baths.
		/// </summary>
		/// <param name="roomCounts">The string from Cydemex containing a representation of
		/// the total room count for the subject property.  This method does not handle
		/// string formats that denote above and below grade room counts.</param>
		/// <param name="rooms">Returns the parsed # of rooms from the room count string.</param>
		/// <param name="beds">Returns the parsed # of beds from the room count string.</param>
		/// <param name="baths">Returns the parsed # of baths from the sroom count string.</param>
		private static void ParseCydemexRoomCounts(string roomCounts, out long rooms, out long beds, out string baths)
		{
			string[] roomInfos = roomCounts.Split('-');
			if (1 == roomInfos.Length)
			{
				long.TryParse(roomInfos[0], out rooms);
				beds = 0;
				baths = "";
			}
			else if (2 == roomInfos.Length)
			{
				long.TryParse(roomInfos[0], out rooms);
				long.TryParse(roomInfos[1], out beds);
				baths = "";
			}
			else
			{
				long.TryParse(roomInfos[0], out rooms);
				long.TryParse(roomInfos[1], out beds);
				string bathsStr = roomInfos[2];
				string[] bathsSplit = bathsStr.Split(',');
				if (2 == bathsSplit.Length)
				{
					long bathsFull = LongVal(bathsSplit[0]);
					long bathsPartial = LongVal(bathsSplit[1]);
					if (bathsPartial > 1)
					{
						baths = string.Format("{0}:{1}", bathsFull, bathsPartial);
					}
					else if (1 == bathsPartial)
					{
						baths = string.Format("{0}.5", bathsFull);
					}
					else
					{
						baths = bathsFull.ToString();
					}
				}
				else
				{
					baths = LongVal(bathsSplit[0]).ToString();
				}
			}
		}

		/// <summary>
		/// Takes *extra1* - *extra5* from Cydemex screens and combines them into
		/// the 3 custom Wincomp Extra fields used to store this information.
		/// </summary>
		/// <param name="extra1">Cydemex extra 1 (0).</param>
		/// <param name="extra2">Cydemex extra 2 (1).</param>
		/// <param name="extra3">Cydemex extra 3 (2)</param>
		/// <param name="extra4">Cydemex extra 4 (3).</param>
		/// <param name="extra5">Cydemex extra 5 (4).</param>
		/// <param name="result1">Wincomps Extra1.</param>
		/// <param name="result2">Wincomps Extra2.</param>
		/// <param name="result3">Wincomps Extra3.</param>
		private static void ParseCydemexExtras(string extra1, string extra2, string extra3,
			string extra4, string extra5,
			out string result1, out string result2, out string result3)
		{
			result1 = string.Format("{0} {1}", extra1, extra2).Trim();
			result2 = string.Format("{0} {1}", extra3, extra4).Trim();
			result3 = extra5;
		}

		/// <summary>
		/// Parses an Cydemex string for an integer representation of its value.
		/// </summary>
		/// <param name="str">A string containing an Cydemex integer value.</param>
		/// <returns>Returns the corresponding int value for the string.</returns>
		private static int IntVal(string str)
		{
			long val = LongVal(str);

			if (val >= int.MinValue && val <= int.MaxValue)
			{
				return (int)val;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Parses an Cydemex string for an integer representation of its value.
		/// </summary>
		/// <param name="str">A string containing an Cydemex integer value.</param>
		/// <returns>Returns the corresponding long value for the string.</returns>
		private static long LongVal(string str)
		{
			str = str.Trim();

			// Try to convert it if it's in the normally expected format.
			// (Probably something like "+1234567" or just "1234567".)
			// Since the numbers coming in from Cydemex can contain commas, it is
			// prudent to remove those prior to attempting the type conversion.
			str = str.Replace(",", "");
			long val;
			if (!long.TryParse(str, out val))
			{
				var longVal = new StringBuilder(str.Length);
				bool endOrErrorFound = false;

				// count through the beginning characters until we find something that
				// isn't a number.
				for (int i = 0; i < str.Length && !endOrErrorFound; i++)
				{
					char c = str[i];
					if (char.IsDigit(c))
						longVal.Append(c);
					else
						endOrErrorFound = true;
				}

				// grab the first few digits
				string longStr = longVal.ToString();

				// take the value of those few digits
				long.TryParse(longStr, out val);
			}

			return val;
		}

		/// <summary>
		/// Parses an Cydemex string for a float representation of its value.
		/// </summary>
		/// <param name="str">A string containing an Cydemex float value.</param>
		/// <returns>Returns the corresponding float value for the string.</returns>
		private static float FloatVal(string str)
		{
			str = str.Trim();

			// Try to convert it if it's in the normally expected format.
			// (Probably something like "+1234567" or just "1234567".)
			// Since the numbers coming in from Cydemex can contain commas, it is
			// prudent to remove those prior to attempting the type conversion.
			str = str.Replace(",", "");
			float val;
			if (!float.TryParse(str, out val))
			{
				const char CHAR_DECIMAL_POINT = '.';
				var floatVal = new StringBuilder(str.Length);
				bool foundDecimalPoint = false;
				bool endOrErrorFound = false;

				// Count through the beginning characters until we find something
				// that isn't a number.
				for (int i = 0; i < str.Length && !endOrErrorFound; i++)
				{
					char c = str[i];
					if (char.IsDigit(c))
						floatVal.Append(c);
					else if (c == CHAR_DECIMAL_POINT && !foundDecimalPoint)
					{
						floatVal.Append(c);
						foundDecimalPoint = true;
					}
					else
						endOrErrorFound = true;
				}

				// Grab the first few digits.
				string floatStr = floatVal.ToString();

				// take the value of those few digits
				float.TryParse(floatStr, out val);
			}

			return val;
		}

		/// <summary>
		/// Takes *addr1* and parses it into components of the street name and number.
		/// </summary>
		/// <param name="addr1">A valid string from an Cydemex report containing a street number and street name.</param>
		/// <param name="streetNo">Returned the parsed street number.</param>
		/// <param name="streetDir">Returned the parsed street direction.</param>
		/// <param name="street">Returned the parsed street name.</param>
		private static void ParseCydemexStreet(string addr1, out long? streetNo, out string streetDir, out string street)
		{
			streetNo = null;
			streetDir = "";
			street = "";

			char[] chars = { ' ' };
			string[] addrSplit = addr1.Split(chars, StringSplitOptions.RemoveEmptyEntries);

			if (addrSplit.Length > 0)
			{
				// check for a street number and parse it out
				string firstPart = addrSplit[0];
				long tmp;
				bool success = long.TryParse(firstPart, out tmp);
				if (success)
				{
					streetNo = tmp;
				}

				int firstNameIdx = success ? 1 : 0;
				if (addrSplit.Length > firstNameIdx)
				{
					string secondPart = addrSplit[firstNameIdx];
					string tmpStreet = secondPart;

					// check for a street direction and parse it out
					if (1 == secondPart.Length || '.' == secondPart[1])
					{
						string possibleDir = secondPart.Substring(0, 1);
						if (0 == string.Compare(possibleDir, "N", true) ||
							0 == string.Compare(possibleDir, "E", true) ||
							0 == string.Compare(possibleDir, "W", true) ||
							0 == string.Compare(possibleDir, "S", true))
						{
							streetDir = possibleDir;
							if (secondPart.Length > 2)
							{
								tmpStreet = secondPart.Substring(2);
							}
							else
							{
								tmpStreet = "";
							}
						}
					}

					var streetNameStr = new StringBuilder();
					streetNameStr.AppendFormat("{0} ", tmpStreet);
					for (int i = firstNameIdx + 1; i < addrSplit.Length; i++)
					{
						string part = addrSplit[i];
						streetNameStr.AppendFormat("{0} ", part);
					}

					// and parse out the rest as the street address
					street = streetNameStr.ToString().Trim();
				}
			}
		}

		/// <summary>
		/// Creates a new WincompRecord record as a 1 to 1 conversion of the
		/// supplied CydemexType record.
		/// </summary>
		/// <param name="record">The ReadableCydemexType record from which to create a Wincomp.</param>
		/// <param name="tkeModificationDate">The DateTime modification date of the .TKE file
		/// from which the record being read originated.</param>
		/// <param name="wcId">[Optional] agent ID from the .TSE file.</param>
		/// <remarks>This constructor constructs an exhaustively populated Wincomp record from an Cydemex one.</remarks>
		public WincompRecord(ReadableCydemexType record, DateTime tkeModificationDate, string wcId)
		{
			WCID = wcId;
			Modified = tkeModificationDate;
			UserID = 0;
			ParseCydemexStreet(record.Addr1, out StreetNo, out StreetDir, out Street);
			Photo1 = 0;
			Photo2 = 0;
			SystemDate = null;

			// Record Status.
			Status = "S";

			FileNo = "";
			Neighborhood = record.County;
			Map = record.Map;
			Lot = "";
			Price = LongVal(record.Price);
			ListingDate = null;
			ContractDate = ParseCydemexDate(record.SaleDt);
			Source = record.Source;
			Financing1 = record.Fin1;
			Financing2 = record.Fin2;
			ClosingDate = ParseCydemexDate(record.CloseDt);
			Location = record.Location;
			Lease = "";
			LotSize = FloatVal(record.Site);
			Site = record.Site;
			Design = record.Design;
			Quality = record.Quality;
			ParseCydemexYearBuiltAndNewConstruction(tkeModificationDate, record.Age, out YearBuilt, out NewConstruction);

			Condition = record.Condition;
			ParseCydemexRoomCounts(record.RoomCnt, out Rooms, out Beds, out Baths);
			SqFt = IntVal(record.SF);
			Basement1 = record.Basement1;
			Basement2 = record.Basement2;
			FunctionalUtility = record.Util;
			Heat = record.Heat;
			Energy1 = record.Energy1;
			Energy2 = record.Energy2;
			Garage = record.Garage;
			Porch1 = record.Porch1;
			Porch2 = record.Porch2;
			Fireplace = record.Fireplace;
			Other = record.Other1;
			Pool = record.Pool;
			Assessment = 0;
			CommonEl1 = "";
			CommonEl2 = "";
			Remodeled = "";
			Private = "";
			TypeProperty = record.PropType;
			ParseCydemexExtras(record.Extra1, record.Extra2, record.Extra3, record.Extra4, record.Extra5,
				out Extra1, out Extra2, out Extra3);
			Extra4 = record.Other2;
			Extra5 = record.Exterior;
			Age = record.Age;
			PhotoID = "";
			Address2 = record.Addr2;
			VSource = "";
			LeaseFee = "";
			View = "";
			InteriorAppeal = "";
			SigFeat1 = "";
			SigFeat2 = "";
			SigFeat3 = "";
			FinalListPrice = 0;
			MCA = "";
			SalesHistory1 = "";
			SalesHistory2 = "";
			SalesHistory3 = "";
			SalesHistory4 = "";
			Comment = "";
			ProjectSize = "";
			FloorLocation = "";
		}

		/// <summary>
		/// Creates a new WincompRecord from a ReadableWincompType object.
		/// </summary>
		/// <param name="record1">A valid ReadableWincompType containing *.win data.</param>
		/// <param name="record2">A valid ReadableWincompType2 containing *.win2 data.</param>
		public WincompRecord(ReadableWincompType record1, ReadableWincompType2 record2)
		{
			WCID = record1.ID;
			UserID = record1.UserID;
			StreetNo = record1.StreetNo;
			StreetDir = record1.StreetDir;
			Street = record1.xStreet;
			Photo1 = record1.Photo1;
			Photo2 = (record1.Photo2 != 0) ? record1.Photo2 : (long?)null;
			Modified = record1.Modified.ToDateTime();
			SystemDate = record1.SystemDt.ToDateTime();
			Status = record1.Status;
			FileNo = record1.FileNo;
			Neighborhood = record1.Neigh;
			Map = record1.Map;
			Lot = record1.xLot;
			Price = record1.Price;
			ListingDate = record1.ListDt.ToDateTime();
			ContractDate = record1.ContractDt.ToDateTime();
			Source = record1.Source;
			Financing1 = record1.Fin1;
			Financing2 = record1.Fin2;
			ClosingDate = record1.ClosedDt.ToDateTime();
			Location = record1.Location;
			Lease = record1.Lease;
			LotSize = record1.LotSize;
			Site = record1.Site;
			Design = record1.Design;
			Quality = record1.Quality;
			YearBuilt = record1.YrBuilt;
			Condition = record1.Condition;
			Rooms = record1.Rooms;
			Beds = record1.Beds;
			Baths = record1.Baths;
			SqFt = record1.SqFt;
			Basement1 = record1.Bas1;
			Basement2 = record1.Bas2;
			FunctionalUtility = record1.Util;
			Heat = record1.Heat;
			Energy1 = record1.Erg1;
			Energy2 = record1.Erg2;
			Garage = record1.Garage;
			Porch1 = record1.Por1;
			Porch2 = record1.Por2;
			Fireplace = record1.Firepl;
			Other = record1.Oth2;
			Pool = record1.Oth1;
			Assessment = record1.Assessment;
			CommonEl1 = record1.Com1;
			CommonEl2 = record1.Com2;
			NewConstruction = record1.NewConst;
			Remodeled = record1.Remodeled;
			Private = record1.Private;
			TypeProperty = record1.TypeProp;
			Extra1 = record1.Ext1;
			Extra2 = record1.Ext2;
			Extra3 = record1.Ext3;
			Extra4 = record1.Ext4;
			Extra5 = record1.Ext5;
			Age = record1.Age;

			if (record2 != null)
			{
				PhotoID = record2.PhotoID;
				Address2 = record2.Address2;
				VSource = record2.VSource;
				LeaseFee = record2.LeaseFee;
				View = record2.View;
				InteriorAppeal = record2.Int_Appeal;
				SigFeat1 = record2.Sig_Feat1;
				SigFeat2 = record2.Sig_Feat2;
				SigFeat3 = record2.Sig_Feat3;
				FinalListPrice = record2.FLP;
				MCA = record2.MCA;
				SalesHistory1 = record2.SalesHist1;
				SalesHistory2 = record2.SalesHist2;
				SalesHistory3 = record2.SalesHist3;
				SalesHistory4 = "";
				Comment = record2.Comment;
				ProjectSize = record2.Prj_Size;
				FloorLocation = record2.Floor_Loc;
			}
			else
			{
				PhotoID = "";
				Address2 = "";
				VSource = "";
				LeaseFee = "";
				View = "";
				InteriorAppeal = "";
				SigFeat1 = "";
				SigFeat2 = "";
				SigFeat3 = "";
				FinalListPrice = 0;
				MCA = "";
				SalesHistory1 = "";
				SalesHistory2 = "";
				SalesHistory3 = "";
				SalesHistory4 = "";
				Comment = "";
				ProjectSize = "";
				FloorLocation = "";
			}
		}

		/// <summary>
		/// Basic constructor does nothing.  Leaves every field uninitialized.  This exists because wincomps record
		/// creation to happen from multiple different sources, and it also allows a WincompRecord to be created
		/// by obtaining information from a source other than the given 2 sources.
		/// </summary>
		public WincompRecord() 
		{}
	}
}
