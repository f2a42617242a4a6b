/*
 * Base record for the email, fax, phone and postal address records, holding the nullable version,
 * type and contact keys they all set.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressBase : LegacyRecord<long>
{
	public required long? VersionId { get; init; }
	public required long? Type_Id { get; init; }
	public required long? Contact_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);
}
