/*
 * Holds an email address and its type as a mutable record on top of AddressJson. Printing,
 * hashing, equality and copying each take the inherited result first and then fold in the two
 * string fields. A derived type that adds fields must extend all four in the same order so that
 * equal values keep hashing alike. The debugger display adds the type and the address to the base
 * display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
#pragma warning disable CA1716 // Using a reserved language keyword as the name of a namespace, type name, or member causes confusion in some languages.

namespace UniversalMigrator.Connectivity.Valravik;

public record EmailAddressJson : AddressJson, IEquatable<EmailAddressJson>
{
  #region Fields
  private string? email;
  private string? emailType;
  #endregion Fields

  #region Record
  /// <inheritdoc/>
  protected override Type EqualityContract => typeof(EmailAddressJson);
  /// <summary>Gets or sets the email address.</summary>
  [JsonElement("email")]
  public string? Email { get => email; set => email = value; }

  /// <summary>Gets or sets the email address type, for example, Work or Personal.</summary>
  [JsonElement("emailType")]
  public string? EmailType { get => emailType; set => emailType = value; }
  /// <inheritdoc/>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
    .Type.Add(EmailType)
    .Data.Add(Email);
  /// <inheritdoc/>
  public override string ToString()
  {
    StringBuilder stringBuilder = new();
    stringBuilder.Append(Resources._6075);
    stringBuilder.Append(Resources._3673);
    if (PrintMembers(stringBuilder))
      stringBuilder.Append(' ');
    stringBuilder.Append('}');
    return stringBuilder.ToString();
  }
  /// <inheritdoc/>
  protected override bool PrintMembers(StringBuilder builder)
  {
    // The separator is written only when the base printed something, so the list starts cleanly
    // when the base is empty.
    if (base.PrintMembers(builder))
      builder.Append(Resources._3652);
    builder.Append(Resources._6073);
    builder.Append(Email);
    builder.Append(Resources._6111);
    builder.Append(EmailType);
    // Always true, because this level always writes its two labels, even when both values are null
    // and append nothing.
    return true;
  }
  /// <inheritdoc/>
  public override int GetHashCode()
  {
    // Each step multiplies the running hash by the constant and adds one field's hash, and a null
    // field contributes 0.
    return ((base.GetHashCode() * -1521134295) +
      EqualityComparer<string?>.Default.GetHashCode(email)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(emailType);
  }
  /// <inheritdoc cref="IEquatable{T}.Equals(T)"/>
  public virtual bool Equals(EmailAddressJson? other)
  {
    return ((object)this == other) || (base.Equals((AddressJson?)other) &&
      EqualityComparer<string?>.Default.Equals(email, other.email) &&
      EqualityComparer<string?>.Default.Equals(emailType, other.emailType));
  }
  /// <summary>Initializes a new instance of the <see cref="EmailAddressJson"/> object.</summary>
  public EmailAddressJson() { }
  /// <inheritdoc/>
  /// <param name="original">The <see cref="EmailAddressJson"/> instance to copy.</param>
  protected EmailAddressJson(EmailAddressJson original) : base(original)
  {
    email = original.email;
    emailType = original.emailType;
  }
  #endregion Record
}
