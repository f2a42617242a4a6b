/*
 * Represents one link between an email message and a related record or address, as an immutable
 * JSON-bound record derived from JsonBase. All four values are init-only and stay null when
 * absent.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record EmailMessageRelationJsonBase : JsonBase
{
    private readonly string? emailMessageId;

    private readonly string? relationAddress;

    private readonly string? relationId;

    private readonly string? relationType;

    public string? EmailMessageId
    {
        get
        {
            return this.emailMessageId;
        }
        init
        {
            this.emailMessageId = value;
        }
    }

    public string? RelationAddress
    {
        get
        {
            return this.relationAddress;
        }
        init
        {
            this.relationAddress = value;
        }
    }

    /// <summary>
    /// Converted through SalesforceIdConverter in both directions, the same way as RelatedToId on
    /// the message record.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? RelationId
    {
        get
        {
            return this.relationId;
        }
        init
        {
            this.relationId = value;
        }
    }

    /// <summary>
    /// Fixed to the JSON name "RelationType" whatever naming policy is in force.
    /// </summary>
    [JsonPropertyName("RelationType")]
    public string? RelationType
    {
        get
        {
            return this.relationType;
        }
        init
        {
            this.relationType = value;
        }
    }
}
