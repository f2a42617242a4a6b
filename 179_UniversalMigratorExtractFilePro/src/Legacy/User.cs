/*
 * Maps legacy user rows into User records that carry nine numbered rates and a default rate index,
 * and adds an Active extension that reads a flag column. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync, and Parser calls Active for each row.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.FilePro.Legacy;

internal record User : LegacyRecord<string>
{
	public required string ContactId { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Name { get; init; }
	public required string UserName { get; init; }
	public required long DefaultRateIndex { get; init; }
	public required ImmutableDictionary<long, decimal> Rates { get; init; }
	public required bool IsActive { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
	private static User Parser(DataReaderParserContext Context)
	{
		string ID = Context.TryParseString(LC.bg.avb(), true);
		// DefaultIsNull yields a nullable long, and when it is null the value falls back to 1. The
		// default index on the next line follows the same rule.
		long NumRates = Context.TryParseLong(LC.bg.aky()).DefaultIsNull(0L) ?? 1;
		long DefaultRateIndex = Context.TryParseLong(LC.bg.akz()).DefaultIsNull(0L) ?? 1;
		Dictionary<long, decimal> Rates = new();
		// Rate columns are named by appending the digits 1 to 9 to one prefix, and each parsed
		// value is multiplied by NumRates. For example, a stored 150 with NumRates 2 is kept as
		// 300.
		for (int i = 1; i <= 9; i++)
			Rates[i] = Context.TryParseDecimal(LC.bg.ala() + i) * NumRates;
		return new()
		{
			Id = ID,
			ContactId = Context.TryParseString(LC.bg.avc(), true),
			ReferenceCode = ID,
			IsActive = Context.Active(LC.bg.alb()),
			Name = Context.TryParseString(LC.bg.ahd(), true),
			UserName = Context.TryParseString(LC.bg.alc(), true),
			DefaultRateIndex = DefaultRateIndex,
			Rates = Rates.ToImmutableDictionary()
		};
	}
    public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string Query = LC.bg.agz();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}

internal static class __DataReaderExtensions
{
	public static bool Active(this DataReaderParserContext This, string Column = "active")
	{
		// Returns true only when the column parses to exactly 1, and any other result gives false.
		return This.TryParseLong(Column) is 1;
	}
}
