using System.Text.Json;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Represents the response of the "https://identity.vimeo.com/access/session/token" endpoint.
/// </summary>
[Serializable]
public record AccessTokenJson : JsonRecord, IEquatable<AccessTokenJson>
{
	/// <summary>
	/// Gets the token.
	/// </summary>
	public string? Token { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Token);
}
