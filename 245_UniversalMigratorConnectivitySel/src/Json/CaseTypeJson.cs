namespace UniversalMigrator.Connectivity.Seltalio.Json;

using UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Describes a seltalio_pm__Matter_Type__c (named try <strong>WIP Code</strong>).
/// </summary>
/// <remarks>
/// In the Edit page in Salesforce, this has the <c>Is Available</c> checkbox unchecked, but in reality the ingester
/// sets it anyway. You can get a list of unchecked Case Types in a report; they are likely a first cull of what to
/// remove from empty WIP Codes (those that have been ingested anyway because, hey, they are real WIP Codes).
/// </remarks>
/// <remarks>
/// See <see cref="CaseTypeCommand" /> for the way to break out Case Types from Matters.
/// </remarks>
public record CaseTypeJson : NamedJsonBase {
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

	/// <summary>
	/// Provides a human-readable view of the Case Type in the debugger.
	/// </summary>
	/// <param name="Builder">
	/// A display builder to accumulate debugger information in.
	/// </param>
	/// <returns>
	/// The display builder that was passed in, having had any append commands executed on it.
	/// </returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Name );
}
