namespace UniversalMigrator.Connectivity.Seltalio.Json;

using UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Describes a Contact that is built up for Seltalio to ingest it as a Matter.
/// </summary>
public record ContactJson : ContactJsonBase {
	/// <summary>
	/// Gets or initializes the official gender of this Contact.
	/// </summary>
	public string? seltalio_pm__Gender__c { get; init; }
}
