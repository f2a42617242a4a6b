/*
 * Lists rows of cdpicklistideltext as PicklistItem2 records holding an id, the codes value and its
 * text, with no audit fields, by passing the query and Parser to LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record PicklistItem2 : LegacyRecord<long>
{
	public required long PicklistItem1Id { get; init; }
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);

	private static PicklistItem2 Parser(DataReaderParserContext Context) =>
		new PicklistItem2
		{
			Id = Context.TryParseLong("pickListItem2Id"),
			PicklistItem1Id = Context.TryParseLong(nameof(PicklistItem1Id)),
			Subject = Context.TryParseString(nameof(Subject)) ?? string.Empty
		};

	/// <summary>
	/// Rows with a null codes column are filtered out in SQL, so every record returned has a codes
	/// value in PicklistItem1Id.
	/// </summary>
	public static IAsyncEnumerable<PicklistItem2> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = new CancellationToken()) =>
		LegacyParser.ListAsync<PicklistItem2>(ConnectionString, ConnectionType, Parser,
			$"""
			 SELECT codeIndex AS pickListItem2Id, codes AS pickListItem1Id, value AS subject
			 FROM cdpicklistideltext WHERE codes IS NOT NULL
			""", Token);
}
