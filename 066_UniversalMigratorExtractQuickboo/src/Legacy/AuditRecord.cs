using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

/// <summary>
/// Base for the rows that carry when they were created and last changed; both stamps take part in
/// equality, hashing and printing alongside the id.
/// </summary>
internal record AuditRecord<T> : LegacyRecord<T>
{
	/// <summary>
	/// When the row was created, in the source database's local time; null where the source has no
	/// stamp.
	/// </summary>
	public DateTime? Created_At { get; init; }

	/// <summary>
	/// When the row was last changed, in the source database's local time; null where the source has
	/// no stamp.
	/// </summary>
	public DateTime? Updated_At { get; init; }
}
