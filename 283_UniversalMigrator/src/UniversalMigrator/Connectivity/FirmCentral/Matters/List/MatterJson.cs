/*
 * Holds one matter as System.Text.Json reads it: each property binds to the JSON key named in its
 * attribute, and unknown-shape fields stay loosely typed. The three list properties start empty,
 * so code that walks them works even when the key is absent. Its debugger display adds the
 * matter's Id and ShortName to whatever the base record already shows.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.List;

/// <summary>
///  Matter model from the FirmCentral matter list
/// </summary>
public record MatterJson() : JsonBase, IHasId<string>
{
    /// <summary>
    /// Null whenever the payload omits the key or sends null, so callers must check it before using
    /// it as a key.
    /// </summary>
    [JsonPropertyName("Id")]
    public string? Id { get; init; }

    [JsonPropertyName("ShortName")]
    public string? ShortName { get; init; }

    /// <summary>
    /// Typed as object, so System.Text.Json fills it with a JsonElement holding the raw value,
    /// whatever its shape; the other object-typed properties below work the same way.
    /// </summary>
    [JsonPropertyName("FullName")]
    public object? FullName { get; init; }

    [JsonPropertyName("MatterNumber")]
    public string? MatterNumber { get; init; }

    [JsonPropertyName("MatterStatus")]
    public MatterStatus? MatterStatus { get; init; }

    /// <summary>
    /// DateTimeOffset parsing expects ISO 8601 text such as "2021-03-04T00:00:00+00:00"; any other
    /// format makes deserialization throw rather than yield null.
    /// </summary>
    [JsonPropertyName("StartDate")]
    public DateTimeOffset? StartDate { get; init; }

    [JsonPropertyName("ClosedDate")]
    public DateTimeOffset? ClosedDate { get; init; }

    [JsonPropertyName("CaseType")]
    public string? CaseType { get; init; }

    [JsonPropertyName("PracticeArea")]
    public string? PracticeArea { get; init; }

    [JsonPropertyName("Description")]
    public string? Description { get; init; }

    [JsonPropertyName("ClientContactId")]
    public string? ClientContactId { get; init; }

    [JsonPropertyName("ClientName")]
    public string? ClientName { get; init; }

    [JsonPropertyName("ClientId")]
    public string? ClientId { get; init; }

    [JsonPropertyName("LegacyClientId")]
    public string? LegacyClientId { get; init; }

    [JsonPropertyName("ClientDetail")]
    public ClientDetailJson? ClientDetail { get; init; }

    [JsonPropertyName("ClientGroupDetail")]
    public ClientGroupDetailJson? ClientGroupDetail { get; init; }

    [JsonPropertyName("OpenedDate")]
    public DateTimeOffset? OpenedDate { get; init; }

    [JsonPropertyName("ReopenDate")]
    public object? ReopenDate { get; init; }

    /// <summary>
    /// The empty default survives only when the key is missing; each element arrives as a
    /// JsonElement or null, since the element type is object.
    /// </summary>
    [JsonPropertyName("MatterParticipants")]
    public ImmutableList<object?> MatterParticipants { get; init; } = [];

    /// <summary>
    /// Read as its own value and not computed from MatterParticipants, so the two can disagree.
    /// </summary>
    [JsonPropertyName("TotalParticipantCount")]
    public long? TotalParticipantCount { get; init; }

    /// <summary>
    /// Defaults to empty so a payload without this key still gives a list to enumerate.
    /// </summary>
    [JsonPropertyName("RelatedIdentities")]
    public ImmutableList<RelatedIdentityJson> RelatedIdentities { get; init; } = [];

    [JsonPropertyName("CustomFieldData")]
    public ImmutableList<CustomFieldDatumJson> CustomFieldData { get; init; } = [];

    [JsonPropertyName("LegacyMatterId")]
    public string? LegacyMatterId { get; init; }

    [JsonPropertyName("CaseNumber")]
    public string? CaseNumber { get; init; }

    [JsonPropertyName("CourtOrJurisdiction")]
    public string? CourtOrJurisdiction { get; init; }

    [JsonPropertyName("Budget")]
    public object? Budget { get; init; }

    [JsonPropertyName("CreatedBy")]
    public string? CreatedBy { get; init; }

    [JsonPropertyName("OpenedBy")]
    public string? OpenedBy { get; init; }

    [JsonPropertyName("ArchivedBy")]
    public object? ArchivedBy { get; init; }

    [JsonPropertyName("ClosedBy")]
    public object? ClosedBy { get; init; }

    [JsonPropertyName("ArchivedDate")]
    public object? ArchivedDate { get; init; }

    [JsonPropertyName("CreateDate")]
    public DateTimeOffset? CreateDate { get; init; }

    [JsonPropertyName("ModifiedDate")]
    public DateTimeOffset? ModifiedDate { get; init; }

    [JsonPropertyName("CountryCode")]
    public object? CountryCode { get; init; }

    [JsonPropertyName("BillingType")]
    public string? BillingType { get; init; }

    [JsonPropertyName("PracticeGroup")]
    public object? PracticeGroup { get; init; }

    [JsonPropertyName("OrganizationalUnit")]
    public object? OrganizationalUnit { get; init; }

    [JsonPropertyName("SubstantiveLaw")]
    public object? SubstantiveLaw { get; init; }

    [JsonPropertyName("Notes")]
    public string? Notes { get; init; }

    [JsonPropertyName("OriginatingSystem")]
    public string? OriginatingSystem { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base builder runs first, then the Id and ShortName are appended; for Id "m1" and
        // ShortName "Lease", both strings appear after the base output.
        return base.GetDebuggerDisplayBuilder(Builder)
          .Id.Add(this.Id)
          .Data.Add(this.ShortName);
    }
}
