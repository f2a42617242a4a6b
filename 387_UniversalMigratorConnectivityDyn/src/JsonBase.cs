namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Base of the table rows read from the service: the row's key (each row type names its own key
/// column over <see cref="Id"/>) and the row version that the walkers page by.
/// </summary>
public abstract record JsonBase : System.Text.Json.JsonRecord, IHasJsonExtensionData, System.Data.IHasId, System.Data.IHasId<string>
{
	public virtual string? Id { get; init; }

	[JsonPropertyName("versionnumber")]
	public long VersionNumber { get; init; }
}
