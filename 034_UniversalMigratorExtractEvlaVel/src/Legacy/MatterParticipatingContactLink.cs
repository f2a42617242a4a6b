using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

/// <summary>
/// A participating contact's place in a matter: the matter, the contact, the role it takes and its
/// position among the matter's participants.
/// </summary>
internal record MatterParticipatingContactLink : LegacyRecord
{
	public required string MatterId { get; init; }
	public required string MatterParticipatingContactId { get; init; }
	public required string MatterParticipatingContactRoleId { get; init; }
	public required long DisplayOrder { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(MatterId).Data.Add(MatterParticipatingContactId).Postfix.Add(MatterParticipatingContactRoleId);

	/// <summary>
	/// The matter is read as the other matter rows read it (CaseCode).
	/// </summary>
	private static MatterParticipatingContactLink Parser(DataReaderParserContext Context) => new()
	{
		MatterId = Context.CaseCode(),
		MatterParticipatingContactId = Context.TryParseString(Columns.MatterParticipatingContactId, true),
		MatterParticipatingContactRoleId = Context.TryParseString(Columns.MatterParticipatingContactRoleId, true),
		DisplayOrder = Context.TryParseLong(Columns.DisplayOrder),
	};

	public static IAsyncEnumerable<MatterParticipatingContactLink> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.ListMatterParticipatingContactLinks, Token);
}
