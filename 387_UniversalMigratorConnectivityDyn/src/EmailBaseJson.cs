using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Email activity record read from the CRM web interface; equality, hashing, printing and copying
/// are written out by hand, so every property added here must also be added to each of them.
/// </summary>
public record EmailBaseJson : ActivityPointerJson
{
    public long PriorityCode { get; init; }

    /// <summary>
    /// The lookup id arrives under the underscore-prefixed value name; the matching annotation
    /// below carries the logical name of the table it points to.
    /// </summary>
    [JsonPropertyName("_regardingobjectid_value")]
    public string? Regarding_Id { get; init; }

    [JsonPropertyName("_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Regarding_Type { get; init; }

    [JsonPropertyName("_emailsender_value")]
    public string? Sender_Id { get; init; }

    [JsonPropertyName("_emailsender_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Sender_Type { get; init; }

    /// <summary>
    /// Bound to the JSON name "Sender", so the CLR name Sender_Email never appears in the payload.
    /// </summary>
    [JsonPropertyName("Sender")]
    public string? Sender_Email { get; init; }

    public string? ToRecipients { get; init; }

    [JsonPropertyName("conversationindex")]
    public string? ConversationIndex { get; init; }

    [JsonPropertyName("MessageId")]
    public string? MessageId { get; init; }

    #region Property Machinery

    /// <summary>
    /// Makes records of different derived types compare unequal even when all shared values match.
    /// </summary>
    protected override System.Type EqualityContract => typeof(EmailBaseJson);

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(nameof(EmailBaseJson));
        sb.Append(" { ");
        // PrintMembers here always returns true, so the space before the closing brace is always
        // written.
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base printed something, avoiding a leading comma.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("PriorityCode = ");
        builder.Append(PriorityCode.ToString());
        builder.Append(", Regarding_Id = ");
        // The cast to object makes a null value print as nothing instead of choosing the string
        // overload.
        builder.Append((object?)Regarding_Id);
        builder.Append(", Regarding_Type = ");
        builder.Append((object?)Regarding_Type);
        builder.Append(", Sender_Id = ");
        builder.Append((object?)Sender_Id);
        builder.Append(", Sender_Type = ");
        builder.Append((object?)Sender_Type);
        builder.Append(", Sender_Email = ");
        builder.Append((object?)Sender_Email);
        builder.Append(", ToRecipients = ");
        builder.Append((object?)ToRecipients);
        builder.Append(", ConversationIndex = ");
        builder.Append((object?)ConversationIndex);
        builder.Append(", MessageId = ");
        builder.Append((object?)MessageId);
        return true;
    }

    /// <summary>
    /// HashCode.Combine takes at most eight values, so the first four are folded into one inner
    /// hash to fit all ten.
    /// </summary>
    public override int GetHashCode()
        => HashCode.Combine(
            HashCode.Combine(
                base.GetHashCode(),
                PriorityCode,
                Regarding_Id,
                Regarding_Type
            ), ConversationIndex, MessageId,
            Sender_Id,
            Sender_Type,
            Sender_Email,
            ToRecipients
        );

    /// <summary>
    /// Compares two EmailBaseJson instances for equality.
    /// </summary>
    /// <remarks>
    /// Two EmailBaseJson instances are considered equal if the base class instances are equal
    /// and their  <see cref="Regarding_Id" />, <see cref="Regarding_Type" />, <see cref="ConversationIndex" />,
    /// <see cref="PriorityCode" />, <see cref="MessageId" />, <see cref="Sender_Id" />, <see cref="Sender_Type" />,
    /// <see cref="Sender_Email" />, and <see cref="ToRecipients" /> properties are equal.
    /// </remarks>
    /// <param name="other">
    /// The <see cref="EmailBaseJson" /> instance to compare with the current instance.
    /// </param>
    /// <returns>
    /// true if the current instance is equal to the specified <paramref name="other" /> instance;
    /// otherwise, false.
    /// </returns>
    public virtual bool Equals(EmailBaseJson? other)
        => ((object)this == other || (base.Equals(other) && EqualityComparer<long>.Default.Equals(PriorityCode, other.PriorityCode)
        && EqualityComparer<string?>.Default.Equals(Regarding_Id, other.Regarding_Id)
            && EqualityComparer<string?>.Default.Equals(Regarding_Type, other.Regarding_Type)
            && EqualityComparer<string?>.Default.Equals(Sender_Id, other.Sender_Id)
            && EqualityComparer<string?>.Default.Equals(Sender_Type, other.Sender_Type)
            && EqualityComparer<string?>.Default.Equals(Sender_Email, other.Sender_Email)
            && EqualityComparer<string?>.Default.Equals(ToRecipients, other.ToRecipients)
            && EqualityComparer<string?>.Default.Equals(ConversationIndex, other.ConversationIndex)
            && EqualityComparer<string?>.Default.Equals(MessageId, other.MessageId)));

    /// <summary>
    /// Initializes a new instance of the <see cref="EmailBaseJson" /> class that is a copy of the specified instance,
    /// preserving the base class members.
    /// </summary>
    /// <remarks>
    /// Only the member fields, <see cref="PriorityCode" />, <see cref="Regarding_Id" />,
    /// <see cref="Regarding_Type" />, <see cref="Sender_Id" />, <see cref="Sender_Type" />, <see cref="Sender_Email" />,
    /// <see cref="ToRecipients" />, <see cref="ConversationIndex" />, and <see cref="MessageId" /> are copied.
    /// The <see cref="ActivityPointerJson" /> constructor is used to copy the base class members.
    /// </remarks>
    /// <param name="original">
    /// The instance to copy. This parameter cannot be null.
    /// </param>
    protected EmailBaseJson(EmailBaseJson original)
        : base(original)
    {
        // Copy constructor used by with-expressions; it copies references, so the new record
        // shares the same string instances.
        PriorityCode = original.PriorityCode;
        Regarding_Id = original.Regarding_Id;
        Regarding_Type = original.Regarding_Type;
        Sender_Id = original.Sender_Id;
        Sender_Type = original.Sender_Type;
        Sender_Email = original.Sender_Email;
        ToRecipients = original.ToRecipients;
        ConversationIndex = original.ConversationIndex;
        MessageId = original.MessageId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EmailBaseJson" /> class with default values.
    /// </summary>
    public EmailBaseJson()
    {
    }
    #endregion
}
