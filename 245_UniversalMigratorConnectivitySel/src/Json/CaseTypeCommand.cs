namespace UniversalMigrator.Connectivity.Seltalio.Json;

using UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Describes a seltalio_pm__Matter_Type__c object being built for conveyance to a Salesforce ingester.
/// </summary>
public record CaseTypeCommand : CommandBase {
	/// <summary>
	/// Gets or initializes the name of the Matter Type.
	/// </summary>
	public string? Name { get; init; }
	/// <summary>
	/// Gets or initializes an external identifier that will be stored with the Matter Type and can be used for upserts.
	/// </summary>
	public string? seltalio_pm__ExternalId__c { get; init; }
	/// <summary>
	/// Gets or initializes a flag that indicates whether or not this Matter Type is available for Hard Rules associations.
	/// </summary>
	public bool seltalio_pm__Is_Available__c { get; init; }
	/// <summary>
	/// Gets or initializes a reference to the Litigation Type (which is actually a Salesforce Campaign record).
	/// </summary>
	public string? seltalio_pm__Litigation_Type__c { get; init; }
	/// <summary>
	/// Gets or initializes the Matter Plan to be used with this Matter Type.
	/// </summary>
	public string? Matter_Plan__c { get; init; }
}
