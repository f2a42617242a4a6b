/*
 * Maps one JSON matter document onto an immutable record whose properties are filled by the
 * System.Text.Json serializer. Three members take fixed JSON names through attributes: the key
 * inherited from JsonRecord<string> is read from "MatterId", and the "$type" and "$sbSyncValue"
 * entries are kept as ordinary string data. A debugger-display hook and a hand-written Equals
 * extend what the base record supplies. The Equals compares the base part first and then every
 * property declared here.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

#pragma warning disable CS0114 // Record member hides inherited member
public record MatterJson: JsonRecord<string>, ISbSyncValue
#pragma warning restore CS0114 // Record member hides inherited member
{
	/// <summary>
	/// Overrides the key declared by JsonRecord&lt;string&gt;, so the base record's code works with
	/// the value the serializer reads from "MatterId".
	/// </summary>
	[JsonPropertyName("MatterId")]
	public override string Id { get; init; }

	/// <summary>
	/// The "$type" entry is bound to an ordinary string here, so it is stored and compared like any
	/// other property.
	/// </summary>
	[JsonPropertyName("$type")]
	public string JsonType { get; init; }

	/// <summary>
	/// Properties with no JsonPropertyName attribute take their JSON names from the serializer
	/// options in use.
	/// </summary>
	public bool AwaitingMatterNumber { get; init; }

	/// <summary>
	/// Nullable, so a missing or null value in the document stays distinguishable from a real date,
	/// unlike the non-nullable DateTime properties that fall back to default(DateTime).
	/// </summary>
	public System.DateTime? LeadStarted { get; init; }
	public System.DateTime MatterStarted { get; init; }
	public string MatterStartedByUserId { get; init; }
	public string MatterNumber { get; init; }
	public DateTime ClientLastUpdated { get; init; }
	/// <summary>
	/// Being nullable, this array is null when the JSON has no value, which is a different state
	/// from an empty list.
	/// </summary>
	public ImmutableArray<string>? ClientCustomerIds { get; init; }
	public string ClientDisplay { get; init; }
	public string ClientRole { get; init; }
	public string ClientNames { get; init; }
	public DateTime AreaOfLawLastUpdated { get; init; }
	public string AreaOfLawId { get; init; }
	public string AreaOfLawDisplay { get; init; }
	public DateTime MatterTypeLastUpdated { get; init; }
	public string MatterTypeId { get; init; }
	public string LeadMatterTypeId { get; init; }
	public string MatterTemplateId { get; init; }
	public string MatterTypeDisplay { get; init; }
	public string LeadMatterTypeDisplay { get; init; }
	public DateTime OtherSideLastUpdated { get; init; }
	public ImmutableArray<string>? OtherSideCustomerIds { get; init; }
	public string OtherSideDisplay { get; init; }
	public string OtherSideNames { get; init; }
	public DateTime MatterLastUpdated { get; init; }
	public DateTime LastOpened { get; init; }
	/// <summary>
	/// Three-state: null means the document gave no answer, which is kept apart from an explicit
	/// false.
	/// </summary>
	public bool? HasBeenOpened { get; init; }
	public string AccountId { get; init; }
	public MatterJsonStatus Status { get; init; }
	public string Description { get; init; }
	public DateTime? DescriptionLastUpdated { get; init; }
	public string ReferrerEntityId { get; init; }
	public bool IsMatterTemplate { get; init; }
	public bool IsLead { get; init; }
	public string ExternalSystemId { get; init; }
	/// <summary>
	/// Like the two other id lists, this one can be null or empty, and the two cases are not the
	/// same.
	/// </summary>
	public ImmutableArray<string>? EntityIdsOnMatter { get; init; }
	public string AttorneyResponsibleId { get; init; }
	public string PersonAssistingId { get; init; }
	public string OriginatingAttorneyId { get; init; }
	public string ClientDisplayFull { get; init; }
	public string OtherSideDisplayFull { get; init; }
	/// <summary>
	/// Bound to "$sbSyncValue" and exposed as a public string with an init setter.
	/// </summary>
	[JsonPropertyName("$sbSyncValue")]
	public string SbSyncValue { get; init; }

	#region Object Overrides

	#region Debugger Display

	/// <summary>
	/// Takes the builder already filled by the base record and then adds MatterNumber to its data
	/// part, Description to its postfix part and Status to its status part, so the debugger shows
	/// these next to what the base contributes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(MatterNumber).Postfix.Add(Description).Status.Add(Status);
	}
	#endregion

	#region Equality

	/// <summary>
	/// Returns true at once for the same instance. Otherwise it needs base.Equals(other) to be true
	/// and then compares each declared property with its default comparer. Because &amp;&amp; stops
	/// early, other is only used after base.Equals(other) succeeds, so a null other depends on that
	/// base result. A property added to this record that is not added to this chain is left out of
	/// equality, so two records that differ only in that property compare as equal.
	/// </summary>
	public virtual bool Equals(MatterJson? other) =>
		ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(JsonType, other.JsonType) && EqualityComparer<bool>.Default.Equals(AwaitingMatterNumber, other.AwaitingMatterNumber) && EqualityComparer<DateTime?>.Default.Equals(LeadStarted, other.LeadStarted) && EqualityComparer<DateTime>.Default.Equals(MatterStarted, other.MatterStarted) && EqualityComparer<string>.Default.Equals(MatterStartedByUserId, other.MatterStartedByUserId) && EqualityComparer<string>.Default.Equals(MatterNumber, other.MatterNumber) && EqualityComparer<DateTime>.Default.Equals(ClientLastUpdated, other.ClientLastUpdated) && EqualityComparer<ImmutableArray<string>?>.Default.Equals(ClientCustomerIds, other.ClientCustomerIds) && EqualityComparer<string>.Default.Equals(ClientDisplay, other.ClientDisplay) && EqualityComparer<string>.Default.Equals(ClientRole, other.ClientRole) && EqualityComparer<string>.Default.Equals(ClientNames, other.ClientNames) && EqualityComparer<DateTime>.Default.Equals(AreaOfLawLastUpdated, other.AreaOfLawLastUpdated) && EqualityComparer<string>.Default.Equals(AreaOfLawId, other.AreaOfLawId) && EqualityComparer<string>.Default.Equals(AreaOfLawDisplay, other.AreaOfLawDisplay) && EqualityComparer<DateTime>.Default.Equals(MatterTypeLastUpdated, other.MatterTypeLastUpdated) && EqualityComparer<string>.Default.Equals(MatterTypeId, other.MatterTypeId) && EqualityComparer<string>.Default.Equals(LeadMatterTypeId, other.LeadMatterTypeId) && EqualityComparer<string>.Default.Equals(MatterTemplateId, other.MatterTemplateId) && EqualityComparer<string>.Default.Equals(MatterTypeDisplay, other.MatterTypeDisplay) && EqualityComparer<string>.Default.Equals(LeadMatterTypeDisplay, other.LeadMatterTypeDisplay) && EqualityComparer<DateTime>.Default.Equals(OtherSideLastUpdated, other.OtherSideLastUpdated) && EqualityComparer<ImmutableArray<string>?>.Default.Equals(OtherSideCustomerIds, other.OtherSideCustomerIds) && EqualityComparer<string>.Default.Equals(OtherSideDisplay, other.OtherSideDisplay) && EqualityComparer<string>.Default.Equals(OtherSideNames, other.OtherSideNames) && EqualityComparer<DateTime>.Default.Equals(MatterLastUpdated, other.MatterLastUpdated) && EqualityComparer<DateTime>.Default.Equals(LastOpened, other.LastOpened) && EqualityComparer<bool?>.Default.Equals(HasBeenOpened, other.HasBeenOpened) && EqualityComparer<string>.Default.Equals(AccountId, other.AccountId) && EqualityComparer<MatterJsonStatus>.Default.Equals(Status, other.Status) && EqualityComparer<string>.Default.Equals(Description, other.Description) && EqualityComparer<DateTime?>.Default.Equals(DescriptionLastUpdated, other.DescriptionLastUpdated) && EqualityComparer<string>.Default.Equals(ReferrerEntityId, other.ReferrerEntityId) && EqualityComparer<bool>.Default.Equals(IsMatterTemplate, other.IsMatterTemplate) && EqualityComparer<bool>.Default.Equals(IsLead, other.IsLead) && EqualityComparer<string>.Default.Equals(ExternalSystemId, other.ExternalSystemId) && EqualityComparer<ImmutableArray<string>?>.Default.Equals(EntityIdsOnMatter, other.EntityIdsOnMatter) && EqualityComparer<string>.Default.Equals(AttorneyResponsibleId, other.AttorneyResponsibleId) && EqualityComparer<string>.Default.Equals(PersonAssistingId, other.PersonAssistingId) && EqualityComparer<string>.Default.Equals(OriginatingAttorneyId, other.OriginatingAttorneyId) && EqualityComparer<string>.Default.Equals(ClientDisplayFull, other.ClientDisplayFull) && EqualityComparer<string>.Default.Equals(OtherSideDisplayFull, other.OtherSideDisplayFull) && EqualityComparer<string>.Default.Equals(SbSyncValue, other.SbSyncValue);
	#endregion
	#endregion
}
