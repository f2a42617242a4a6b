using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// Represents an individual comment in the `<see cref="P:UniversalMigrator.Connectivity.Zoho.DocumentCommentJsonAttributes.Children" />` collection.
/// </summary>
public record DocumentCommentJsonAttributesChildren : JsonRecord,
                                                      IEquatable<DocumentCommentJsonAttributesChildren> {
    /// <summary>
    /// Gets the user's comment, converted to HTML.
    /// </summary>
    /// <returns>The user's comment in HTML.</returns>
    public string? Comment_Html { get; init; }

    /// <summary>
    /// Gets the ID to access the comment.
    /// </summary>
    /// <returns>The ID to access the comment.</returns>
    public string? Comment_Id { get; init; }

    /// <summary>
    /// Gets the ID of the parent comment. If the comment is a reply, this field provides the <see cref="P:UniversalMigrator.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Comment_Id" /> of the parent comment to which this reply was made. If the comment is a main comment, this field will be null.
    /// </summary>
    /// <returns>The ID of the parent comment.</returns>
    public string? Parent_Comment_Id { get; init; }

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
        // This has the same "<label> <open brace> members }" shape as the other records in this
        // namespace, with the type label taken from this type's resource group.
        var Result = new StringBuilder();
        // The label is fixed to this record's resource, so a subclass keeps this label unless it
        // overrides ToString.
        _ = Result.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.EqualityContract);
        _ = Result.Append(Connectivity.Resources.OpenBrace);
        // PrintMembers here always returns true, so the text always ends with a space and then
        // "}".
        if (PrintMembers(Result)) _ = Result.Append(' ');
        _ = Result.Append('}');
        return Result.ToString();
    }

    /// <summary>
    /// Adds the contents of Builder to the end.
    /// </summary>
    /// <param name="builder">The string builder.</param>
    /// <returns> <see langword="true" /> if there are more members; otherwise, <see langword="false" />.</returns>
    protected override bool PrintMembers(StringBuilder builder) {
        // A separator goes in only when the JsonRecord base printed members of its own, so a base
        // with nothing to print leaves no leading separator.
        if (base.PrintMembers(builder)) _ = builder.Append(Connectivity.Resources.UnnamedArgumentBuffer);
        // Labels and values alternate with no extra delimiter, so any spacing or "=" must live
        // inside the label resources.
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Comment_Html);
        // Comment_Html is appended as raw HTML without escaping, so the text form shows markup
        // exactly as received.
        _ = builder.Append(Comment_Html);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Comment_Id);
        _ = builder.Append(Comment_Id);
        // Parent_Comment_Id is null for a top-level comment, and a null string appends nothing, so
        // a top-level comment shows this label with an empty value.
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Parent_Comment_Id);
        _ = builder.Append(Parent_Comment_Id);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Commented_By_ZuId);
        _ = builder.Append(Commented_By_ZuId);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Modified_By_ZuId);
        _ = builder.Append(Modified_By_ZuId);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Created_Time_In_Millis);
        // A nullable DateTimeOffset with a value is formatted by the current culture. For example,
        // a JSON value of 0 deserializes to 1970-01-01 00:00:00 +00:00 and prints in that
        // culture's date pattern.
        _ = builder.Append(Created_Time_In_Millis);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentCommentJsonAttributesChildren.Modified_Time_In_Millis);
        _ = builder.Append(Modified_Time_In_Millis);
        // The constant true tells callers that members were written, whatever the field values
        // are.
        return true;
    }
#pragma warning restore CA1307

    /// <summary>
    /// Serves as the default hash function.
    /// </summary>
    /// <returns>A hash code for the current object.</returns>
    public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295 +
                                               EqualityComparer<string?>.Default.GetHashCode(Comment_Html)) * -1521134295 +
                                              EqualityComparer<string?>.Default.GetHashCode(Comment_Id)) * -1521134295 +
                                             EqualityComparer<string?>.Default.GetHashCode(Parent_Comment_Id)) * -1521134295 +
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
    public virtual bool Equals(DocumentCommentJsonAttributesChildren? other) => (object)this == other ||
                                                                                (base.Equals((JsonRecord?)other) &&
                                                                                 EqualityComparer<string?>.Default.Equals(
                                                                                   Comment_Html, other!.Comment_Html) &&
                                                                                 EqualityComparer<string?>.Default.Equals(
                                                                                   Comment_Id, other.Comment_Id) &&
                                                                                 EqualityComparer<string?>.Default.Equals(
                                                                                   Parent_Comment_Id, other.Parent_Comment_Id) &&
                                                                                 EqualityComparer<string?>.Default.Equals(
                                                                                   Commented_By_ZuId, other.Commented_By_ZuId) &&
                                                                                 EqualityComparer<string?>.Default.Equals(
                                                                                   Modified_By_ZuId, other.Modified_By_ZuId) &&
                                                                                 EqualityComparer<DateTimeOffset?>.Default.Equals(
                                                                                   Created_Time_In_Millis,
                                                                                   other.Created_Time_In_Millis) &&
                                                                                 EqualityComparer<DateTimeOffset?>.Default.Equals(
                                                                                   Modified_Time_In_Millis,
                                                                                   other.Modified_Time_In_Millis));

    /// <summary>
    /// Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentCommentJsonAttributesChildren" /> record.
    /// </summary>
    /// <param name="original">The original <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentCommentJsonAttributesChildren" /> to copy.</param>
    protected DocumentCommentJsonAttributesChildren(DocumentCommentJsonAttributesChildren original) : base(original) {
        // The copy constructor copies each property by plain assignment, so the strings are shared
        // between the two instances rather than duplicated.
        Comment_Html = original.Comment_Html;
        Comment_Id = original.Comment_Id;
        // The parent link is copied as the same ID string. A with-expression that changes
        // Comment_Id does not update the Parent_Comment_Id values held by replies.
        Parent_Comment_Id = original.Parent_Comment_Id;
        Commented_By_ZuId = original.Commented_By_ZuId;
        Modified_By_ZuId = original.Modified_By_ZuId;
        // The timestamps are value copies, so changing one on the copy through a with-expression
        // leaves the original unchanged.
        Created_Time_In_Millis = original.Created_Time_In_Millis;
        Modified_Time_In_Millis = original.Modified_Time_In_Millis;
    }

    /// <summary>Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentCommentJsonAttributesChildren" /> record.</summary>
    public DocumentCommentJsonAttributesChildren() {
    }
}
