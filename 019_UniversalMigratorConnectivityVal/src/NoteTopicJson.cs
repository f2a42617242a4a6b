using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// A directory entry carrying a flag for whether the topic can be edited.
/// </summary>
public record NoteTopicJson : MiniDirectoryEntryJson, IEquatable<NoteTopicJson>
{
  #region Fields
  /// <summary>
  /// The field is readonly and is set only through init or the copy constructor, so it cannot
  /// change after construction.
  /// </summary>
  private readonly bool immutable;
  #endregion Fields

  #region Record
  /// <inheritdoc/>
  protected override Type EqualityContract => typeof(NoteTopicJson);
  /// <summary>Gets or init's the <see cref="bool"/> value corresponding to whether the note topic cannot be edited/modified.</summary>
  [JsonElement("immutable")]
  public bool Immutable { get => immutable; init => immutable = value; }
  /// <inheritdoc/>
  public override string ToString()
  {
    StringBuilder stringBuilder = new();
    stringBuilder.Append(Resources._3931);
    stringBuilder.Append(Resources._3673);
    if (PrintMembers(stringBuilder))
      stringBuilder.Append(' ');
    stringBuilder.Append('}');
    return stringBuilder.ToString();
  }
  /// <inheritdoc/>
  protected override bool PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(Resources._3652);
    builder.Append(Resources._3929);
    builder.Append(Immutable.ToString());
    return true;
  }
  /// <inheritdoc/>
  public override int GetHashCode()
  {
    // A single step: the base hash times -1521134295, plus the flag's hash.
    return (base.GetHashCode() * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(immutable);
  }
  /// <inheritdoc cref="IEquatable{T}.Equals(T)"/>
  public virtual bool Equals(NoteTopicJson? other)
  {
    // Two topics whose base entries match but whose Immutable flags differ are not equal.
    return ((object)this == other) || (base.Equals((MiniDirectoryEntryJson?)other) &&
      EqualityComparer<bool>.Default.Equals(immutable, other.immutable));
  }
  /// <summary>Initializes a new instance of the <see cref="NoteTopicJson"/> object.</summary>
  public NoteTopicJson() { }
  /// <inheritdoc/>
  /// <param name="original">The <see cref="NoteTopicJson"/> instance to copy.</param>
  protected NoteTopicJson(NoteTopicJson original) : base(original)
  {
    immutable = original.immutable;
  }
  #endregion Record
}
