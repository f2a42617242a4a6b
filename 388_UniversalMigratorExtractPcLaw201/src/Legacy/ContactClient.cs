/*
 * Loads client rows from the CLIENTS table as ContactClient records. ListAsync hands a SELECT
 * query and the private Parser to LegacyParser.ListAsync, which applies Parser to each row and
 * streams the results as an async sequence.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2014.Legacy;

internal record ContactClient : LegacyRecord<long>
{
	public required RecordStatus Status { get; init; }
	public required string DisplayName { get; init; }
	/// <summary>
	/// Filled from the same PERSONNO column that ContactPerson uses as its Id.
	/// </summary>
	public required long PersonId { get; init; }
	public required string DocumentPath { get; init; }
	public required string ReferenceCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);

	private static ContactClient Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong("CLIENTNO_CLIENTS"),
			DisplayName = Context.TryParseString("ABBREV", notNull: true),
			Status = PcLawParser.TryParseRecordStatus(Context, "STATUS"),
			PersonId = Context.TryParseLong("PERSONNO"),
			DocumentPath = Context.TryParseString("MATTER_ID", notNull: true),
			ReferenceCode = Context.TryParseString("BIG_CLIENT", notNull: true),
		};

	public static IAsyncEnumerable<ContactClient> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// Parser reads Id from the CLIENTNO_CLIENTS alias, so renaming the alias here means
		// changing the column name in Parser too.
		var command = "SELECT CLIENTNO AS [CLIENTNO_CLIENTS], * FROM CLIENTS";
		return LegacyParser.ListAsync<ContactClient>(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: command,
			Token: Token
		);
	} // ListAsync()
}
