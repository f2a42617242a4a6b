/*
 * Adds an address level between NameMemberJson and the concrete address records, with no members
 * of its own. Its ToString, PrintMembers, GetHashCode and Equals all defer to the base, so two
 * AddressJson values compare and hash exactly as their NameMemberJson parts do.
 */
using System;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

public record AddressJson : NameMemberJson, IEquatable<AddressJson>
{
  #region Record
  /// <inheritdoc/>
  protected override Type EqualityContract => typeof(AddressJson);
  /// <inheritdoc/>
  public override string ToString()
  {
    StringBuilder stringBuilder = new();
    stringBuilder.Append(Resources._4927);
    stringBuilder.Append(Resources._3673);
    // PrintMembers reports whether it wrote anything, and only then is a space placed before the
    // closing brace.
    if (PrintMembers(stringBuilder))
      stringBuilder.Append(' ');
    stringBuilder.Append('}');
    return stringBuilder.ToString();
  }
  /// <inheritdoc/>
  protected override bool PrintMembers(StringBuilder builder)
  {
    return base.PrintMembers(builder);
  }
  /// <inheritdoc/>
  public override int GetHashCode()
  {
    return base.GetHashCode();
  }
  /// <inheritdoc cref="IEquatable{T}.Equals(T)"/>
  public virtual bool Equals(AddressJson? other)
  {
    return ((object)this == other) || (base.Equals((NameMemberJson?)other));
  }
  /// <summary>Initializes a new instance of the <see cref="AddressJson"/> object.</summary>
  public AddressJson() { }
  /// <inheritdoc/>
  /// <param name="original">The <see cref="AddressJson"/> instance to copy.</param>
  protected AddressJson(AddressJson original) : base(original)
  {
  }
  #endregion Record
}
