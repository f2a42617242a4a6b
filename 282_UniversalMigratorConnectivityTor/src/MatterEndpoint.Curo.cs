/*
 * Defines the record that a matter row from the Dynamics Web API is deserialized into by
 * System.Text.Json, with each property bound to its column by JsonPropertyName. Lookup columns
 * come in pairs: the _value key holds the referenced row's id, and the lookuplogicalname
 * annotation names the table that row lives in. ToString and PrintMembers replace the record's
 * generated text and write the base record's members first. The debugger display adds the subject
 * and the matter number.
 */
using System;
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record MatterJson : AuditBaseJson
{

	/// <summary>
	/// Id is overridden only to attach this table's key name; both accessors forward to base.Id, so
	/// base code that reads Id sees the value taken from curo_matterid.
	/// </summary>
	[JsonPropertyName("curo_matterid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	[JsonPropertyName("curo_matternumber")]
	public string? ReferenceCode { get; init; }

	[JsonPropertyName("curo_name")]
	public string? Subject { get; init; }

	/// <summary>
	/// Unlike the party lookups below, these two lookups read no lookuplogicalname annotation, so
	/// only the referenced id is kept.
	/// </summary>
	[JsonPropertyName("_curo_mattertype_value")]
	public string? PracticeArea_Id { get; init; }

	[JsonPropertyName("_curo_ratetypeid_value")]
	public string? RateClass_Id { get; init; }

	/// <summary>
	/// This property has no JsonPropertyName attribute, so its own name is the JSON key it binds
	/// to.
	/// </summary>
	public long? curo_billabletype { get; init; }

	[JsonPropertyName("_curo_billingrecipient_value")]
	public string? BillingRecipient_Id { get; init; }

	[JsonPropertyName("_curo_billingrecipient_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? BillingRecipient_Type { get; init; }

	[JsonPropertyName("_curo_insuredpartyid_value")]
	public string? InsuredParty_Id { get; init; }

	[JsonPropertyName("_curo_insuredpartyid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? InsuredParty_Type { get; init; }

	[JsonPropertyName("_curo_responsibleparty_value")]
	public string? ResponsibleParty_Id { get; init; }

	[JsonPropertyName("_curo_responsibleparty_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? ResponsibleParty_Type { get; init; }

	[JsonPropertyName("_curo_responsibleuserid_value")]
	public string? ResponsibleAttorney_Id { get; init; }

	[JsonPropertyName("_curo_responsibleuserid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? ResponsibleAttorney_Type { get; init; }

	[JsonPropertyName("_curo_originator_value")]
	public string? OriginatingAttorney_Id { get; init; }

	[JsonPropertyName("_curo_originator_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? OriginatingAttorney_Type { get; init; }

	[JsonPropertyName("_curo_judgeid_value")]
	public string? Judge_Id { get; init; }

	[JsonPropertyName("_curo_judgeid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Judge_Type { get; init; }

	[JsonPropertyName("_curo_clientid_value")]
	public string? Client_Id { get; init; }

	[JsonPropertyName("_curo_clientid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Client_Type { get; init; }

	[JsonPropertyName("statuscode")]
	public long? StatusCode_Id { get; init; }

	[JsonPropertyName("statuscode@OData.Community.Display.V1.FormattedValue")]
	public string? StatusCode_Text { get; init; }

	[JsonPropertyName("curo_closeddate")]
	public DateTimeOffset? ClosedAt { get; init; }

	/// <summary>
	/// Extends the base debugger display by adding Subject to its Data section and ReferenceCode to
	/// its Postfix section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subject)
				.Postfix.Add(ReferenceCode)
				;

    /// <summary>
    /// Keeps the generated record shape, e.g. "MatterJson { ..., ReferenceCode = M-1, ... }". The
    /// space before '}' is written only when PrintMembers reports output, and this override always
    /// does.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append($"{nameof(MatterJson)} {{ ");
        if (PrintMembers(builder))
            builder.Append(" ");
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A ", " separator is added only if the base wrote members, so the list never starts with
        // a stray comma.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        // Each value is cast to object? so that Append(object) is used. A null string or an empty
        // nullable prints nothing, as in "Subject = ,", while a set value prints through its
        // ToString.
        builder.Append($"{nameof(ReferenceCode)} = ");
        builder.Append((object?)ReferenceCode);
        builder.Append($", {nameof(Subject)} = ");
        builder.Append((object?)Subject);
        builder.Append($", {nameof(PracticeArea_Id)} = ");
        builder.Append((object?)PracticeArea_Id);
        builder.Append($", {nameof(RateClass_Id)} = ");
        builder.Append((object?)RateClass_Id);
        builder.Append($", {nameof(curo_billabletype)} = ");
        builder.Append((object?)curo_billabletype);
        builder.Append($", {nameof(BillingRecipient_Id)} = ");
        builder.Append((object?)BillingRecipient_Id);
        builder.Append($", {nameof(BillingRecipient_Type)} = ");
        builder.Append((object?)BillingRecipient_Type);
        builder.Append($", {nameof(InsuredParty_Id)} = ");
        builder.Append((object?)InsuredParty_Id);
        builder.Append($", {nameof(InsuredParty_Type)} = ");
        builder.Append((object?)InsuredParty_Type);
        builder.Append($", {nameof(ResponsibleParty_Id)} = ");
        builder.Append((object?)ResponsibleParty_Id);
        builder.Append($", {nameof(ResponsibleParty_Type)} = ");
        builder.Append((object?)ResponsibleParty_Type);
        builder.Append($", {nameof(ResponsibleAttorney_Id)} = ");
        builder.Append((object?)ResponsibleAttorney_Id);
        builder.Append($", {nameof(ResponsibleAttorney_Type)} = ");
        builder.Append((object?)ResponsibleAttorney_Type);
        builder.Append($", {nameof(OriginatingAttorney_Id)} = ");
        builder.Append((object?)OriginatingAttorney_Id);
        builder.Append($", {nameof(OriginatingAttorney_Type)} = ");
        builder.Append((object?)OriginatingAttorney_Type);
        builder.Append($", {nameof(Judge_Id)} = ");
        builder.Append((object?)Judge_Id);
        builder.Append($", {nameof(Judge_Type)} = ");
        builder.Append((object?)Judge_Type);
        builder.Append($", {nameof(Client_Id)} = ");
        builder.Append((object?)Client_Id);
        builder.Append($", {nameof(Client_Type)} = ");
        builder.Append((object?)Client_Type);
        builder.Append($", {nameof(StatusCode_Id)} = ");
        builder.Append((object?)StatusCode_Id);
        builder.Append($", {nameof(StatusCode_Text)} = ");
        builder.Append((object?)StatusCode_Text);
        builder.Append($", {nameof(ClosedAt)} = ");
        builder.Append((object?)ClosedAt);
        return true;
    }

}
