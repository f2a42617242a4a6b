namespace UniversalMigrator.Connectivity.Bill4Time;

/// <summary>
/// Represents a related contact record in Bill4Time's structure.
/// </summary>
public record ContactRelationshipJson : JsonBase<long>
{
	/// <summary>
	/// The contact's ID.
	/// </summary>
	public long ContactId { get; init; }
	/// <summary>
	/// The client's ID.
	/// </summary>
	public long? ClientId { get; init; }
	/// <summary>
	/// The project's ID.
	/// </summary>
	public long? ProjectId { get; init; }
}
