/*
 * Reads payment rows of a matter value from the legacy database: ListAsync runs the table
 * definition's query, and Parser turns each row into a record holding its own id and the id of the
 * matter value it belongs to.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// A payment against a matter value, read through its table definition as the value's notes are.
/// </summary>
internal partial record MatterValuePayment : LegacyRecord<long>
{
	public required long MatterValue_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(MatterValue_Id);

	static MatterValuePayment Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(TableDefinition.Column_Id),
		MatterValue_Id = Context.TryParseLong(TableDefinition.Column_MatterValueId),
	};

	/// <summary>
	/// A default token is CancellationToken.None, so without one the caller cannot cancel the
	/// listing.
	/// </summary>
	public static IAsyncEnumerable<MatterValuePayment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TableDefinition.Query, Token);
}
