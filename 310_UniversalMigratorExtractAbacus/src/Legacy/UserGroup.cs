/*
 * Loads membership rows from the schema's user_gr table, each linking a group in the Firm column
 * to one member in the u_id column, and removes rows that repeat an id.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy;

using x = UserGroup;

internal record UserGroup : AbacusObject
{
	public required WhoId Parent { get; init; }
	public required WhoId Child { get; init; }
	public required string Created_By { get; init; }
	public required DateTime Created_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Returns the value unchanged only when it holds at least one digit; otherwise it returns
	/// empty.
	/// </summary>
	protected static string PhoneNumber(string Value)
	{
		if (!Value.Any(char.IsDigit))
			return string.Empty;

		return Value;
	}

	/// <summary>
	/// Who can split a column into several ids; only the first becomes Parent or Child, so an empty
	/// column leaves it null.
	/// </summary>
	private static x Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		PrimaryKey = Context.PrimaryKey(),
		SafeId = Context.SafeId(),
		Created_By = Context.Operator(),
		Created_At = Context.Entry(),

		Parent = Context.Who("Firm").FirstOrDefault(),
		Child = Context.Who("u_id").FirstOrDefault(),
	};
	/// <summary>
	/// DistinctBy keeps the first row for each Id in read order and skips later ones.
	/// </summary>
	public static IAsyncEnumerable<x> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		string Schema,
		CancellationToken Token = default
	) => ListInternalAsync(ConnectionString, ConnectionType, Schema, Token)
		.DistinctBy(x => x.Id);

	private static IAsyncEnumerable<x> ListInternalAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		string Schema,
		CancellationToken Token = default
	)
	{
		var QUERY = $"SELECT * FROM {Schema}.user_gr;";

		return LegacyParser.ListAsync<x>(ConnectionString, ConnectionType, Parser, QUERY, Token);
	}
}
