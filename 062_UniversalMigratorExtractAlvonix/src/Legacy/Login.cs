using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

/// <summary>
/// One login row that the legacy database lists; nothing reads more of it than its id.
/// </summary>
internal record Login : LegacyRecord<long>
{
	private static Login Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(AgColumn.__SyntheticId),
	};

	public static IAsyncEnumerable<Login> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.Extract_Alvonix_Login_Select, Token);
}
