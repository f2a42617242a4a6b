using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Represents a reference to a courtroom in Legal Server responses.
/// </summary>
public record CourtroomReferenceJson : JsonBase<long?>
{
	/// <summary>
	/// The JSON name is prefixed with courtroom, so the override maps it onto the shared Id.
	/// </summary>
	[JsonPropertyName("courtroom_id")]
	public override long? Id { get; init; }

	public string Courtroom_Name { get; init; } = null!;

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Courtroom_Name);
	}
}
