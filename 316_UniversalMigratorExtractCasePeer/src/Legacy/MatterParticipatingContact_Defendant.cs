using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Association between a <see cref="Matter"/> and a defendant contact reference
/// (<see cref="ContactReference_Defendant"/>).
/// </summary>
internal partial record MatterParticipatingContact_Defendant : LegacyRecord<long>
{
	public required long MatterId { get; init; }

	/// <summary>
	/// Id of the defendant contact reference, not of the contact itself.
	/// </summary>
	public required long Defendant_ContactReferenceId { get; init; }

	public required DateTime Created_At { get; init; }

	public required DateTime Updated_At { get; init; }

	[Parser]
	private static MatterParticipatingContact_Defendant Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(),
			MatterId = Context.MatterId(),
			Defendant_ContactReferenceId = Context.TryParseLong(Column.MatterParticipatingContact_Defendant_ContactReferenceId),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
		};

	public static IAsyncEnumerable<MatterParticipatingContact_Defendant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_MatterParticipatingContact_Defendant, Token);
}
