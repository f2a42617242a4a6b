/*
 * Carries the same email message fields as a record derived from JsonBase, shaped for
 * System.Text.Json. The properties are init-only over readonly fields, which the serializer can
 * still fill while deserializing, since it is allowed to use init setters. Only two members carry
 * explicit metadata. Status is pinned to the JSON name "Status", and RelatedToId is read and
 * written through SalesforceIdConverter instead of the default string handling. The other
 * properties take their JSON names from the property name, as adjusted by whatever serializer
 * options the caller passes.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record EmailMessageJsonBase : JsonBase
{
    private readonly string? threadIdentifier;

    private readonly string? messageIdentifier;

    private readonly string? fromName;

    private readonly string? fromAddress;

    private readonly string? validatedFromAddress;

    private readonly string? toAddress;

    private readonly string? ccAddress;

    private readonly string? bccAddress;

    private readonly string? headers;

    /// <summary>
    /// By default System.Text.Json reads this from an ISO 8601 string such as
    /// "2020-01-02T03:04:05+00:00". A JSON null, or a missing property, leaves it null.
    /// </summary>
    private readonly DateTimeOffset? firstOpenedDate;

    private readonly string? subject;
    
    private readonly string? htmlBody;

    private readonly string? textBody;

    private readonly string? status;

    private readonly DateTimeOffset? messageDate;

    private readonly string? relatedToId;

    /// <summary>
    /// A bool that is absent from the JSON keeps its default of false. A JSON null here makes
    /// deserialization throw, because the type is not nullable.
    /// </summary>
    private readonly bool isExternallyVisible;

    private readonly bool incoming;

    public string? ThreadIdentifier
    {
        get
        {
            return this.threadIdentifier;
        }
        init
        {
            this.threadIdentifier = value;
        }
    }

    public string? MessageIdentifier
    {
        get
        {
            return this.messageIdentifier;
        }
        init
        {
            this.messageIdentifier = value;
        }
    }

    public string? FromName
    {
        get
        {
            return this.fromName;
        }
        init
        {
            this.fromName = value;
        }
    }

    public string? FromAddress
    {
        get
        {
            return this.fromAddress;
        }
        init
        {
            this.fromAddress = value;
        }
    }

    public string? ValidatedFromAddress
    {
        get
        {
            return this.validatedFromAddress;
        }
        init
        {
            this.validatedFromAddress = value;
        }
    }

    public string? ToAddress
    {
        get
        {
            return this.toAddress;
        }
        init
        {
            this.toAddress = value;
        }
    }

    public string? CcAddress
    {
        get
        {
            return this.ccAddress;
        }
        init
        {
            this.ccAddress = value;
        }
    }

    public string? BccAddress
    {
        get
        {
            return this.bccAddress;
        }
        init
        {
            this.bccAddress = value;
        }
    }

    public string? Headers
    {
        get
        {
            return this.headers;
        }
        init
        {
            this.headers = value;
        }
    }

    public DateTimeOffset? FirstOpenedDate
    {
        get
        {
            return this.firstOpenedDate;
        }
        init
        {
            this.firstOpenedDate = value;
        }
    }

    public string? Subject
    {
        get
        {
            return this.subject;
        }
        init
        {
            this.subject = value;
        }
    }

    public string? HtmlBody
    {
        get
        {
            return this.htmlBody;
        }
        init
        {
            this.htmlBody = value;
        }
    }

    public string? TextBody
    {
        get
        {
            return this.textBody;
        }
        init
        {
            this.textBody = value;
        }
    }

    /// <summary>
    /// The explicit name overrides any naming policy in the serializer options. This member is
    /// therefore written as "Status" even when a camel-case policy renames the other properties.
    /// </summary>
    [JsonPropertyName("Status")]
    public string? Status
    {
        get
        {
            return this.status;
        }
        init
        {
            this.status = value;
        }
    }

    public DateTimeOffset? MessageDate
    {
        get
        {
            return this.messageDate;
        }
        init
        {
            this.messageDate = value;
        }
    }

    /// <summary>
    /// Values for this member pass through SalesforceIdConverter on both read and write. That
    /// converter's rules, not the default string conversion, decide what string ends up here and
    /// what is emitted.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? RelatedToId
    {
        get
        {
            return this.relatedToId;
        }
        init
        {
            this.relatedToId = value;
        }
    }

    public bool IsExternallyVisible
    {
        get
        {
            return this.isExternallyVisible;
        }
        init
        {
            this.isExternallyVisible = value;
        }
    }

    /// <summary>
    /// As with IsExternallyVisible, a payload without this property produces false.
    /// </summary>
    public bool Incoming
    {
        get
        {
            return this.incoming;
        }
        init
        {
            this.incoming = value;
        }
    }
}
