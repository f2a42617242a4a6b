using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// Both Number and FormatNumber take part in equality, so the same number in two different formats
/// makes two unequal records.
/// </summary>
public record PhoneAddressJson : AddressJson, IEquatable<PhoneAddressJson>
{
  #region Fields
  private string? extension;
  private string? formatNumber;
  private string? number;
  private string? title;
  private bool okToCall;
  #endregion Fields

  #region Record
  /// <inheritdoc/>
  protected override Type EqualityContract => typeof(PhoneAddressJson);
  /// <summary>Gets or sets the phone extension, if any.</summary>
  [JsonElement("extension")]
  public string? Extension { get => extension; set => extension = value; }
  /// <summary>Gets or sets the formatted number.</summary>
  [JsonElement("formatNumber")]
  public string? FormatNumber { get => formatNumber; set => formatNumber = value; }
  /// <summary>Gets or sets the phone number.</summary>
  [JsonElement("number")]
  public string? Number { get => number; set => number = value; }
  /// <summary>Gets or sets the phone type, for example, Home or Work.</summary>
  [JsonElement("title")]
  public string? Title { get => title; set => title = value; }
  /// <summary>Gets or sets a <see cref="bool"/> value, which is true if it's ok to call this phone number; otherwise false.</summary>
  [JsonElement("okToCall")]
  public bool OkToCall { get => okToCall; set => okToCall = value; }
  /// <inheritdoc/>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Number);
  /// <inheritdoc/>
  public override string ToString()
  {
    StringBuilder stringBuilder = new();
    stringBuilder.Append(Resources._6078);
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
    builder.Append(Resources._5088);
    builder.Append(Extension);
    builder.Append(Resources._6086);
    builder.Append(FormatNumber);
    builder.Append(Resources._6082);
    builder.Append(Number);
    builder.Append(Resources._3892);
    builder.Append(Title);
    builder.Append(Resources._6084);
    // OkToCall is a plain bool, so a missing JSON value prints as False and compares as false.
    builder.Append(OkToCall.ToString());
    return true;
  }
  /// <inheritdoc/>
  public override int GetHashCode()
  {
    // The five fields are folded in declared order, each step multiplying by -1521134295 and
    // wrapping around on overflow.
    return ((((base.GetHashCode() * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(extension)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(formatNumber)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(number)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(title)) * -1521134295 +
      EqualityComparer<bool>.Default.GetHashCode(okToCall);
  }
  /// <inheritdoc cref="IEquatable{T}.Equals(T)"/>
  public virtual bool Equals(PhoneAddressJson? other)
  {
    return ((object)this == other) || (base.Equals((AddressJson?)other) &&
      EqualityComparer<string?>.Default.Equals(extension, other.extension) &&
      EqualityComparer<string?>.Default.Equals(formatNumber, other.formatNumber) &&
      EqualityComparer<string?>.Default.Equals(number, other.number) &&
      EqualityComparer<string?>.Default.Equals(title, other.title) &&
      EqualityComparer<bool>.Default.Equals(okToCall, other.okToCall));
  }
  /// <summary>Initializes a new instance of the <see cref="PhoneAddressJson"/> object.</summary>
  public PhoneAddressJson() { }
  /// <inheritdoc/>
  /// <param name="original">The <see cref="PhoneAddressJson"/> instance to copy.</param>
  protected PhoneAddressJson(PhoneAddressJson original) : base(original)
  {
    extension = original.extension;
    formatNumber = original.formatNumber;
    number = original.number;
    title = original.title;
    okToCall = original.okToCall;
  }
  #endregion Record
}
