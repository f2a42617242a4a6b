using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
#pragma warning disable CA1716 // Using a reserved language keyword as the name of a namespace, type name, or member causes confusion in some languages.

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// Value-equality record for a note about a person. Equality, hashing, copying and printing each
/// list every field in the same order, so a new field must be added to all four or two notes
/// differing only in that field will compare equal and print alike.
/// </summary>
public record NameNoteJson : NameMemberJson, IEquatable<NameNoteJson>
{
  #region Fields
  private DateTimeOffset? entryDateUtc;
  private DateTimeOffset? dateCreatedUtc;
  private DateTimeOffset? dateModifiedUtc;
  private string? subject;
  private string? text;
  private bool isPlainText;
  private JsonRecord<string>? staff;
  private JsonRecord<string>? staffCreated;
  private JsonRecord<string>? staffModified;
  #endregion Fields

  #region Record
  /// <inheritdoc/>
  protected override Type EqualityContract => typeof(NameNoteJson);
  /// <summary>Gets or init's the <see cref="DateTimeOffset"/> corresponding to the note <b>Entry Date</b> converted to the UTC timezone.</summary>
  [JsonElement("entryDateUtc")]
  public DateTimeOffset? EntryDateUtc { get => entryDateUtc; init => entryDateUtc = value; }
  /// <summary>Gets or init's the <see cref="DateTimeOffset"/> corresponding to the date the note was created converted to the UTC timezone.</summary>
  [JsonElement("dateCreatedUtc")]
  public DateTimeOffset? DateCreatedUtc { get => dateCreatedUtc; init => dateCreatedUtc = value; }
  /// <summary>Gets or init's the <see cref="DateTimeOffset"/> corresponding to the date the note was last modified converted to the UTC timezone.</summary>
  [JsonElement("dateModifiedUtc")]
  public DateTimeOffset? DateModifiedUtc { get => dateModifiedUtc; init => dateModifiedUtc = value; }
  /// <summary>Gets or init's the note's <see cref="string"/> value corresponding to it's subject.</summary>
  [JsonElement("subject")]
  public string? Subject { get => subject; init => subject = value; }
  /// <summary>Gets or init's the <see cref="string"/> value corresponding to the note's contents.</summary>
  [JsonElement("text")]
  public string? Text { get => text; init => text = value; }
  /// <summary>Gets or init's the <see cref="bool"/> value corresponding to whether the note is written in plain text without any formatting.</summary>
  [JsonElement("isPlainText")]
  public bool IsPlainText { get => isPlainText; init => isPlainText = value; }
  /// <summary>Gets or init's the <see cref="JsonRecord{TValue}"/> corresponding to the <b>Person</b> the note is about.</summary>
  [JsonElement("staff")]
  public JsonRecord<string>? Staff { get => staff; init => staff = value; }
  /// <summary>Gets or init's the <see cref="JsonRecord{TValue}"/> corresponding to the person who created the note.</summary>
  [JsonElement("staffCreated")]
  public JsonRecord<string>? StaffCreated { get => staffCreated; init => staffCreated = value; }
  /// <summary>Gets or init's the <see cref="JsonRecord{TValue}"/> corresponding to the person who last edited the note.</summary>
  [JsonElement("staffModified")]
  public JsonRecord<string>? StaffModified { get => staffModified; init => staffModified = value; }
  /// <inheritdoc/>
  public override string ToString()
  {
    // Output takes the form type name, opening text, members, a space, then a closing brace. The
    // closing brace is appended here, so the resource texts supply only the name and the opening.
    StringBuilder stringBuilder = new();
    stringBuilder.Append(Resources._3653);
    stringBuilder.Append(Resources._3673);
    // The space before the closing brace is added only when some member text was written, so an
    // empty record still prints with no gap before the brace.
    if (PrintMembers(stringBuilder))
      stringBuilder.Append(' ');
    stringBuilder.Append('}');
    return stringBuilder.ToString();
  }
  /// <inheritdoc/>
  protected override bool PrintMembers(StringBuilder builder)
  {
    // A separator is written only when the base printed members of its own, so the first member
    // here never carries a leading separator.
    if (base.PrintMembers(builder))
      builder.Append(Resources._3652);
    builder.Append(Resources._5293);
    // A null date prints as an empty string, because ToString on an empty nullable returns an
    // empty string.
    builder.Append(EntryDateUtc.ToString());
    builder.Append(Resources._2703);
    builder.Append(DateCreatedUtc.ToString());
    builder.Append(Resources._2711);
    builder.Append(DateModifiedUtc.ToString());
    builder.Append(Resources._5303);
    builder.Append(Subject);
    builder.Append(Resources._5289);
    builder.Append(Text);
    builder.Append(Resources._5357);
    // IsPlainText is not nullable, so it always prints True or False, even when the JSON left it
    // out.
    builder.Append(IsPlainText.ToString());
    builder.Append(Resources._5287);
    builder.Append(Staff);
    builder.Append(Resources._5343);
    builder.Append(StaffCreated);
    builder.Append(Resources._5349);
    builder.Append(StaffModified);
    return true;
  }
  /// <inheritdoc/>
  public override int GetHashCode()
  {
    // Each step multiplies the running hash by -1521134295 and adds the next field's hash, so
    // field order matters. The arithmetic wraps around in an unchecked context rather than
    // throwing on overflow.
    return ((((((((base.GetHashCode() * -1521134295 +
      EqualityComparer<DateTimeOffset?>.Default.GetHashCode(entryDateUtc)) * -1521134295 +
      EqualityComparer<DateTimeOffset?>.Default.GetHashCode(dateCreatedUtc)) * -1521134295 +
      EqualityComparer<DateTimeOffset?>.Default.GetHashCode(dateModifiedUtc)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(subject)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(text)) * -1521134295 +
      EqualityComparer<bool>.Default.GetHashCode(isPlainText)) * -1521134295 +
      EqualityComparer<JsonRecord<string>?>.Default.GetHashCode(staff)) * -1521134295 +
      EqualityComparer<JsonRecord<string>?>.Default.GetHashCode(staffCreated)) * -1521134295 +
      EqualityComparer<JsonRecord<string>?>.Default.GetHashCode(staffModified);
  }
  /// <inheritdoc cref="IEquatable{T}.Equals(T)"/>
  public virtual bool Equals(NameNoteJson? other)
  {
    // A reference match returns early. Otherwise the base check runs first, and a null other fails
    // there before any field of other is read, so the field comparisons never dereference null.
    return ((object)this == other) || (base.Equals((NameMemberJson?)other) &&
      EqualityComparer<DateTimeOffset?>.Default.Equals(entryDateUtc, other.entryDateUtc) &&
      EqualityComparer<DateTimeOffset?>.Default.Equals(dateCreatedUtc, other.dateCreatedUtc) &&
      EqualityComparer<DateTimeOffset?>.Default.Equals(dateModifiedUtc, other.dateModifiedUtc) &&
      EqualityComparer<string?>.Default.Equals(subject, other.subject) &&
      EqualityComparer<string?>.Default.Equals(text, other.text) &&
      EqualityComparer<bool>.Default.Equals(isPlainText, other.isPlainText) &&
      EqualityComparer<JsonRecord<string>?>.Default.Equals(staff, other.staff) &&
      EqualityComparer<JsonRecord<string>?>.Default.Equals(staffCreated, other.staffCreated) &&
      EqualityComparer<JsonRecord<string>?>.Default.Equals(staffModified, other.staffModified));
  }
  /// <summary>Initializes a new instance of the <see cref="NameNoteJson"/> object.</summary>
  public NameNoteJson() { }
  /// <inheritdoc/>
  /// <param name="original">The <see cref="NameNoteJson"/> instance to copy.</param>
  protected NameNoteJson(NameNoteJson original) : base(original)
  {
    // A shallow copy: the JsonRecord references are shared with the original, not cloned.
    entryDateUtc = original.entryDateUtc;
    dateCreatedUtc = original.dateCreatedUtc;
    dateModifiedUtc = original.dateModifiedUtc;
    subject = original.subject;
    text = original.text;
    isPlainText = original.isPlainText;
    staff = original.staff;
    staffCreated = original.staffCreated;
    staffModified = original.staffModified;
  }
  #endregion Record
}
