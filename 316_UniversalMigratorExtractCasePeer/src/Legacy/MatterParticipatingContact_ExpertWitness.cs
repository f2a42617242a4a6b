using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Association between a <see cref="Matter"/> and an expert witness contact reference
/// (<see cref="ContactReference_ExpertWitness"/>).
/// </summary>
internal partial record MatterParticipatingContact_ExpertWitness : LegacyRecord<long>
{
	public required long MatterId { get; init; }

	/// <summary>
	/// Id of the expert witness contact reference, not of the contact itself.
	/// </summary>
	public required long ExpertWitness_ContactReferenceId { get; init; }

	public required DateTime Created_At { get; init; }

	public required DateTime Updated_At { get; init; }

	[Parser]
	private static MatterParticipatingContact_ExpertWitness Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(),
			MatterId = Context.MatterId(),
			ExpertWitness_ContactReferenceId = Context.TryParseLong(Column.MatterParticipatingContact_ExpertWitness_ContactReferenceId),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
		};

	public static IAsyncEnumerable<MatterParticipatingContact_ExpertWitness> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_MatterParticipatingContact_ExpertWitness, Token);
}
