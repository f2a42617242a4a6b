using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// Represents the attributes of a document comment JSON API resource.
/// </summary>
public record DocumentCommentJsonAttributes : JsonAttributes,
                                              IEquatable<DocumentCommentJsonAttributes> {
    /// <summary>
    /// Gets the resource ID.
    /// </summary>
    /// <returns>The resource ID.</returns>
    public string? Resource_Id { get; init; }

    /// <summary>
    /// Gets the comment HTML content.
    /// </summary>
    /// <returns>The content in HTML.</returns>
    public string? Comment_Html { get; init; }

    /// <summary>
    /// Gets the list of child commentations.
    /// </summary>
    /// <returns>The list of child comments.</returns>
    public ImmutableArray<DocumentCommentJsonAttributesChildren>? Children { get; init; }

    /// <summary>
    /// Gets the ID of the user who commented the comment.
    /// </summary>
    /// <returns>The ID of the user.</returns>
    public string? Commented_By_ZuId { get; init; }

    /// <summary>
    /// Gets the ID of the user who modified the comment.
    /// </summary>
    /// <returns>The ID of the user.</returns>
    public string? Modified_By_ZuId { get; init; }

    /// <summary>
    /// Gets the date and time when the comment was created, formatted in milliseconds.
    /// </summary>
    /// <returns>The creation date and time.</returns>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
    public DateTimeOffset? Created_Time_In_Millis { get; init; }

    /// <summary>
    /// Gets the date and time when the comment was modified, formatted in milliseconds.
    /// </summary>
    /// <returns>The modification date and time.</returns>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
    public DateTimeOffset? Modified_Time_In_Millis { get; init; }

#pragma warning disable CA1307

    /// <summary>
    /// Returns the string that appears in the Visual Studio debugger watch window.
    /// </summary>
    /// <returns>The text that appears in the Visual Studio debugger watch window.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Comment_Html);

    /// <summary>
    /// Returns a <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.
    /// </summary>
    /// <returns>A <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.</returns>
    public override string ToString() {
        // The text has the form "<type label> <open brace> members }", the same shape as a
        // compiler-generated record ToString, except that the type label and brace come from
        // resource strings instead of literals.
        var Result = new StringBuilder();
        // This uses a localized resource label in place of the runtime type name, so a derived
        // record that does not override ToString still prints this label.
        _ = Result.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributes.EqualityContract);
        _ = Result.Append(Connectivity.Resources.OpenBrace);
        // PrintMembers in this record always returns true, so a space is always written before the
        // closing brace, even when every member is null.
        if (PrintMembers(Result)) _ = Result.Append(' ');
        // The closing brace is a literal character while the opening brace is a resource string,
        // so changing the open-brace resource does not change the closing side.
        _ = Result.Append('}');
        return Result.ToString();
    }

    /// <summary>
    /// Adds the contents of Builder to the end.
    /// </summary>
    /// <param name="builder">The string builder.</param>
    /// <returns> <see langword="true" /> if there are more members; otherwise, <see langword="false" />.</returns>
    protected override bool PrintMembers(StringBuilder builder) {
        // The separator is written only when the base record reports that it printed something, so
        // no separator precedes the first member of this record.
        if (base.PrintMembers(builder)) _ = builder.Append(Connectivity.Resources.UnnamedArgumentBuffer);
        // Each member is written as a resource label followed by its value. The label resources
        // are expected to carry their own name text and separators, because nothing else is
        // inserted between the pairs.
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributes.Resource_Id);
        // StringBuilder.Append writes nothing for a null string, so a missing Resource_Id shows as
        // a label with no value after it.
        _ = builder.Append(Resource_Id);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributes.Comment_Html);
        _ = builder.Append(Comment_Html);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributes.Children);
        // A nullable ImmutableArray is appended through its object form, so this prints the type
        // name of the array wrapper, not the child comments. Null prints nothing.
        _ = builder.Append(Children);
        // These labels are taken from the DocumentCommentJsonAttributesChildren resource group,
        // not from this type's group, so editing those resources changes both records' output.
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Commented_By_ZuId);
        _ = builder.Append(Commented_By_ZuId);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Modified_By_ZuId);
        _ = builder.Append(Modified_By_ZuId);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Created_Time_In_Millis);
        // A null timestamp prints nothing. A present one prints in the current culture's
        // DateTimeOffset format, not as the raw millisecond number read from JSON.
        _ = builder.Append(Created_Time_In_Millis);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Modified_Time_In_Millis);
        _ = builder.Append(Modified_Time_In_Millis);
        // This always returns true, which makes ToString add the trailing space and makes a
        // derived PrintMembers add its separator.
        return true;
    }
#pragma warning restore CA1307

    /// <summary>
    /// Serves as the default hash function.
    /// </summary>
    /// <returns>A hash code for the current object.</returns>
    public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295 +
                                               EqualityComparer<string?>.Default.GetHashCode(Resource_Id)) * -1521134295 +
                                              EqualityComparer<string?>.Default.GetHashCode(Comment_Html)) * -1521134295 +
                                             EqualityComparer<ImmutableArray<DocumentCommentJsonAttributesChildren>?>.Default
                                               .GetHashCode(Children)) * -1521134295 +
                                            EqualityComparer<string?>.Default.GetHashCode(Commented_By_ZuId)) * -1521134295 +
                                           EqualityComparer<string?>.Default.GetHashCode(Modified_By_ZuId)) * -1521134295 +
                                          EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created_Time_In_Millis)) *
                                         -1521134295 +
                                         EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Modified_Time_In_Millis);

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns> <see langword="true" /> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <see langword="false" />.</returns>
    public virtual bool Equals(DocumentCommentJsonAttributes? other) => (object)this == other ||
                                                                        (base.Equals((JsonAttributes?)other) &&
                                                                         EqualityComparer<string?>.Default.Equals(Resource_Id,
                                                                           other!.Resource_Id) &&
                                                                         EqualityComparer<string?>.Default.Equals(Comment_Html,
                                                                           other.Comment_Html) &&
                                                                         EqualityComparer<ImmutableArray<
                                                                             DocumentCommentJsonAttributesChildren>?>.Default.Equals(
                                                                           Children,
                                                                           other.Children) &&
                                                                         EqualityComparer<string?>.Default.Equals(Commented_By_ZuId,
                                                                           other.Commented_By_ZuId) &&
                                                                         EqualityComparer<string?>.Default.Equals(Modified_By_ZuId,
                                                                           other.Modified_By_ZuId) &&
                                                                         EqualityComparer<DateTimeOffset?>.Default.Equals(
                                                                           Created_Time_In_Millis,
                                                                           other.Created_Time_In_Millis) &&
                                                                         EqualityComparer<DateTimeOffset?>.Default.Equals(
                                                                           Modified_Time_In_Millis,
                                                                           other.Modified_Time_In_Millis));

    /// <summary>
    /// Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentCommentJsonAttributes" /> record.
    /// </summary>
    /// <param name="original">The original <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentCommentJsonAttributes" /> to copy.</param>
    protected DocumentCommentJsonAttributes(DocumentCommentJsonAttributes original) : base(original) {
        // The copy constructor backs the with-expression. Each property is copied by assignment,
        // so references are shared and nothing is cloned.
        Resource_Id = original.Resource_Id;
        Comment_Html = original.Comment_Html;
        // ImmutableArray is a struct around a shared array, so the copy and the original point to
        // the same child list. This is only sound because that list cannot be changed.
        Children = original.Children;
        Commented_By_ZuId = original.Commented_By_ZuId;
        Modified_By_ZuId = original.Modified_By_ZuId;
        // DateTimeOffset is a value type, so the timestamps are copied outright. Equality on them
        // compares the UTC instant, so the same moment with a different offset still counts as
        // equal.
        Created_Time_In_Millis = original.Created_Time_In_Millis;
        Modified_Time_In_Millis = original.Modified_Time_In_Millis;
    }

    /// <summary>Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentCommentJsonAttributes" /> record.</summary>
    public DocumentCommentJsonAttributes() {
    }
}
