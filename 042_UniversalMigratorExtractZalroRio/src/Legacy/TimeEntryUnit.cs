/*
 * Reads time-entry unit rows from the legacy database, turning each row into a record whose rate
 * multiplier and unit type are derived from its coefficient and subject columns.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Threading;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record TimeEntryUnit : LegacyRecord<long>
{
	public required ImmutableArray<string> Subjects { get; init; }
	public required long Coefficient { get; init; }
	public required long RateMultiplier { get; init; }
	public required UnitValue UnitType { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add(Subjects.Coalesce());
	}

	private static TimeEntryUnit Parser(DataReaderParserContext Context)
	{
		long coefficient = Context.TryParseLong(nameof(coefficient));
		// The multiplier is derived from the coefficient alone, so both properties come from the
		// same column value.
		var multiplier = MultiplierFactor.Parse(coefficient);
		string subject1 = Context.TryParseString(nameof(subject1));
		string subject2 = Context.TryParseString(nameof(subject2));
		string subject3 = Context.TryParseString(nameof(subject3));
		string subject4 = Context.TryParseString(nameof(subject4));
		string subject5 = Context.TryParseString(nameof(subject5));
		string subject6 = Context.TryParseString(nameof(subject6));
		string subject7 = Context.TryParseString(nameof(subject7));
		// Only the non-blank subjects are passed to Coalesce, and that result alone decides
		// UnitType.
		var subjects = new[] { subject1, subject2, subject3, subject4, subject5, subject6, subject7 }.WhereIsNotBlank().Coalesce();
		// Subjects keeps all seven columns, blanks included, so each subject stays at its column
		// position.
		var result = new TimeEntryUnit
		{
			Id = Context.TryParseLong(nameof(Id)),
			Coefficient = coefficient,
			RateMultiplier = multiplier,
			UnitType = UnitValues.Parse(subjects),
			Subjects = [subject1, subject2, subject3, subject4, subject5, subject6, subject7]
		};

		return result;
	}

	public static IAsyncEnumerable<TimeEntryUnit> ListAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// All columns are selected, and Parser reads the ones it needs by name.
		var query = $"SELECT * FROM [time_entry_units]";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
