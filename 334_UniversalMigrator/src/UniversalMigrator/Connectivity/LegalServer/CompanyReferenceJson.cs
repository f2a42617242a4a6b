/*
 * Maps a Legal Server organization reference onto the shared UUID record, reading its key from
 * organization_id and organization_uuid.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

public record CompanyReferenceJson : UuidBase<long?>
{
	[JsonPropertyName("organization_id")]
	public override long? Id { get; init; }

	/// <summary>
	/// Stores into the base Uuid, so base-class code sees the same value.
	/// </summary>
	[JsonPropertyName("organization_uuid")]
	public override string Uuid { get => base.Uuid!; init => base.Uuid = value; }

	public string Organization_Name { get; init; } = null!;

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Organization_Name);
	}
}
