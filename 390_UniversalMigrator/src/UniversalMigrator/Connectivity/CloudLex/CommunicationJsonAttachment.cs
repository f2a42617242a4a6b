/*
 * Holds the metadata of one attachment nested in a mail message: ids, document extension, name and
 * URI. Its equality, hashing, text output and copy constructor are written out property by
 * property. A new property must be added to each of them, or comparisons, hashes, ToString and
 * with-copies will ignore it.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record CommunicationJsonAttachment : JsonRecord
{
    /// <summary>
    /// base.Equals compares this value, so a derived record type never equals a plain attachment.
    /// </summary>
    protected override Type EqualityContract => typeof(CommunicationJsonAttachment);

    public long? Attachment_Id { init; get; }

    public long? Doc_Id { init; get; }

    public string? Doc_Extension { init; get; }

    public string? Doc_Name { init; get; }

    public string? Doc_Uri { init; get; }

    /// <summary>
    /// The debugger display adds only the document name to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(this.Doc_Name)
        ;

    public override string ToString()
    {
#pragma warning disable CA1305

        StringBuilder Builder = new();

        Builder.Append("CommunicationJsonAttachment");

        Builder.Append(" { ");

        // PrintMembers here always returns true, so a space always precedes the closing brace.
        if (PrintMembers(Builder))

            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();

#pragma warning restore CA1305
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))

            builder.Append(", ");

        builder.Append("Attachment_Id = ");

        // A missing id prints as an empty value, because Nullable ToString returns an empty
        // string.
        builder.Append(Attachment_Id.ToString());

        builder.Append(", ");

        builder.Append("Doc_Id = ");

        builder.Append(Doc_Id.ToString());

        builder.Append(", ");

        builder.Append("Doc_Extension = ");

        // Append(object) writes nothing for a null string.
        builder.Append((object?)Doc_Extension);

        builder.Append(", ");

        builder.Append("Doc_Name = ");

        builder.Append((object?)Doc_Name);

        builder.Append(", ");

        builder.Append("Doc_Uri = ");

        builder.Append((object?)Doc_Uri);

        return true;
    }

    /// <summary>
    /// Each step multiplies the running hash by -1521134295 and adds the next property's hash, in
    /// declaration order, starting from the base hash.
    /// </summary>
    public override int GetHashCode() => ((((base.GetHashCode() * -1521134295
        + EqualityComparer<long?>.Default.GetHashCode(this.Attachment_Id)) * -1521134295
        + EqualityComparer<long?>.Default.GetHashCode(this.Doc_Id)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.Doc_Extension)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.Doc_Name)) * -1521134295
        + EqualityComparer<string?>.Default.GetHashCode(this.Doc_Uri)
        ;

    /// <summary>
    /// Same reference, or base.Equals plus all five properties compared with their default
    /// comparers. Strings compare ordinally, so a difference in case makes two attachments unequal.
    /// </summary>
    public virtual bool Equals(CommunicationJsonAttachment? other) => (object)this == other || base.Equals(other)
        && EqualityComparer<long?>.Default.Equals(this.Attachment_Id, other.Attachment_Id)
        && EqualityComparer<long?>.Default.Equals(this.Doc_Id, other.Doc_Id)
        && EqualityComparer<string?>.Default.Equals(this.Doc_Extension, other.Doc_Extension)
        && EqualityComparer<string?>.Default.Equals(this.Doc_Name, other.Doc_Name)
        && EqualityComparer<string?>.Default.Equals(this.Doc_Uri, other.Doc_Uri)
        ;

    /// <summary>
    /// Used by with-expressions. Each of the five properties must be copied here, or it resets in
    /// the copy.
    /// </summary>
    protected CommunicationJsonAttachment(CommunicationJsonAttachment original) : base(original)
    {
        this.Attachment_Id = original.Attachment_Id;
        this.Doc_Id = original.Doc_Id;
        this.Doc_Extension = original.Doc_Extension;
        this.Doc_Name = original.Doc_Name;
        this.Doc_Uri = original.Doc_Uri;
    }

    /// <summary>
    /// Lets the JSON serializer create an empty instance and then fill the init properties.
    /// </summary>
    public CommunicationJsonAttachment() : base()
    {
    }
}
