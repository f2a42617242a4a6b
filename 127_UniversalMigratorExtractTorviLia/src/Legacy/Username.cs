using C = UniversalMigrator.Extract.TorviLia.Legacy.TorviLiaQueries.Columns;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// The login of a user: the user's id and the name that the other rows name the user by (who
/// created or changed them).
/// </summary>
internal record Username : LegacyRecord<string>
{
	public required string User_Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(User_Name);

	/// <summary>
	/// The login is kept upper-cased, as the agents look it up.
	/// </summary>
	private static Username Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseString(C.Id, TrimResult: true)!,
		User_Name = (Context.TryParseString(C.User_Name, TrimResult: true) ?? "").ToUpperInvariant(),
	};

	public static IAsyncEnumerable<Username> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TorviLiaQueries.Username_ListAsync, Token);
}
