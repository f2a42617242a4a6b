using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Represents an application for accessing the "Vimeo API".
/// </summary>
[Serializable]
public record Application : DisplayRecord, IEquatable<Application>
{
	/// <summary>
	/// Gets the host of the "Vimeo API".
	/// </summary>
	public required Shard Shard { get; init; }

	/// <summary>
	/// Gets the name of the application.
	/// </summary>
	public required string Name { get; init; }

	/// <summary>
	/// Gets the key of the application.
	/// </summary>
	public required string Key { get; init; }

	/// <summary>
	/// Gets the secret of the application.
	/// </summary>
	public required string Secret { get; init; }

	/// <summary>
	/// Gets the redirect-URI of the application.
	/// </summary>
	public required string RedirectUri { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Shard.ApiHost)
		.Id.Add(Key)
		.Data.Add(Name)
		.Postfix.Add(RedirectUri);
}
