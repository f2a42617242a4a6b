/*
 * Loads the CLIENTSPECIAL table as ContactStatus records, each pairing a numeric id with a short
 * code and a name. ListAsync passes its query and Parser to LegacyParser.ListAsync, which applies
 * Parser to each row.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2014.Legacy;

internal record ContactStatus : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// STATUS_CODE and NAME are read with notNull set. NAME becomes Subject, which the debugger
	/// display shows.
	/// </summary>
	private static ContactStatus Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong("STATUS_NO"),
			ReferenceCode = Context.TryParseString("STATUS_CODE", notNull: true),
			Subject = Context.TryParseString("NAME", notNull: true),
		};

	public static IAsyncEnumerable<ContactStatus> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var command = "SELECT STATUS_NO AS [STATUS_NO_CLIENTSPECIAL], * FROM CLIENTSPECIAL";
		return LegacyParser.ListAsync<ContactStatus>(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: command,
			Token: Token
		);
	} // ListAsync()
} // ContactStatus
