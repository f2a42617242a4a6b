using System;

namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	/// <summary>
	/// Base for legacy records that carry creation and last-change stamps. Every stamp is required,
	/// so each parser must set all four.
	/// </summary>
	internal abstract record AuditRecord : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
	{
		public required DateTime Created_At { get; init; }
		public required string Created_By_StaffId { get; init; }
		public required DateTime Updated_At { get; init; }
		public required string Updated_By_StaffId { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder);
	}
}
