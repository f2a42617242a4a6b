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
	/// Fields are read in the order the properties are assigned. TryParseString with no name takes
	/// the field from the property name.
	/// </summary>
	static TextSnippet Parser(
		DataReaderParserContext Context)
		=> new()
		{
			// ├ db.fields.txt
			// │├ i:RECORDID:Record ID
			Id = Context.TryParseRecordId(),
			// │├ str:ABREVIATION:ABREVIATION
			Abbreviation = Context.TryParseString(),
			// │└ str:EXPANSION:EXPANSION
			Expansion = Context.TryParseString(),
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
