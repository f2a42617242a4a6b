/*
 * Holds an email message's fields as an immutable record derived from CommandBase. Every value is
 * set once, through an object initializer or a with-expression, and is fixed after that. Each
 * property is an init-only accessor over a private readonly field, so nothing rewrites the data
 * once construction finishes. Because it is a record, equality compares these fields along with
 * whatever CommandBase contributes. A with-expression yields a changed copy and leaves the
 * original untouched. Unassigned strings and dates stay null, and the two flags start as false.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record EmailMessageCommandBase : CommandBase
{
    /// <summary>
    /// Readonly backing fields can only be written while the instance is being built. The init
    /// accessors below run in that window, which is why they may assign them.
    /// </summary>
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
    /// Null means no date was supplied. DateTimeOffset keeps the UTC offset together with the
    /// instant, so two values taken in different zones still compare by the same moment.
    /// </summary>
    private readonly DateTimeOffset? firstOpenedDate;

    private readonly string? subject;
    
    private readonly string? htmlBody;

    private readonly string? textBody;

    private readonly string? status;

    private readonly DateTimeOffset? messageDate;

    private readonly string? relatedToId;

    /// <summary>
    /// Not nullable. When the initializer leaves it out, the field holds false, and an omitted
    /// value cannot be told apart from an explicit false.
    /// </summary>
    private readonly bool isExternallyVisible;

    private readonly bool incoming;

    public string? ThreadIdentifier
    {
        get
        {
            return this.threadIdentifier;
        }
        // An init accessor works only inside an object initializer, a with-expression or a
        // constructor. Later assignment fails to compile, which keeps the record immutable.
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

    /// <summary>
    /// Like FirstOpenedDate, this stays null unless a caller supplies a value.
    /// </summary>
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
    /// As with IsExternallyVisible, a caller that never sets this gets false.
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
