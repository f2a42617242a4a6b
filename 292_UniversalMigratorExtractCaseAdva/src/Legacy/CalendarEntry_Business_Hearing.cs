/*
 * Reads hearing rows into CalendarEntry_Hearing records through LegacyParser.ListAsync, which uses
 * the static Parser for each row, and then filters the stream with WhereIdIsValid. The hearing
 * kind is stored as a bit set, which HearingTypes expands into an array of enum values.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal static class HearingTypes
{
	/// <summary>
	/// Each bit in the table is tested on its own, so several types can come back, in table order.
	/// For example, 5 (1 | 4) gives [Standard, _8aHearing], 0 gives an empty array, and bits above
	/// 64 are ignored.
	/// </summary>
	public static ImmutableArray<HearingType> Parse(long Input)
	{
		var Output = new List<HearingType>();
		foreach (var (Flags, TypeEnum) in new (Int32, HearingType)[]
		{
			(1, HearingType.Standard),
			(2, HearingType._19cHearing),
			(4, HearingType._8aHearing),
			(8, HearingType.StatusHearing),
			(16, HearingType.CloseProofs),
			(32, HearingType.OralArguments),
			(64, HearingType.Other),
		})
		{
			if ((Input & Flags) != 0)
				Output.Add(TypeEnum);
		}
		return [.. Output];
	}
}

internal record CalendarEntry_Hearing : LegacyRecord<long>, IHasMatterId
{
	private static CalendarEntry_Hearing Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(CalendarEntry_HearingsColumns.Id),
		MatterId = Context.CaseId(CalendarEntry_HearingsColumns.AppNum),
		Types = HearingTypes.Parse(Context.TryParseLong(CalendarEntry_HearingsColumns.ClassInformation)),
		Date = Context.TryParseDateTime(CalendarEntry_HearingsColumns.AppTime),
		Description = Context.TryParseString(CalendarEntry_HearingsColumns.Description, true),
		Created_By = Context.TryParseLong(CalendarEntry_HearingsColumns.ResId),
	};

	public static IAsyncEnumerable<CalendarEntry_Hearing> ListAsync
	(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var Query = CalendarEntry_Hearing_sql.ListAll;
		var Output = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
		return Output.WhereIdIsValid();
	}

	/// <summary>
	/// Unlike the appointment record, MatterId is non-nullable and comes from CaseId without
	/// ZeroIsNull.
	/// </summary>
	public required Int64 MatterId { get; init; }

	public required ImmutableArray<HearingType> Types { get; init; }
	public required DateTime Date { get; init; }
	public required String? Description { get; init; }
	public required Int64 Created_By { get; init; }

	/// <summary>
	/// Adds nothing of its own, so the debugger shows only what LegacyRecord contributes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
