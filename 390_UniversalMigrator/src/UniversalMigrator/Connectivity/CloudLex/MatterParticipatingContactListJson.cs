/*
 * The parties of one matter grouped by role: defendants, plaintiffs, insurance entries and other
 * parties. Each list may be null, and Matter_Id is filled in by the endpoint.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

public record MatterParticipatingContactListJson : JsonRecord
{
    public long? Matter_Id { get; init; }
    public ImmutableArray<ContactRefJson>? Defendants { get; init; }
    public ImmutableArray<ContactRefJson>? Plaintiffs { get; init; }
    public ImmutableArray<MatterParticipatingContactListJsonInsurance>? Insurance { get; init; }
    public ImmutableArray<MatterParticipatingContactListJsonOtherParty>?OtherParties { get; init; }
}
