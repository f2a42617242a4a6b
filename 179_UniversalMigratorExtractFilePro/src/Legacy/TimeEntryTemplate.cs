/*
 * Maps rows of a legacy query into immutable TimeEntryTemplate records, each holding a string id,
 * a scale code, a subject and a set of named decimal rates. ListAsync passes the query text and
 * the private Parser to LegacyParser.ListAsync, which returns the parsed records as an
 * asynchronous sequence.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Runtime;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.FilePro.Legacy;

internal record TimeEntryTemplate : LegacyRecord<string>
{
	public required string ScaleCode { get; init; }
	public required string Subject { get; init; }
	public required ImmutableDictionary<string, decimal> Rates { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
	}
	private static TimeEntryTemplate Parser(DataReaderParserContext Context)
	{
		string ID = Context.TryParseString(LC.bg.aiw(), true);
		// Nine rate columns are read, and each one is stored under the same column name it was
		// read from, so the keys of Rates match the source column names. The dictionary is then
		// turned into an immutable copy when the record is built.
		Dictionary<string, decimal> Rates = new()
		{
			[LC.bg.aix()] = Context.TryParseDecimal(LC.bg.aix()),
			[LC.bg.aiy()] = Context.TryParseDecimal(LC.bg.aiy()),
			[LC.bg.aiz()] = Context.TryParseDecimal(LC.bg.aiz()),
			[LC.bg.aja()] = Context.TryParseDecimal(LC.bg.aja()),
			[LC.bg.ajb()] = Context.TryParseDecimal(LC.bg.ajb()),
			[LC.bg.ajc()] = Context.TryParseDecimal(LC.bg.ajc()),
			[LC.bg.ajd()] = Context.TryParseDecimal(LC.bg.ajd()),
			[LC.bg.aje()] = Context.TryParseDecimal(LC.bg.aje()),
			[LC.bg.ajf()] = Context.TryParseDecimal(LC.bg.ajf()),
		};
		return new()
		{
			Id = ID,
			ScaleCode = Context.TryParseString(LC.bg.ajg(), true),
			Subject = Context.TryParseString(LC.bg.anz(), true),
			Rates = Rates.ToImmutableDictionary()
		};
	}
	public static IAsyncEnumerable<TimeEntryTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string Query = LC.bg.alt();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
