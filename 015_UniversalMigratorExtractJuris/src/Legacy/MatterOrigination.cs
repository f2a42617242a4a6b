/*
 * Streams matter origination rows from the PM00301 table, each pairing a matter and an employee
 * with a percentage. ListAsync supplies the SELECT and Parser to LegacyParser.ListAsync. The
 * record derives from the non-generic LegacyRecord, so it carries no key of its own.
 */
#nullable enable
namespace UniversalMigrator.Extract.Juris.Legacy;
using System;
using Storage;
using Storage.Legacy;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Represents matter origination.
/// </summary>
internal record MatterOrigination : LegacyRecord {
	private static MatterOrigination Parser(DataReaderParserContext Context) => new MatterOrigination {
		MatterId = Context.TryParseLong(SourceLegacyCategories.PM00301.MATTERNUMBER),
		UserId = Context.TryParseLong(SourceLegacyCategories.PM00301.EMPLOYID),
		Percentage = Context.TryParseDecimal(SourceLegacyCategories.PM00301.PERCENTAGE),
	};

	/// <summary>
	/// The matter internal id.
	/// </summary>
	public required Int64 MatterId { get; init; }

	/// <summary>
	/// The user internal id.
	/// </summary>
	public required Int64 UserId { get; init; }

	/// <summary>
	/// The origination percentage.
	/// </summary>
	public required Decimal Percentage { get; init; }
	/// <summary>
	/// Only Percentage reaches the debugger display, so rows for different matters or users with
	/// the same share look alike there.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Percentage);
	public static IAsyncEnumerable<MatterOrigination> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
		var query = $"SELECT MATTERNUMBER, EMPLOYID, PERCENTAGE FROM {SourceLegacyCategories.PM00301}";
		return LegacyParser.ListAsync<MatterOrigination>(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
