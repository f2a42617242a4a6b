namespace UniversalMigrator.Connectivity.Seltalio.Json;

using UniversalMigrator.Connectivity.SalesForceBase;

using SF = System.Text.Json.Serialization.JsonConverterAttribute;

/// <summary>
/// Describes the Damage (in Clio, the Expense Entry) that is sent to Seltalio for ingestion.
/// </summary>
public record DamageJson : ExternalJsonBase {
	/// <summary>
	/// Gets or initializes the total amount being claimed.
	/// </summary>
	public decimal seltalio_pm__Amount_Billed__c { get; init; }
	/// <summary>
	/// Gets or initializes the amount remaining to be paid.
	/// </summary>
	public decimal seltalio_pm__Amount_Due__c { get; init; }
	/// <summary>
	/// Gets or initializes the reference to the Bill if it exists.
	/// </summary>
	public string? seltalio_pm__Invoice__c { get; init; }
	/// <summary>
	/// Gets or initializes the one of a select list of Damage Types, which is mapped to an Expense Type.
	/// </summary>
	public string? seltalio_pm__Type__c { get; init; }
	/// <summary>
	/// Gets or initializes a general comment about the Damage.
	/// </summary>
	public string? seltalio_pm__Comments__c { get; init; }
	/// <summary>
	/// Gets or initializes the reference to the Matter to display the Damage in.
	/// </summary>
	[SF( typeof( SalesforceIdConverter ) )]
	public string? seltalio_pm__Matter__c { get; init; }

	/// <summary>
	/// Provides a human-readable view of the Damage in the debugger. The Damage Type is appended to
	/// the Type section of the display builder from the base class, so two Damages on one Matter
	/// can be told apart by their mapped Expense Type. A null seltalio_pm__Type__c is passed on to
	/// the builder unchanged. Returns the same builder that was passed in.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder ).Type.Add( seltalio_pm__Type__c );
}
