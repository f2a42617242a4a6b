/*
 * Reads offices from the Peeps table, keeping only rows with Flag 0, Entity 0 and Role 'O'. It
 * maps each row to an id and a full name.
 */
namespace UniversalMigrator.Extract.LandeTro.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Office : LegacyRecord<long>
{
	public required string FullName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.FullName);

	/// <summary>
	/// Column names passed to the parser must match the aliases in the query, so FullName here
	/// depends on the Name AS FullName alias.
	/// </summary>
	private static Office Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.EntryId(),
			FullName = Context.TryParseString("FullName"u8),
		};

	public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string commandText =
			/*lang=sql*/ """
			SELECT
				EntryId,
				Name AS FullName
			FROM Peeps
			WHERE
				(Flag = 0) AND (Entity = 0) AND (Role = 'O')
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
	}
}
