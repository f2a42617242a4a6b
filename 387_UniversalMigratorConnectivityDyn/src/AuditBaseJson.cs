namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// A row that carries the service's audit columns: when it was made and last changed, and the user
/// who owns it.
/// </summary>
public abstract record AuditBaseJson : JsonBase
{
	[JsonPropertyName("createdon")]
	public DateTimeOffset? CreatedAt { get; init; }

	[JsonPropertyName("modifiedon")]
	public DateTimeOffset? ModifiedAt { get; init; }

	[JsonPropertyName("_owninguser_value")]
	public string? OwningUser_Id { get; init; }
}
