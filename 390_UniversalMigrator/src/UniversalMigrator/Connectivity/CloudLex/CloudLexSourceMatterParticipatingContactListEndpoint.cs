/*
 * Defines the shapes for deserializing a matter's participating contacts: one record holds the
 * matter id and one nullable contact array per participant role, and a contact record carries only
 * its identifier. A role array stays null when its role is absent, so callers must check HasValue
 * before iterating it.
 */
namespace UniversalMigrator.Connectivity.CloudLex;

public record MatterParticipatingContactListViaTemplateJson : JsonRecord
{
    public long? Matter_Id { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Defendant { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Insurance_Adjuster { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Insurance_Provider { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Insured_Party { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Lien_Adjuster { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Lien_Holder { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Lien_Insurance_Provider { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? MedicalBills_Service_Provider { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? OParty { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Physician { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Plaintiff { get; init; }

    public ImmutableArray<MatterParticipantJsonContact>? Service_Provider { get; init; }
}

public record MatterParticipantJsonContact : JsonRecord, IHasId<long>
{
    /// <summary>
    /// The identifier comes from the "contactid" JSON property and is read through
    /// LongParseJsonConverter instead of the default number handling.
    /// </summary>
    [JsonPropertyName("contactid")]
    [JsonConverter(typeof(LongParseJsonConverter))]
    public long Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id);
}
