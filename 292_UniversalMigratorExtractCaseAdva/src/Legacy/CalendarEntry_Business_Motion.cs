/*
 * Reads motion rows into CalendarEntry_Motion records the same way hearings are read.
 * LegacyParser.ListAsync applies the static Parser to each row of the ListAll query, and the
 * result goes through WhereIdIsValid. MotionTypes expands a bit set of motion kinds into an array,
 * while MotionResults maps a single stored code to one outcome.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal static class MotionResults
{
	/// <summary>
	/// This is an exact-match lookup: the long input must equal one member cast to Int32, otherwise
	/// the result is MotionResult.Unknown.
	/// </summary>
	public static MotionResult Parse(long Input) => Input switch
	{
		(Int32)MotionResult.Pending => MotionResult.Pending,
		(Int32)MotionResult.MotionGranted => MotionResult.MotionGranted,
		(Int32)MotionResult.MotionDenied => MotionResult.MotionDenied,
		(Int32)MotionResult.CaseSettled => MotionResult.CaseSettled,
		(Int32)MotionResult.CaseTried => MotionResult.CaseTried,
		(Int32)MotionResult.SetForHearing => MotionResult.SetForHearing,
		(Int32)MotionResult.Withdrawn => MotionResult.Withdrawn,
		(Int32)MotionResult.CaseReturnedToCall => MotionResult.CaseReturnedToCall,
		_ => MotionResult.Unknown,
	};
}

internal static class MotionTypes
{
	public static ImmutableArray<MotionType> Parse(long Input)
	{
		var Output = new List<MotionType>();
		// The table has no entry for 4, so that bit is dropped. For example, 4100 (4096 + 4)
		// yields only [WithdrawalOfAttorney], and 10 (8 + 2) yields [ConsolidationOfCases,
		// DismissalOfAttorney] in table order. Bits above 16384 are ignored, and 0 gives an empty
		// array.
		foreach (var (Flags, TypeEnum) in new (Int32, MotionType)[]
		{
			(1, MotionType.ChangeOfVenue),
			(2, MotionType.ConsolidationOfCases),
			(8, MotionType.DismissalOfAttorney),
			(16, MotionType.DismissalOfReview),
			(32, MotionType.PetitionForFeesUnderSection16),
			(64, MotionType.PetitionForFeesUnderSection16a),
			(128, MotionType.HearingUnderSection19b),
			(256, MotionType.PenalityUnderSection19k),
			(512, MotionType.PenalityUnderSection19l),
			(1024, MotionType.ReinstatementOfCases),
			(2048, MotionType.RequestForHearing),
			(4096, MotionType.WithdrawalOfAttorney),
			(8192, MotionType.Other),
			(16384, MotionType.HearingUnderSection8a),
		})
		{
			if ((Input & Flags) != 0)
				Output.Add(TypeEnum);
		}
		return [.. Output];
	}
}

internal record CalendarEntry_Motion : LegacyRecord<long>, IHasMatterId
{
	/// <summary>
	/// Types and Result come from two separate columns, so a row can carry several motion kinds but
	/// only one outcome. An unrecognised outcome code still produces a record, with Result set to
	/// Unknown.
	/// </summary>
	private static CalendarEntry_Motion Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(CalendarEntry_MotionsColumns.Id),
		MatterId = Context.CaseId(CalendarEntry_MotionsColumns.AppNum),
		Types = MotionTypes.Parse(Context.TryParseLong(CalendarEntry_MotionsColumns.ClassInformation)),
		Result = MotionResults.Parse(Context.TryParseLong(CalendarEntry_MotionsColumns.DateArray)),
		Date = Context.TryParseDateTime(CalendarEntry_MotionsColumns.AppTime),
		Description = Context.TryParseString(CalendarEntry_MotionsColumns.Description, true),
		Created_By = Context.TryParseLong(CalendarEntry_MotionsColumns.ResId),
	};

	public static IAsyncEnumerable<CalendarEntry_Motion> ListAsync
	(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var Query = CalendarEntry_Motion_sql.ListAll;
		var Output = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
		return Output.WhereIdIsValid();
	}

	public required Int64 MatterId { get; init; }

	public required ImmutableArray<MotionType> Types { get; init; }
	public required MotionResult Result { get; init; }
	public required DateTime Date { get; init; }
	public required String? Description { get; init; }
	public required Int64 Created_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
