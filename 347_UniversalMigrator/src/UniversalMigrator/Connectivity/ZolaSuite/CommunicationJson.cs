/*
 * Holds one communication record as it is read from and written to JSON, together with a static
 * class that exposes communication type names taken from shared constants. The record's init-only
 * properties are filled by the deserializer or an object initializer and cannot change afterwards,
 * while the generic base carries the key and its own members. Text output runs from ToString into
 * PrintMembers, which goes to the base before listing this record's properties. Equality, hashing
 * and the protected copy constructor used by with-expressions each list the base plus every
 * property, so all of them must name the same properties.
 */
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// Type names a communication's TypeId can be matched against; the values come from shared
/// constants so they stay in step with the rest of the service.
/// </summary>
public static class CommunicationJsonTypes
{
    /// <summary>
    /// Each name is read from the shared constants once, when the class is first touched; the
    /// getter-only property then returns that same string on every call.
    /// </summary>
    public static string PhoneCall { get; } = Constants.Constants.Phone;

    public static string Email { get; } = Constants.Constants.Email;

    public static string Email7 { get; } = Constants.Constants.Email7;
}

/// <summary>
/// One communication, such as an email or a phone call, as exchanged in JSON, keyed by a long id
/// through the base record.
/// </summary>
public record CommunicationJson : System.Text.Json.JsonRecord<long>, IEquatable<CommunicationJson>
{
    /// <summary>
    /// Strings have no initializer, so any field absent from the JSON stays null rather than empty,
    /// and code reading these properties must allow for null.
    /// </summary>
    public string From { get; init; }

    public string To { get; init; }

    public string EmailAddress { get; init; }

    public string Folder { get; init; }

    public string UniqueId { get; init; }

    /// <summary>
    /// Nothing in this record checks TypeId against the names in CommunicationJsonTypes, so an
    /// unrecognised kind still deserializes and is kept as given.
    /// </summary>
    public string TypeId { get; init; }

    /// <summary>
    /// Date is read and written by the epoch converter rather than as ISO text, so the JSON holds a
    /// number.
    /// </summary>
    [JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
    public DateTimeOffset Date { get; init; }

    public string FromEmailAddress { get; init; }

    public string ToEmailAddress { get; init; }

    public string ToCCEmailAddress { get; init; }

    public string ToBCCEmailAddress { get; init; }

    public string Subject { get; init; }

    public string Body { get; init; }

    public string Message { get; init; }

    /// <summary>
    /// Ids are plain longs, so an id missing from the JSON reads as 0 and cannot be told apart from
    /// an explicit 0.
    /// </summary>
    public long FirmId { get; init; }

    public long UserId { get; init; }

    public long MatterId { get; init; }

    public string MessageId { get; init; }

    public string ConversationId { get; init; }

    /// <summary>
    /// AttachmentCount is stored on its own, and nothing here keeps it in step with what
    /// Attachments holds.
    /// </summary>
    public long AttachmentCount { get; init; }

    /// <summary>
    /// Tags and Attachments are untyped, so their shape depends on whatever the deserializer
    /// produced.
    /// </summary>
    public object Tags { get; init; }

    public object Attachments { get; init; }

    #region Debug

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        // Only the subject is added to the debugger summary; phone calls with no subject show just
        // the base part.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }


    /// <summary>
    /// Builds the text form by hand: the type-name literal, the opening literal, the member list
    /// from PrintMembers, then a space and a closing brace.
    /// </summary>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(Literals.CommunicationJson);
        builder.Append(Literals.RecordToStringStart);
        // PrintMembers below returns true in every case, so the space before the closing brace is
        // always written.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Base members come first, and the separator after them is added only when the base reports it
    /// wrote something, so the list never opens with a stray space.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Literals.SpaceCharacter);
        }

        // Each property is written as its name literal, the equals literal and the value, in
        // declaration order, with a comma and a space between pairs and none after the last.
        builder.Append(Literals.From);
        builder.Append(Literals.EqualsCharacter);
        // Appending a null string adds nothing, so a null From prints the same as an empty one:
        // the name and the equals literal with no value after them.
        builder.Append(From);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.To);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(To);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.EmailAddress);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(EmailAddress);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.Folder);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(Folder);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.UniqueId);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(UniqueId);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.TypeId);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(TypeId);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        // Date is printed through DateTimeOffset.ToString and not through the epoch converter, so
        // the text form shows a calendar date while the JSON holds a number.
        builder.Append(Literals.Date);
        builder.Append(Literals.EqualsCharacter);
        // DateTimeOffset.ToString uses the current culture, so the printed date differs from
        // machine to machine.
        builder.Append(Date.ToString());
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.FromEmailAddress);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(FromEmailAddress);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.ToEmailAddress);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(ToEmailAddress);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.ToCCEmailAddress);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(ToCCEmailAddress);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.ToBCCEmailAddress);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(ToBCCEmailAddress);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.Subject);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(Subject);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.Body);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(Body);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.Message);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(Message);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.FirmId);
        builder.Append(Literals.EqualsCharacter);
        // Longs are formatted with the current culture as well, which affects only how the sign of
        // a negative id is written.
        builder.Append(FirmId.ToString());
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.UserId);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(UserId.ToString());
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.MatterId);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(MatterId.ToString());
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.MessageId);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(MessageId);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.ConversationId);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(ConversationId);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.AttachmentCount);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(AttachmentCount.ToString());
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.Tags);
        builder.Append(Literals.EqualsCharacter);
        // For an object value StringBuilder appends its ToString result, which for a deserialized
        // JSON element is its text and for other types may be just the type name.
        builder.Append(Tags);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.Attachments);
        builder.Append(Literals.EqualsCharacter);
        // Attachments is the last pair, so no comma follows it; the true result is what makes
        // ToString add its closing space.
        builder.Append(Attachments);
        return true;
    }

    #endregion

    #region Generated Equality: CommunicationJson

    /// <summary>
    /// A null string hashes to 0 through the default comparer, and under the default unchecked
    /// context each product wraps instead of throwing. Because each field is weighted by its
    /// position in the chain, swapping the From and To values usually changes the hash even though
    /// the same two strings are involved.
    /// </summary>
    public override int GetHashCode()
    {
        // Twenty-two fields fold into the hash in declaration order; adding or moving a property
        // must change this chain and Equals together, or equal records may hash differently.
        return ((((((((((((((((((((((base.GetHashCode() *
                    -1521134295) +
                EqualityComparer<string>.Default.GetHashCode(From)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(To)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(EmailAddress)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(Folder)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(UniqueId)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(TypeId)) * -1521134295 +
            EqualityComparer<DateTimeOffset>.Default.GetHashCode(Date)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(FromEmailAddress)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(ToEmailAddress)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(ToCCEmailAddress)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(ToBCCEmailAddress)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(Subject)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(Body)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(Message)) * -1521134295 +
            EqualityComparer<long>.Default.GetHashCode(FirmId)) * -1521134295 +
            EqualityComparer<long>.Default.GetHashCode(UserId)) * -1521134295 +
            EqualityComparer<long>.Default.GetHashCode(MatterId)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(MessageId)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(ConversationId)) * -1521134295 +
            EqualityComparer<long>.Default.GetHashCode(AttachmentCount)) * -1521134295 +
            EqualityComparer<object>.Default.GetHashCode(Tags)) * -1521134295 +
            EqualityComparer<object>.Default.GetHashCode(Attachments);
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, the result is true for the same instance, or when
    /// the base matches and every field matches, with evaluation stopping at the first mismatch.
    /// Strings compare ordinally and case-sensitively, so addresses that differ only in letter case
    /// are unequal. Date compares the UTC instant, so 10:00 at +02:00 equals 08:00 at +00:00, and
    /// the hash agrees with this.
    /// </summary>
    public virtual bool Equals(CommunicationJson other)
    {
        // Tags and Attachments compare through object equality, so two records with separately
        // deserialized but identical tag data may still count as unequal when the held type
        // compares by reference.
        return ReferenceEquals(this, other) || base.Equals(other) &&
            EqualityComparer<string>.Default.Equals(From, other.From) &&
            EqualityComparer<string>.Default.Equals(To, other.To) &&
            EqualityComparer<string>.Default.Equals(EmailAddress, other.EmailAddress) &&
            EqualityComparer<string>.Default.Equals(Folder, other.Folder) &&
            EqualityComparer<string>.Default.Equals(UniqueId, other.UniqueId) &&
            EqualityComparer<string>.Default.Equals(TypeId, other.TypeId) &&
            EqualityComparer<DateTimeOffset>.Default.Equals(Date, other.Date) &&
            EqualityComparer<string>.Default.Equals(FromEmailAddress, other.FromEmailAddress) &&
            EqualityComparer<string>.Default.Equals(ToEmailAddress, other.ToEmailAddress) &&
            EqualityComparer<string>.Default.Equals(ToCCEmailAddress, other.ToCCEmailAddress) &&
            EqualityComparer<string>.Default.Equals(ToBCCEmailAddress, other.ToBCCEmailAddress) &&
            EqualityComparer<string>.Default.Equals(Subject, other.Subject) &&
            EqualityComparer<string>.Default.Equals(Body, other.Body) &&
            EqualityComparer<string>.Default.Equals(Message, other.Message) &&
            EqualityComparer<long>.Default.Equals(FirmId, other.FirmId) &&
            EqualityComparer<long>.Default.Equals(UserId, other.UserId) &&
            EqualityComparer<long>.Default.Equals(MatterId, other.MatterId) &&
            EqualityComparer<string>.Default.Equals(MessageId, other.MessageId) &&
            EqualityComparer<string>.Default.Equals(ConversationId, other.ConversationId) &&
            EqualityComparer<long>.Default.Equals(AttachmentCount, other.AttachmentCount) &&
            EqualityComparer<object>.Default.Equals(Tags, other.Tags) &&
            EqualityComparer<object>.Default.Equals(Attachments, other.Attachments);
    }

    /// <summary>
    /// Shallow copy for "with": Tags and Attachments objects are shared between the copy and the
    /// original.
    /// </summary>
    protected CommunicationJson(CommunicationJson original) : base(original)
    {
        // The base constructor has already copied its own members. Any property added to this
        // record must also be assigned here, or a with-expression leaves that property at its
        // default in the copy.
        From = original.From;
        To = original.To;
        EmailAddress = original.EmailAddress;
        Folder = original.Folder;
        UniqueId = original.UniqueId;
        TypeId = original.TypeId;
        Date = original.Date;
        FromEmailAddress = original.FromEmailAddress;
        ToEmailAddress = original.ToEmailAddress;
        ToCCEmailAddress = original.ToCCEmailAddress;
        ToBCCEmailAddress = original.ToBCCEmailAddress;
        Subject = original.Subject;
        Body = original.Body;
        Message = original.Message;
        FirmId = original.FirmId;
        UserId = original.UserId;
        MatterId = original.MatterId;
        MessageId = original.MessageId;
        ConversationId = original.ConversationId;
        AttachmentCount = original.AttachmentCount;
        Tags = original.Tags;
        Attachments = original.Attachments;
    }

    /// <summary>
    /// Declaring the copy constructor removes the implicit parameterless one, so this public
    /// constructor keeps object initializers working. A new instance starts with null strings, zero
    /// ids and a default Date.
    /// </summary>
    public CommunicationJson()
    {
    }

    #endregion
}
