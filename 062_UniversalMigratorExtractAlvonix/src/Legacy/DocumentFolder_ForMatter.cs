using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

/// <summary>
/// A folder belonging to a matter, linked by MatterId taken from the row's case id.
/// </summary>
internal record DocumentFolder_ForMatter : DocumentFolder
{
	public required Int64 MatterId { get; init; }

	private static DocumentFolder_ForMatter Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong(AgColumn.__SyntheticId),

			MatterId = Context.CaseId(),
			ParentId = Context.ParentId(),
			Subject = Context.Name(),
		};
	}

	public static IAsyncEnumerable<DocumentFolder_ForMatter> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.Extract_Alvonix_DocumentFolder_ForMatter_Select, Token);
}
