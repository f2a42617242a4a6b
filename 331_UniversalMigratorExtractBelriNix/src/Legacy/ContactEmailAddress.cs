/*
 * Reads contact email addresses from the legacy source in the same way as Contact: ListAsync
 * passes the select statement from a.bi.aee() and the private Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
/// ContactId is parsed with TryParseId, the same way as the record's own Id.
/// </summary>
internal record ContactEmailAddress : LegacyRecord<string>
{
	public required string ContactId { get; init; }
	public required string Label { get; init; }
	public required string Value { get; init; }
	/// <summary>
	/// DisplayOrder is read as a 64-bit integer through TryParseLong. Status, like
	/// Contact.IsActive, comes from TryParseStatus.
	/// </summary>
	public required long DisplayOrder { get; init; }
	public required bool Status { get; init; }

	/// <summary>
	/// Adds the address Value to the base debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Value);
	}

	private static ContactEmailAddress Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseId(a.bi.ady()),
 ContactId = Context.TryParseId(a.bi.adz()),
 DisplayOrder = Context.TryParseLong(a.bi.aea()),
 Label = Context.TryParseString(a.bi.aeb(), true),
 Value = Context.TryParseString(a.bi.aec(), true),
 Status = Context.TryParseStatus(a.bi.aed())
	};

	public static IAsyncEnumerable<ContactEmailAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SelectStatement = a.bi.aee();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectStatement, Token);
	}
}
