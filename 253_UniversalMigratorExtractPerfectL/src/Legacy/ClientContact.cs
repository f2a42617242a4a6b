/*
 * Reads client rows from the legacy database as contact records. ListAsync sends the clients query
 * and Parser to LegacyParser.ListAsync, and Parser uses the row's client code both as the record's
 * key and as the client link required by IHasClient.
 */
using UniversalMigrator.Extract.PerfectLaw.Constants;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record ClientContact : LegacyRecord<string>, IHasClient
{
	public required string? ClientCode { get; init; }

	public required string? DisplayNumber { get; init; }
	public required string? FullName { get; init; }
	public required string? Notes { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FullName)
		;

	private static ClientContact Parser(DataReaderParserContext Context)
	{
		// If this returns null, the Trim call below throws NullReferenceException and the row
		// fails to parse.
		string? clientCode = Context.ClientCode(Columns.ClientContact.Ref);

		return new ClientContact
		{
			Id = clientCode!,
			ClientCode = clientCode,
			DisplayNumber = clientCode!.Trim(),
			FullName = Context.Name(Columns.ClientContact.Name),
			Notes = Context.Notes(Columns.ClientContact.Notes),
		};
	}

	public static IAsyncEnumerable<ClientContact> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		string query = Queries.ListClients;

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			query,
			Token);
	}
}
