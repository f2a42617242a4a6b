using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Base of the rows that link a matter to the person, firm and attorney of one participating
/// party (witness, other party, other plaintiff). Each contact id is null where the row holds 0.
/// </summary>
internal abstract record MatterParticipatingContact : LegacyRecord<long>
{
	public required long MatterId { get; init; }

	public required string Description { get; init; }

	public required long? PersonContactId { get; init; }

	public required long? FirmContactId { get; init; }

	public required long? AttorneyContactId { get; init; }

	public required DateTime Created_At { get; init; }

	public required DateTime Updated_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description);
}
