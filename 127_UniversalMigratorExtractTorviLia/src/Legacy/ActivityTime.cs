/*
 * Reads the legacy TIMES table as a stream of ActivityTime records. ListAsync builds a
 * schema-qualified query ordered by matter number and hands it, together with Parser, to
 * LegacyParser.ListAsync. Parser maps named columns onto record properties, turns Y/N flag columns
 * into booleans and inverts the deletion flag into IsActive.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.TorviLia.Legacy;
/// <summary>
/// Keyed by a tuple of two longs and a matter string. The debugger display adds ACode after the
/// base display data.
/// </summary>
internal record ActivityTime
	: LegacyRecord<(long TimeKey, long BillableTimeKey, string Matter_Key)>
{
	public required bool IsBilled { get; init; }
	public required long? InvoiceId { get; init; }
	public required string? FilterCode { get; init; }
	public required long? LookUpKey { get; init; }
	public required string? ACode { get; init; }
	public required string? LCode { get; init; }
	public required TimeSpan Hours { get; init; }
	public required decimal Total_Original { get; init; }
	public required decimal Total_Revised { get; init; }
	public required DateOnly? Date { get; init; }
	public required (string Country, string Firm, string File) MatterId { get; init; }
	public required bool IsActive { get; init; }
	public required string? UserId { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(ACode);
	}
	private static ActivityTime Parser(DataReaderParserContext Context)
	{
		// The matter id is parsed once, up front, through the context's ParseMatterId. This is
		// separate from the raw MATTER_NO string used in the key.
		var MatterId = Context.ParseMatterId();
		var Result
			= new ActivityTime
			{
				Id
					= (
						TimeKey: Context.TryParseLong("TIMEKEY"),
						BillableTimeKey: Context.TryParseLong("TIMEKEY"),
						Matter_Key: Context.TryParseString("MATTER_NO", false)
					),
				InvoiceId = Context.TryParseLong("INVOICE").ZeroIsNull(),
				IsBilled = Context.TryParseBoolYN("BILLED"),
				MatterId = MatterId,
				UserId = Context.TryParseString("USER_ID"),
				IsActive = !Context.TryParseBoolYN("DELETED"),
				FilterCode = Context.TryParseString("MATTER_NO", false),
				LookUpKey = Context.TryParseLong("CODE_KEY"),
				ACode = Context.TryParseString("ACODE"),
				LCode = Context.TryParseString("LCODE"),
				Date = Context.ParseDateInt("ADVANCE_DATE").OldIsNull(),
				Hours = Context.TryParseTimeSpan("HOURS", TimeSpanFormat.MinutesOnly),
				Total_Revised = Context.TryParseDecimal("BILLABLE_HOURS"),
				Total_Original = Context.TryParseDecimal("TOTAL_HOURS_ORG"),
			};
		return
			Result;
	}
	public static IAsyncEnumerable<ActivityTime> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		string Schema,
		CancellationToken Token = default
	)
	{
		var CommandText
			= "SELECT * FROM "
				+ Schema
				+ ".TIMES ORDER BY MATTER_NO ASC";
		return
			LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				CommandText,
				Token
			);
	}
}
