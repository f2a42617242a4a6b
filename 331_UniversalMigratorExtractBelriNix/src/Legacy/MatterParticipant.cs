/*
 * Loads the legacy matter_participants table as MatterParticipant records, each linking a matter
 * to a contact, a user and a role by id. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync, and Parser reads one row into one record.
 */
using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal record MatterParticipant : LegacyRecord<string>
{
	public required string MatterId { get; init; }
	public required string ContactId { get; init; }
	public required string UserId { get; init; }
	public required string RoleId { get; init; }

	/// <summary>
	/// Adds nothing to the base debugger text, so only the base record's details show.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

	private static MatterParticipant Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseId("participantid"),
		MatterId = Context.TryParseId("matter_id"),
		ContactId = Context.TryParseId("contact_id"),
		UserId = Context.TryParseId("userid"),
		RoleId = Context.TryParseId("roleid"),
	};

	public static IAsyncEnumerable<MatterParticipant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Query = @"SELECT * FROM matter_participants";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
