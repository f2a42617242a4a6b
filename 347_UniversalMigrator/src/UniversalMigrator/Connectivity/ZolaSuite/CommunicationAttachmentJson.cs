/*
 * Defines two immutable records that describe a communication attachment. The base record holds
 * content type, file name, file number, file size and file type, and the blob record adds two
 * string payload fields. Both records write their record members by hand: ToString and
 * PrintMembers build text from Literals constants, and Equals, GetHashCode and the copy
 * constructors each call the base record first and then handle their own properties. A property
 * added to either record has to be added to all of these members to show up in text, hashing,
 * equality and copies.
 */
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.ZolaSuite;

public record CommunicationAttachmentJson : System.Text.Json.JsonRecord<long>, IEquatable<CommunicationAttachmentJson>
{
    public string ContentType { get; init; }

    public string FileName { get; init; }

    public long FileNumber { get; init; }

    public long FileSize { get; init; }

    public string FileType { get; init; }

    #region Debug

    /// <summary>
    /// Takes the display builder returned by the base and adds FileName to its Data part, so the
    /// debugger view shows the file name after what the base contributes.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FileName);
    }


    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(Literals.CommunicationAttachmentJson);
        builder.Append(Literals.RecordToStringStart);
        // PrintMembers here always returns true, so the space before the closing brace is always
        // written, giving the type literal, the start literal, the members, then " }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // Base members come first, and a space separates them from this record's members only when
        // the base reports that it wrote something.
        if (base.PrintMembers(builder))
        {
            builder.Append(Literals.SpaceCharacter);
        }

        // Each field is written as name, equals sign and value, with a comma and space between
        // fields and nothing after the last; a null string appends nothing, which leaves only the
        // name and the equals sign.
        builder.Append(Literals.ContentType);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(ContentType);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.FileName);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(FileName);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.FileNumber);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(FileNumber.ToString());
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.FileSize);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(FileSize.ToString());
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.FileType);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(FileType);
        return true;
    }

    #endregion

    #region Generated Equality: CommunicationAttachmentJson

    public override int GetHashCode()
    {
        // Folds the base hash and then each field in declared order by multiplying the running
        // value by the same constant and adding the field's hash; because order matters, swapping
        // the values of two fields generally changes the result, and null strings hash to zero
        // through the default comparer.
        return (((((base.GetHashCode() * -1521134295) +
                EqualityComparer<string>.Default.GetHashCode(ContentType)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(FileName)) * -1521134295 +
            EqualityComparer<long>.Default.GetHashCode(FileNumber)) * -1521134295 +
            EqualityComparer<long>.Default.GetHashCode(FileSize)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(FileType);
    }

    public virtual bool Equals(CommunicationAttachmentJson other)
    {
        // Reference identity short-circuits; otherwise the base state must match, then each field
        // is compared in order, strings ordinally and case-sensitively, stopping at the first
        // mismatch, and this list must stay in step with GetHashCode.
        return ReferenceEquals(this, other) || base.Equals(other) &&
            EqualityComparer<string>.Default.Equals(ContentType, other.ContentType) &&
            EqualityComparer<string>.Default.Equals(FileName, other.FileName) &&
            EqualityComparer<long>.Default.Equals(FileNumber, other.FileNumber) &&
            EqualityComparer<long>.Default.Equals(FileSize, other.FileSize) &&
            EqualityComparer<string>.Default.Equals(FileType, other.FileType);
    }

    /// <summary>
    /// Used by with-expressions: the base copies its own state first, then each property here is
    /// copied, and a property left out would come through as its default in the copy.
    /// </summary>
    protected CommunicationAttachmentJson(CommunicationAttachmentJson original) : base(original)
    {
        ContentType = original.ContentType;
        FileName = original.FileName;
        FileNumber = original.FileNumber;
        FileSize = original.FileSize;
        FileType = original.FileType;
    }

    public CommunicationAttachmentJson()
    {
    }

    #endregion
}

/// <summary>
/// Adds two string payload fields to the attachment record; every member below delegates to the
/// attachment record first, so the blob's text, hash and equality also cover all inherited fields.
/// </summary>
public record CommunicationAttachmentBlobJson : CommunicationAttachmentJson,
    IEquatable<CommunicationAttachmentBlobJson>
{
    public string AttachmentInBytes { get; init; }

    public string FileAttachment { get; init; }

    #region Debug

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(Literals.CommunicationAttachmentBlobJson);
        builder.Append(Literals.RecordToStringStart);
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // Writes all attachment fields first, then a space, then the two payload fields.
        if (base.PrintMembers(builder))
        {
            builder.Append(Literals.SpaceCharacter);
        }

        builder.Append(Literals.AttachmentInBytes);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(AttachmentInBytes);
        builder.Append(Literals.Comma);
        builder.Append(Literals.SpaceCharacter);
        builder.Append(Literals.FileAttachment);
        builder.Append(Literals.EqualsCharacter);
        builder.Append(FileAttachment);
        return true;
    }

    #endregion

    #region Generated Equality: CommunicationAttachmentBlobJson

    public override int GetHashCode()
    {
        // Starts from the full attachment hash and folds in AttachmentInBytes and then
        // FileAttachment with the same multiply-and-add step.
        return ((base.GetHashCode() *
                -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(AttachmentInBytes)) * -1521134295 +
            EqualityComparer<string>.Default.GetHashCode(
                FileAttachment);
    }

    public virtual bool Equals(CommunicationAttachmentBlobJson other)
    {
        return ReferenceEquals(this, other) || base.Equals(other) &&
            EqualityComparer<string>.Default.Equals(AttachmentInBytes, other.AttachmentInBytes) &&
            EqualityComparer<string>.Default.Equals(FileAttachment, other.FileAttachment);
    }

    /// <summary>
    /// Copies the attachment fields through the base copy constructor before copying the two
    /// payload strings.
    /// </summary>
    protected CommunicationAttachmentBlobJson(CommunicationAttachmentBlobJson original) : base(original)
    {
        AttachmentInBytes = original.AttachmentInBytes;
        FileAttachment = original.FileAttachment;
    }

    public CommunicationAttachmentBlobJson()
    {
    }

    #endregion
}
