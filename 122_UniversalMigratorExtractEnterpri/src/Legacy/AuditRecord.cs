using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
	/// <summary>
	/// Base for the address book's rows that carry a long id and the creation and last-change
	/// stamps; the parsers set all four, an unset user or an old date as null.
	/// </summary>
	internal abstract record AuditRecord : LegacyRecord<long>
	{
		public required long? Created_By { get; init; }

		public required DateTime? Created_At { get; init; }

		public required long? Updated_By { get; init; }

		public required DateTime? Updated_At { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder);
	}
}
