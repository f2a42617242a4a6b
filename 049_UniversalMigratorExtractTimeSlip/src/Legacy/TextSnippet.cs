using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

/// <summary>
/// Text shortcut that maps an abbreviation to its expansion.
/// </summary>
internal record TextSnippet : LegacyRecord<long>
{
	public required string Abbreviation { get; init; }
	public required string Expansion { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddMapping(Abbreviation, Expansion);
	/// <summary>
	/// Each field is read under the name that the field list beside it gives.
	/// </summary>
	static TextSnippet Parser(
		DataReaderParserContext Context)
		=> new()
		{
			// ├ db.fields.txt
			// │├ i:RECORDID:Record ID
			Id = Context.TryParseRecordId(),
			// │├ str:ABREVIATION:ABREVIATION
			Abbreviation = Context.TryParseString("ABREVIATION"),
			// │└ str:EXPANSION:EXPANSION
			Expansion = Context.TryParseString("EXPANSION"),
		};
	public static IAsyncEnumerable<TextSnippet> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// ├ db.tables.txt
		// │└ TextSnippet
		const string TableName = @"SPELLNEW";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TableName, Token);
	}
}
