using System.Data;
using System.Text;

namespace UniversalMigrator.Extract.GoldMine.Legacy
{
	/// <summary>
	/// Shared column readers for GoldMine rows. Each one has a default column name that callers can
	/// override when a table names the column differently.
	/// </summary>
	internal static class __DataReaderExtensions
	{
		/// <summary>
		/// Attempts to parse the Record Id (Rec ID) out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Record Id record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Record Id record.</returns>
		public static string RecordId(this System.Data.DataReaderParserContext Context, string ColumnName = "RECID")
			=> Context.TryParseString(ColumnName, true)!;

		/// <summary>
		/// Attempts to parse the Record Type (Rec Type) out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Record Type record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Record Type record.</returns>
		public static string RecordType(this System.Data.DataReaderParserContext Context, string ColumnName = "RecType")
			=> Context.TryParseString(ColumnName, true)!;

		/// <summary>
		/// Attempts to parse the Content bytes for an item out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Content bytes record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Content bytes record.</returns>
		public static byte[] ContentBytes(this System.Data.DataReaderParserContext Context, string ColumnName = "NOTE")
			=> Context.TryParseBytes(ColumnName)!;

		/// <summary>
		/// Attempts to convert the bytes in GoldMine are 'content' into a UTF8 string that may make sense.
		/// </summary>
		/// <param name="Context">Context to extract the Content String record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The converted content bytes record.</returns>
		public static string ContentString(this System.Data.DataReaderParserContext Context, string ColumnName = "NOTE")
			=> System.Text.Encoding
				.UTF8
				.GetString(ContentBytes(Context,ColumnName));

		/// <summary>
		/// Attempts to parse the Content File Type bytes for an item out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Content File Type Name record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Content File Type Name record.</returns>
		public static string ContentType(this System.Data.DataReaderParserContext Context, string ColumnName = "Ext")
			=> Context.TryParseString(ColumnName, true)!;

		/// <summary>
		/// Attempts to parse the Contact Record Id out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Contact Record Id record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Contact Record Id record.</returns>
		public static string ContactRecordId(this System.Data.DataReaderParserContext Context, string ColumnName = "LOPRECID")
			=> Context.TryParseString(ColumnName, true)!;

		/// <summary>
		/// Attempts to parse the Contact Id out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Contact Id record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Contact Id record.</returns>
		public static string ContactId(this System.Data.DataReaderParserContext Context, string ColumnName = "ACCOUNTNO")
			=> Context.TryParseString(ColumnName, true)!;

		/// <summary>
		/// Attempts to parse the Created Date time out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Created Date Instant record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Created Date Instant record.</returns>
		public static System.DateTime CreatedDate(this System.Data.DataReaderParserContext Context, string ColumnName = "CreatedDate")
			=> Context.TryParseDateTime(ColumnName)!;

		/// <summary>
		/// Attempts to parse the Modified Date time out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Modified Date Instant record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Modified Date Instant record.</returns>
		public static System.DateTime ModifiedDate(this System.Data.DataReaderParserContext Context, string ColumnName = "ModifiedDate")
			=> Context.TryParseDateTime(ColumnName)!;

		/// <summary>
		/// Attempts to parse the Modified By user out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Modified By user record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Modified By user record.</returns>
		public static string ModifiedBy(this System.Data.DataReaderParserContext Context, string ColumnName = "ModifiedBy")
			=> Context.TryParseString(ColumnName, true)!;

		/// <summary>
		/// Attempts to parse the Last User out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Last User record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Last User record.</returns>
		public static string LastUser(this System.Data.DataReaderParserContext Context, string ColumnName = "LASTUSER")
			=> Context.TryParseString(ColumnName, true)!;

		/// <summary>
		/// Attempts to parse the Create By out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Create By record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted Create By record.</returns>
		public static string CreateBy(this System.Data.DataReaderParserContext Context, string ColumnName = "CREATEBY")
			=> Context.TryParseString(ColumnName, true)!;

		/// <summary>
		/// Attempts to parse the Created On out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Created On record from.</param>
		/// <param name="DateColumnName">Date column name to attempt to extract.</param>
		/// <param name="TimeColumnName">Time column name to attempt to extract.</param>
		/// <returns>The extracted Created On record.</returns>
		public static System.DateTime CreatedOn(this System.Data.DataReaderParserContext Context, string DateColumnName = "CREATEON", string TimeColumnName = "CREATEAT")
			=> Context.TryParseDateTime(DateColumnName, TimeColumnName)!;

		/// <summary>
		/// Attempts to parse the Last out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the Last record from.</param>
		/// <param name="DateColumnName">Date column name to attempt to extract.</param>
		/// <param name="TimeColumnName">Time column name to attempt to extract.</param>
		/// <returns>The extracted Last record.</returns>
		public static System.DateTime LastDate(this System.Data.DataReaderParserContext Context, string DateColumnName = "LASTDATE", string TimeColumnName = "LASTTIME")
			=> Context.TryParseDateTime(DateColumnName, TimeColumnName)!;

		/// <summary>
		/// Attempts to parse the User Id out of the passed context.
		/// </summary>
		/// <param name="Context">Context to extract the User Id record from.</param>
		/// <param name="ColumnName">Column name to attempt to extract.</param>
		/// <returns>The extracted User Id record.</returns>
		public static string UserId(this System.Data.DataReaderParserContext Context, string ColumnName = "UserId")
			=> Context.TryParseString(ColumnName, true)!;
	}
}
