/*
 * Reads users from the same Peeps table as offices, but with Role 'I'. It maps the login name to
 * ReferenceCode, the name to FullName, and the inactive flag to IsEnabled.
 */
namespace UniversalMigrator.Extract.LandeTro.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record User : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }

	public required string FullName { get; init; }

	public required bool IsEnabled { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.FullName);

	private static User Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.EntryId(),
			FullName = Context.TryParseString("FullName"u8),
			ReferenceCode = Context.TryParseString("ReferenceCode"u8),
			IsEnabled = !Context.TryParseBoolYN("InactiveYN"u8),
		};

	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string commandText =
			/*lang=sql*/ """
			SELECT
				EntryId,
				LoginName AS ReferenceCode,
				Name AS FullName,
				InactiveYN
			FROM Peeps
			WHERE
				(Flag = 0) AND (Entity = 0) AND (Role = 'I')
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
	}
}
