/*
 * Reads per-user rate rows from a legacy database. ListAsync passes the resource SQL and the
 * private Parser to LegacyParser.ListAsync. For each row, Parser collects the numbered rate
 * columns into a dictionary keyed by class number, next to the user id and the date the rates take
 * effect.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Extract.Elite.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

internal record UserRate
	: LegacyRecord
{
	public required string UserId
	{
		get => field;
		init;
	}

	public required DateTime Effective_From
	{
		get => field;
		init;
	}

	/// <summary>
	/// A class appears as a key only if its parsed rate had a value.
	/// </summary>
	public required ImmutableDictionary<long, decimal> Rates
	{
		get => field;
		init;
	}


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(UserId);
	}

	private static UserRate Parser(DataReaderParserContext Context)
	{
		var Rates = new Dictionary<long, decimal>();

		// Index runs from 1 to 49, and the "00" format pads it to two digits. For example, Index 7
		// reads column CLASS07_RATE and stores its rate under key 7.
		for (int Index = 1; Index < 50; Index++)
		{
			string ColumnName = $"CLASS{Index:00}_RATE";

			decimal? Value = Context
				.TryParseDecimal(ColumnName)
				.ZeroIsNull();

			if (Value.HasValue)
				Rates[Index] = Value.Value;
		}

		return new UserRate
		{
			UserId = Context.TryParseString(UserEntityFieldNames.USER_ID, EmptyIsNull: true),
			Effective_From = Context.TryParseDateTime(UserEntityFieldNames.RATES_EFFECTIVE_DATE),
			Rates = Rates.ToImmutableDictionary()
		};
	}

	public static IAsyncEnumerable<UserRate> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var Statement = Resources.USER_RATE_SQL_LIST;

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			Statement,
			Token
		);
	}
}
