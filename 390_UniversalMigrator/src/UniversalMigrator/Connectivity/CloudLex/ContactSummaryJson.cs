namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// One row of the contact search; the contact's details are read by its id and type.
/// </summary>
public record ContactSummaryJson : ContactRefJson
{
	public string? Type { get; init; }
}
