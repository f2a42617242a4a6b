/*
 * Holds one mail message as CommunicationEndpoint deserializes it, with sender fields, recipient,
 * CC, BCC and attachment arrays, and an optional matter. Equality, hashing, text output and the
 * copy constructor are written out property by property. A property added to the record must
 * therefore be added to all four, or it is left out of comparisons, hashes and ToString, and it
 * resets to its default in with-expression copies. The message's identity for IHasId<long> is
 * Mail_Msg_Id.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record CommunicationJson : JsonRecord, IHasId<long>
{
    /// <summary>
    /// Record equality in base.Equals compares this value, so an instance of a derived record type
    /// never equals a plain CommunicationJson.
    /// </summary>
    protected override Type EqualityContract => typeof(CommunicationJson);

    public long Mail_Msg_Id { init; get; }

    /// <summary>
    /// Explicit implementation: the id is reachable only through an IHasId&lt;long&gt; reference,
    /// and it mirrors Mail_Msg_Id.
    /// </summary>
    long IHasId<long>.Id => this.Mail_Msg_Id;

    public long? Mail_Inbox_Id { init; get; }

    public long? Parent_Id { init; get; }

    public string? Subject { init; get; }

    /// <summary>
    /// Both dates are read and written through DateTimeOffsetUnixTimeSecondsJsonConverter instead
    /// of the serializer's default date format.
    /// </summary>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Received_Date { init; get; }

    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Created_Date { init; get; }

    public string? Msg_Body { init; get; }

    public string? From_FName { init; get; }

    public string? From_LName { init; get; }

    public string? From_Mail { init; get; }

    public string? From_Role { init; get; }

    public long? From_Id { init; get; }

    /// <summary>
    /// These arrays are nullable ImmutableArray structs. A missing property stays null, which
    /// differs from an empty array.
    /// </summary>
    public ImmutableArray<CommunicationJsonRecipient>? Recipients { init; get; }

    public ImmutableArray<CommunicationJsonRecipient>? CC_Recipients { init; get; }

    public ImmutableArray<CommunicationJsonRecipient>? BCC_Recipients { init; get; }

    public ImmutableArray<CommunicationJsonAttachment>? Attachments { init; get; }

    public MatterRefJson? Matter { init; get; }

    /// <summary>
    /// The debugger display shows the message id and the subject on top of whatever the base adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(this.Mail_Msg_Id)
        .Data.Add(this.Subject)
        ;

    public override string ToString()
    {
#pragma warning disable CA1305

        StringBuilder Builder = new();

        Builder.Append("CommunicationJson");

        Builder.Append(" { ");

        // PrintMembers here always returns true, so the output ends in " }", e.g.
        // "CommunicationJson { Mail_Msg_Id = 7, ... }".
        if (PrintMembers(Builder))

            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();

#pragma warning restore CA1305
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A separator is written only if the base reported that it printed members of its own.
        if (base.PrintMembers(builder))

            builder.Append(", ");

        builder.Append("Mail_Msg_Id = ");

        builder.Append(Mail_Msg_Id.ToString());

        builder.Append(", ");

        builder.Append("Mail_Inbox_Id = ");

        // Nullable ToString gives an empty string when there is no value, so a missing inbox id
        // prints as "Mail_Inbox_Id = " with nothing after it.
        builder.Append(Mail_Inbox_Id.ToString());

        builder.Append(", ");

        builder.Append("Parent_Id = ");

        builder.Append(Parent_Id.ToString());

        builder.Append(", ");

        builder.Append("Subject = ");

        // The cast selects Append(object), which appends nothing for null. It does not print
        // "null".
        builder.Append((object?)Subject);

        builder.Append(", ");

        builder.Append("Received_Date = ");

        builder.Append(Received_Date.ToString());

        builder.Append(", ");

        builder.Append("Created_Date = ");

        builder.Append(Created_Date.ToString());

        builder.Append(", ");

        builder.Append("Msg_Body = ");

        builder.Append((object?)Msg_Body);

        builder.Append(", ");

        builder.Append("From_FName = ");

        builder.Append((object?)From_FName);

        builder.Append(", ");

        builder.Append("From_LName = ");

        builder.Append((object?)From_LName);

        builder.Append(", ");

        builder.Append("From_Mail = ");

        builder.Append((object?)From_Mail);

        builder.Append(", ");

        builder.Append("From_Role = ");

        builder.Append((object?)From_Role);

        builder.Append(", ");

        builder.Append("From_Id = ");

        builder.Append(From_Id.ToString());

        builder.Append(", ");

        builder.Append("Recipients = ");

        // These calls go through Nullable ToString, which prints nothing for a null array.
        builder.Append(Recipients.ToString());

        builder.Append(", ");

        builder.Append("CC_Recipients = ");

        builder.Append(CC_Recipients.ToString());

        builder.Append(", ");

        builder.Append("BCC_Recipients = ");

        builder.Append(BCC_Recipients.ToString());

        builder.Append(", ");

        builder.Append("Attachments = ");

        builder.Append(Attachments.ToString());

        builder.Append(", ");

        builder.Append("Matter = ");

        builder.Append((object?)Matter);

        // Returning true tells ToString and any derived PrintMembers that members were written.
        return true;
    }

    /// <summary>
    /// Starts from the base hash. For each property in declaration order, it multiplies the running
    /// value by -1521134295 and adds the property's default-comparer hash. ImmutableArray hashes
    /// and compares by its underlying array reference, so two separately deserialized messages with
    /// identical recipients get different hashes.
    /// </summary>
    public override int GetHashCode() => ((((((((((((((((base.GetHashCode() * -1521134295
        + EqualityComparer<long>.Default.GetHashCode(this.Mail_Msg_Id)) * -1521134295
        + EqualityComparer<long?>.Default.GetHashCode(this.Mail_Inbox_Id)) * -1521134295
        + EqualityComparer<long?>.Default.GetHashCode(this.Parent_Id)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.Subject)) * -1521134295
        + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Received_Date)) * -1521134295
        + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Created_Date)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.Msg_Body)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.From_FName)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.From_LName)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.From_Mail)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.From_Role)) * -1521134295
        + EqualityComparer<long?>.Default.GetHashCode(this.From_Id)) * -1521134295
        + EqualityComparer<ImmutableArray<CommunicationJsonRecipient>?>.Default.GetHashCode(this.Recipients)) * -1521134295
        + EqualityComparer<ImmutableArray<CommunicationJsonRecipient>?>.Default.GetHashCode(this.CC_Recipients)) * -1521134295
        + EqualityComparer<ImmutableArray<CommunicationJsonRecipient>?>.Default.GetHashCode(this.BCC_Recipients)) * -1521134295
        + EqualityComparer<ImmutableArray<CommunicationJsonAttachment>?>.Default.GetHashCode(this.Attachments)) * -1521134295
        + EqualityComparer<MatterRefJson?>.Default.GetHashCode(this.Matter)
        ;

    /// <summary>
    /// &amp;&amp; binds tighter than ||. This reads as: the same reference, or base.Equals passes
    /// and every property matches. The ImmutableArray members match only when they share the same
    /// underlying array, not merely equal contents.
    /// </summary>
    public virtual bool Equals(CommunicationJson? other) => (object)this == other || base.Equals(other)
        && EqualityComparer<long>.Default.Equals(this.Mail_Msg_Id, other.Mail_Msg_Id)
        && EqualityComparer<long?>.Default.Equals(this.Mail_Inbox_Id, other.Mail_Inbox_Id)
        && EqualityComparer<long?>.Default.Equals(this.Parent_Id, other.Parent_Id)
        && EqualityComparer<string?>.Default.Equals(this.Subject, other.Subject)
        && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Received_Date, other.Received_Date)
        && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Created_Date, other.Created_Date)
        && EqualityComparer<string?>.Default.Equals(this.Msg_Body, other.Msg_Body)
        && EqualityComparer<string?>.Default.Equals(this.From_FName, other.From_FName)
        && EqualityComparer<string?>.Default.Equals(this.From_LName, other.From_LName)
        && EqualityComparer<string?>.Default.Equals(this.From_Mail, other.From_Mail)
        && EqualityComparer<string?>.Default.Equals(this.From_Role, other.From_Role)
        && EqualityComparer<long?>.Default.Equals(this.From_Id, other.From_Id)
        && EqualityComparer<ImmutableArray<CommunicationJsonRecipient>?>.Default.Equals(this.Recipients, other.Recipients)
        && EqualityComparer<ImmutableArray<CommunicationJsonRecipient>?>.Default.Equals(this.CC_Recipients, other.CC_Recipients)
        && EqualityComparer<ImmutableArray<CommunicationJsonRecipient>?>.Default.Equals(this.BCC_Recipients, other.BCC_Recipients)
        && EqualityComparer<ImmutableArray<CommunicationJsonAttachment>?>.Default.Equals(this.Attachments, other.Attachments)
        && EqualityComparer<MatterRefJson?>.Default.Equals(this.Matter, other.Matter)
        ;

    /// <summary>
    /// with-expressions build copies through this constructor. The arrays are structs and are
    /// copied as values, which share the same underlying storage.
    /// </summary>
    protected CommunicationJson(CommunicationJson original) : base(original)
    {
        this.Mail_Msg_Id = original.Mail_Msg_Id;
        this.Mail_Inbox_Id = original.Mail_Inbox_Id;
        this.Parent_Id = original.Parent_Id;
        this.Subject = original.Subject;
        this.Received_Date = original.Received_Date;
        this.Created_Date = original.Created_Date;
        this.Msg_Body = original.Msg_Body;
        this.From_FName = original.From_FName;
        this.From_LName = original.From_LName;
        this.From_Mail = original.From_Mail;
        this.From_Role = original.From_Role;
        this.From_Id = original.From_Id;
        this.Recipients = original.Recipients;
        this.CC_Recipients = original.CC_Recipients;
        this.BCC_Recipients = original.BCC_Recipients;
        this.Attachments = original.Attachments;
        this.Matter = original.Matter;
    }

    /// <summary>
    /// The public parameterless constructor lets System.Text.Json create instances and then set the
    /// init properties.
    /// </summary>
    public CommunicationJson() : base()
    {
    }
}
