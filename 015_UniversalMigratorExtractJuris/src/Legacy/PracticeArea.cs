/*
 * Streams practice areas from the SY04300 table, keyed by the string INDEXID. ListAsync selects
 * the two needed columns, and LegacyParser.ListAsync maps each row through Parser.
 */
#nullable enable
namespace UniversalMigrator.Extract.Juris.Legacy;
using System;
using Storage;
using Storage.Legacy;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Represents a practice area.
/// </summary>
internal record PracticeArea : LegacyRecord<String> {
	/// <summary>
	/// DisplayName is required, so Parser must set it; it comes from DSCRIPTN, the second column
	/// that ListAsync selects.
	/// </summary>
	private static PracticeArea Parser(DataReaderParserContext Context) => new PracticeArea {
		Id = Context.TryParseString(SourceLegacyCategories.SY04300.INDEXID, true),
		DisplayName = Context.TryParseString(SourceLegacyCategories.SY04300.DSCRIPTN, true),
	};

	/// <summary>
	/// The display name.
	/// </summary>
	public required String DisplayName { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);
	public static IAsyncEnumerable<PracticeArea> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
		var query = $"SELECT INDEXID, DSCRIPTN FROM {SourceLegacyCategories.SY04300}";
		return LegacyParser.ListAsync<PracticeArea>(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
