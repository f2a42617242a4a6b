/*
 * Loads all rows of the EVIDENCEWEB.FIRM table as immutable Firm records. ListAsync passes its
 * connection settings, the SQL and the static Parser to __CustomParser.ListAsync, which returns
 * the results as an async stream. Parser builds each record from a DataReaderParserContext,
 * reading named columns plus the shared Id and timestamp helpers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;
#nullable enable

internal record Firm: 
	LegacyRecord<Int64>,
	IEquatable<UniversalMigrator.Extract.Fentenia.Legacy.Firm>
{
	public required string Name { get; init; }
	public required Int64 TimezoneId { get; init; }
	public required string? IndexingPath { get; init; }
	public required Boolean DocEncryption_Enabled { get; init; }
	public required string? DocEncryption_Password_Encryption1 { get; init; }
	public required DateTime? Created_At_Utc { get; init; }
	public required DateTime? Updated_At_Utc { get; init; }
	/// <summary>
	/// Adds the firm name after the base debugger text, so records can be told apart by name in the
	/// debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
	}
	private static UniversalMigrator.Extract.Fentenia.Legacy.Firm Parser(DataReaderParserContext Context)
	{
		return new() {
			Id = Context.Id(),
			Name = Context.TryParseString("Name")!,
			TimezoneId = Context.TryParseLong("TimezoneId"),
			DocEncryption_Enabled = Context.TryParseBool("DocEncryption_Enabled"),
			DocEncryption_Password_Encryption1 = Context.TryParseString("DocEncryption_Password_Encryption1"),
			IndexingPath = Context.TryParseString("IndexingPath"),
			Created_At_Utc = Context.Created_At_Utc(),
			Updated_At_Utc = Context.Updated_At_Utc()
		};
	}
	public static IAsyncEnumerable<UniversalMigrator.Extract.Fentenia.Legacy.Firm> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// SELECT * returns every column of the table, and Parser reads only the columns it names.
		const string SQL = """
SELECT *
FROM "EVIDENCEWEB"."FIRM"
""";
		return __CustomParser.ListAsync<UniversalMigrator.Extract.Fentenia.Legacy.Firm>(
			ConnectionString,
			ConnectionType,
			Parser,
			SQL,
			Token);
	}
}
