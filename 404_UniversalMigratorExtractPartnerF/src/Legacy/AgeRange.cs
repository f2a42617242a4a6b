/*
 * Reads age-range rows from the legacy AgeRange table as immutable records keyed by their string
 * code. ListAsync hands LegacyParser the query and Parser, which builds one AgeRange per row from
 * the code, description and active-flag columns, ordered by Code.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record AgeRange:LegacyRecord<string>
{
	public required bool IsActive { get; init; }
	public required string Description { get; init; }

	/// <summary>
	/// Extends the base record's debugger display with the description text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description);

	private static AgeRange Parser(DataReaderParserContext Context)
		=> new()
		{
			Id=Context.TryParseString("Code",NotEmpty:true),
			Description=Context.Description(),
			IsActive=Context.IsActive(),
		};

	public static IAsyncEnumerable<AgeRange> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,CancellationToken Token=new())
		=> LegacyParser.ListAsync(ConnectionString,ConnectionType,Parser,"""
		SELECT Code,Description,cISActive
		FROM AgeRange
		ORDER BY Code
		""",Token);
}
