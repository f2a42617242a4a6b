/*
 * Streams offices from the SY00200 table, keyed by the string location id. ListAsync selects the
 * location id and description, and LegacyParser.ListAsync maps each row through Parser.
 */
#nullable enable
namespace UniversalMigrator.Extract.Juris.Legacy;
using System;
using Storage;
using Storage.Legacy;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Represents an office.
/// </summary>
internal record Office : LegacyRecord<String> {
	/// <summary>
	/// Id comes from LOCATNID and Description from LOCATDSC, the only two columns that the query in
	/// ListAsync selects.
	/// </summary>
	private static Office Parser(DataReaderParserContext Context) => new Office {
		Id = Context.TryParseString(SourceLegacyCategories.SY00200.LOCATNID, true),
		Description = Context.TryParseString(SourceLegacyCategories.SY00200.LOCATDSC, true),
	};

	/// <summary>
	/// The description.
	/// </summary>
	public required String Description { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
	public static IAsyncEnumerable<Office> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
		var query = $"SELECT LOCATNID, LOCATDSC FROM {SourceLegacyCategories.SY00200}";
		return LegacyParser.ListAsync<Office>(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
