/*
 * Gives DataReaderParserContext short helpers for columns that recur across legacy tables. Each
 * helper reads a default column name, which a caller may override. Dates go through OldIsNull and
 * ids through ZeroIsNull, so every record parser that calls these helpers treats such columns the
 * same way.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	internal static class __DataReaderExtensions
	{
		public static DateTime? Last_Modified(this DataReaderParserContext This, String Column = "LAST_MODIFIED")
			=> This.TryParseDateTime(Column).OldIsNull();

		public static Int64? Last_Modified_By(this DataReaderParserContext This, String Column = "LAST_MODIFIED_BY")
			=> This.TryParseLong(Column).ZeroIsNull();

		public static DateTime? Created(this DataReaderParserContext This, String Column = "CREATED")
			=> This.TryParseDateTime(Column).OldIsNull();

		public static Int64? Created_By(this DataReaderParserContext This, String Column = "CREATED_BY")
			=> This.TryParseLong(Column).ZeroIsNull();

		public static Int64? Matter_Id(this DataReaderParserContext This, String Column = "MATTER_UNO")
			=> This.TryParseLong(Column).ZeroIsNull();

		/// <summary>
		/// Negates the Y/N parse of INACTIVE, so a record counts as active unless this column marks
		/// it inactive.
		/// </summary>
		public static Boolean IsNotInactive(this DataReaderParserContext This, String Column = "INACTIVE")
			=> !This.TryParseBoolYN(Column);

		public static String? Description(this DataReaderParserContext This, String Column = "DESCRIPTION")
			=> This.TryParseString(Column, true);

		public static DateTime? Date_Added(this DataReaderParserContext This, String Column = "DATE_ADDED")
			=> This.TryParseDateTime(Column).OldIsNull();

		/// <summary>
		/// Both enum helpers read the column as a string with the flag set to true and pass it to
		/// the matching Parse method. Their default columns are WIP_STATUS and HARDSOFT.
		/// </summary>
		public static ActivityStatus TryParseActivityStatus(this DataReaderParserContext This, String Column = "WIP_STATUS")
			=> ActivityStatuses.Parse(This.TryParseString(Column, true));

		public static ExpenseActivityType TryParseExpenseActivityType(this DataReaderParserContext This, String Column = "HARDSOFT")
			=> ExpenseActivityTypes.Parse(This.TryParseString(Column, true));
	}
}
