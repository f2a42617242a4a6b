using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	/// <summary>
	/// Base for legacy records that carry creation and last-change stamps. Every stamp is required,
	/// so each parser must set all four.
	/// Audit columns shared by every view read here. They are marked JsonIgnore, so they are left out
	/// of the serialized record and live only on the object.
	/// </summary>
	internal abstract record AuditRecord : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
	{
		[JsonIgnore]
		public required DateTime Created_At { get; init; }
		[JsonIgnore]
		public required string Created_By_StaffId { get; init; }
		[JsonIgnore]
		public required DateTime Updated_At { get; init; }
		[JsonIgnore]
		public required string Updated_By_StaffId { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder);
	}
}
