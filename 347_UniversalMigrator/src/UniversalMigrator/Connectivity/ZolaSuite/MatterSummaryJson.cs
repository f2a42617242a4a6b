/*
 * Carries the summary fields of a single matter as JSON. Practice area, office, billing type and
 * referral source are numeric ids, while number, status, description, name and dates are text.
 * Through IHasId<long> the matter id serves as the record's identity, and the debugger view shows
 * id, description and number. MatterListItemContainerJson nests one of these as its matterInfo.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Context;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// An auto-generated JSON container for the following schema:
/// MatterSummaryJson
/// </summary>
public record MatterSummaryJson : JsonRecord, IHasId<long>
{
    [JsonPropertyName(@"matterId"), JsonPropertyOrder(0)]
    public long MatterId
    {
        get;
        init;
    }
    [JsonPropertyName(@"matterNumber"), JsonPropertyOrder(1)]
    public string MatterNumber
    {
        get;
        init;
    } = string.Empty;
    /// <summary>
    /// Held as a string here, while MatterStatusJson holds its status id as a long, so matching the
    /// two takes a conversion.
    /// </summary>
    [JsonPropertyName(@"matterStatusId"), JsonPropertyOrder(2)]
    public string MatterStatusId
    {
        get;
        init;
    } = string.Empty;
    [JsonPropertyName(@"matterDescription"), JsonPropertyOrder(3)]
    public string MatterDescription
    {
        get;
        init;
    } = string.Empty;
    [JsonPropertyName(@"matterPracticeAreaId"), JsonPropertyOrder(4)]
    public long MatterPracticeAreaId
    {
        get;
        init;
    }
    [JsonPropertyName(@"matterOfficeId"), JsonPropertyOrder(5)]
    public long MatterOfficeId
    {
        get;
        init;
    }
    [JsonPropertyName(@"matterBillingType"), JsonPropertyOrder(6)]
    public long MatterBillingType
    {
        get;
        init;
    }
    [JsonPropertyName(@"matterReferralSourceId"), JsonPropertyOrder(7)]
    public long MatterReferralSourceId
    {
        get;
        init;
    }
    [JsonPropertyName(@"matterName"), JsonPropertyOrder(8)]
    public string MatterName
    {
        get;
        init;
    } = string.Empty;
    /// <summary>
    /// The three dates stay as raw strings with no parsing here, and a missing key leaves an empty
    /// string rather than a date.
    /// </summary>
    [JsonPropertyName(@"matterOpenDate"), JsonPropertyOrder(9)]
    public string MatterOpenDateString
    {
        get;
        init;
    } = string.Empty;
    [JsonPropertyName(@"matterClosedDate"), JsonPropertyOrder(10)]
    public string MatterClosedDateString
    {
        get;
        init;
    } = string.Empty;
    [JsonPropertyName(@"matterSolDate"), JsonPropertyOrder(11)]
    public string MatterSolDateString
    {
        get;
        init;
    } = string.Empty;
    /// <summary>
    /// Explicit implementation, so Id is reachable only through an IHasId&lt;long&gt; reference and
    /// always equals MatterId.
    /// </summary>
    long IHasId<long>.Id => MatterId;
    /// <summary>
    /// The id slot shows MatterId, the data slot the description, and the postfix the matter
    /// number.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
        Id.Add(value: MatterId).
        Data.Add(value: MatterDescription).
        Postfix.Add(value: MatterNumber);
    public MatterSummaryJson() : base() { }
}
