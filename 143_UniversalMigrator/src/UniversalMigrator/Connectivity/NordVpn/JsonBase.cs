namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>
/// A catalogue entry of the server list: its id and when it was created and last updated.
/// </summary>
public record JsonBase : JsonRecord<long>
{
	public DateTimeOffset Created_At { get; init; }

	public DateTimeOffset Updated_At { get; init; }
}
