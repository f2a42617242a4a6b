/*
 * An immutable record that carries one matter's JSON fields, derived from JsonBase. Every property
 * is init-only, and most are nullable, so a field missing from the payload stays null. Fields
 * typed object hold values whose shape the record does not fix. The only behaviour it adds is a
 * debugger display override.
 */
using Connectivity.HttpClient;
using Language;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

public record MatterJson: JsonBase
{
	public string? Id { get; init; }
	public string? ShortName { get; init; }
	public string? ClientContactId { get; init; }
	public string? BillingType { get; init; }
	public object? FullName { get; init; }
	public string? MatterNumber { get; init; }
	/// <summary>
	/// Unlike most fields, this is not nullable, so a missing value takes the default of
	/// MatterStatus.
	/// </summary>
	public MatterStatus MatterStatus { get; init; }
	public DateTimeOffset? StartDate { get; init; }
	public DateTimeOffset? ClosedDate { get; init; }
	public string? DocketNumber { get; init; }
	public string? CaseType { get; init; }
	public string? PracticeArea { get; init; }
	public string? Description { get; init; }
	public string? Memo { get; init; }
	public string? CourtOrJurisdiction { get; init; }
	public string? StatuteOfLimitations { get; init; }
	public string? ClientName { get; init; }
	public object? ClientGroupName { get; init; }
	public object? ClientGroupId { get; init; }
	public string? ClientId { get; init; }
	public ClientDetailJson? ClientDetail { get; init; }
	public bool? ReadOnly { get; init; }
	public string? LegacyMatterId { get; init; }
	public string? LegacyClientId { get; init; }
	public object? ReopenDate { get; init; }
	public bool? Trashed { get; init; }
	/// <summary>
	/// These three arrays are wrapped in Nullable, so an absent array stays null rather than empty.
	/// </summary>
	public ImmutableArray<CustomFieldValueJson>? CustomFieldData { get; init; }
	public ImmutableArray<RelatedIdentityJson>? RelatedIdentities { get; init; }
	public ImmutableArray<ExternalReferenceJson>? ExternalReferences { get; init; }
	public bool? IsCurrentUserOwner { get; init; }
	public object? History { get; init; }
	/// <summary>
	/// FieldDisplayRules and MatterDockets start as empty lists, so readers get an empty list
	/// rather than null unless null is assigned.
	/// </summary>
	public ImmutableList<FieldDisplayRuleJson> FieldDisplayRules { get; init; } = ImmutableList<FieldDisplayRuleJson>.Empty;
	public string? OriginatingSystem { get; init; }
	public ImmutableList<object> MatterDockets { get; init; } = ImmutableList<object>.Empty;
	public bool? IsShared { get; init; }
	public ExternalMetadataJson? ExternalMetadata { get; init; }
	public object? PortalItemId { get; init; }
	public DateTimeOffset? CreateDate { get; init; }
	public DateTimeOffset? OpenedDate { get; init; }
	public object? ArchivedDate { get; init; }
	public DateTimeOffset? ModifiedDate { get; init; }
	public string? ProductName { get; init; }
	public object? MatterOriginatorUserId { get; init; }
	public BillingInformationJson? BillingInformation { get; init; }
	public bool? IsLinkedToQuickBooks { get; init; }
	public bool? IsEbillityEnabled { get; init; }
	public string? OriginatingAttorneyId { get; init; }
	/// <summary>
	/// The percentage is kept as a string, so it must be parsed before any arithmetic.
	/// </summary>
	public string? OriginationPercentage { get; init; }
	public string? OriginatingAttorneyName { get; init; }

	/// <summary>
	/// Adds to whatever the base record puts on the builder: Id goes in the Id section, and
	/// ShortName and ClientContactId go in Data.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder( System.DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder )
			.Id.Add( this.Id )
			.Data.Add( this.ShortName, this.ClientContactId );
}
