using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Represents a reference to a user in Legal Server responses.
/// </summary>
public record UserReferenceJson : UuidBase<long?>
{
	/// <summary>
	/// The JSON names are prefixed with user, so the overrides map them onto the shared Id and
	/// Uuid.
	/// </summary>
	[JsonPropertyName("user_id")]
	public override long? Id { get; init; }

	[JsonPropertyName("user_uuid")]
	public override string Uuid { get => base.Uuid!; init => base.Uuid = value; }

	public string User_Name { get; init; } = null!;

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(User_Name);
	}
}
