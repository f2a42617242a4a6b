/*
 * Reads time-entry rows from a legacy database into immutable ActivityTimeEntry records, with this
 * global using making the LegacyLexicon constants usable unqualified across the project. ListAsync
 * joins a SELECT constant and a CTE constant into the query text and passes it, with the private
 * Parser and the token, to __CustomParser.ListAsync. Parser fills the shared ActivityEntry
 * properties and the time-specific Duration, Rate and the two UTBMS code ids from named columns of
 * a DataReaderParserContext.
 */
global using static UniversalMigrator.Extract.Fentenia.LegacyLexicon;
using System;
using System.Buffers;
using System.Containers;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>          Time Entry</summary>
internal record ActivityTimeEntry : ActivityEntry, IEquatable<ActivityTimeEntry>
{
	/// <summary>Duration</summary>
	public required TimeSpan Duration { get; init; }
	/// <summary>Rate</summary>
	public required decimal Rate { get; init; }
	/// <summary>Utbms Task Billing Code Id</summary>
	public required long? UtmbsTaskBillingCodeId { get; init; }
	/// <summary>Utmbs Activity Id</summary>
	public required long? UtbmsActivityId { get; init; }

	/// <summary>
	/// Returns the builder as received without calling the base override, so nothing is added to
	/// the debugger display here.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> Builder;

	/// <summary>
	/// All required members must be assigned in this initializer or creation fails to compile.
	/// Duration is parsed with TimeSpanFormat.TimezoneEnd, and the two UTBMS code ids pass through
	/// DefaultIsNull like BillingCodeId.
	/// </summary>
	private static ActivityTimeEntry Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(aTIMEENTRY_ID),
			MatterId = Context.FileId(aEXPENSES_FILE_ID).ZeroIsNull(),
			UserId = Context.PeopleId(aTIMEENTRY_PEOPLE_ID).ZeroIsNull(),
			InvoiceId = Context.TryParseLong(aTIMEENTRY_INVOICE_ID).ZeroIsNull(),
			BillingCodeId = Context.TryParseLong(aTIMEENTRY_UTBMS_CODES_ID).DefaultIsNull(),
			ReversingStatusId = Context.TryParseLong(aTIMEENTRY_REVERSING_STATUS_ID),
			ReversingTargetEntityId = Context.TryParseLong(aTIMEENTRY_REVERSING_TARGET_ID).ZeroIsNull(),
			Date = Context.TryParseDateTime(aEXPENSES_DATE),
			Created_By = Context.TryParseLong(aTIMEENTRY_PEOPLE_ID_ORIG).ZeroIsNull(),
			Created_At_Utc = Context.Created_At_Utc(aTIMEENTRY_DATE_ENTERED),
			Updated_At_Utc = Context.Updated_At_Utc(aTIMEENTRY_DATE_UPDATED),
			Total = Context.TryParseDecimal(aTIMEENTRY_AMOUNT),
			Description = Context.TryParseString(aTIMEENTRY_DESCRIPTION),
			Duration = Context.TryParseTimeSpan(aTIMEENTRY_DURATION, TimeSpanFormat.TimezoneEnd),
			Rate = Context.TryParseDecimal(aTIMEENTRY_RATE),
			UtmbsTaskBillingCodeId = Context.TryParseLong(aTIMEENTRY_UTBMS_TASK_CODE_ID).DefaultIsNull(),
			UtbmsActivityId = Context.TryParseLong(aTIMEENTRY_UTBMS_ACTIVITY_CODE_ID).DefaultIsNull()
		};
	/// <summary>
	/// Retrieves a collection of <see cref="ActivityTimeEntry"/> from the data-source.
	/// </summary>
	public static IAsyncEnumerable<ActivityTimeEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
	{
		// The SELECT constant comes first and the CTE constant is appended after it.
		var Query = aTIMEENTRY_SELECT + aTIMEENTRY_SELECT_CTE;
		// The sequence from __CustomParser is returned directly and is not enumerated here.
		return __CustomParser.ListAsync<ActivityTimeEntry>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
