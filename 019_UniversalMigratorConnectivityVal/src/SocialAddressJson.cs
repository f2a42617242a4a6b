/*
 * Holds an online account entry as a mutable record derived from AddressJson: a category
 * reference, account text, account type and a long sort order. ToString wraps the output of
 * PrintMembers, which writes the base members first and then this record's four labelled values.
 * Hashing and equality chain the base result with the same four fields in declaration order. The
 * copy constructor, used by with expressions, copies each field after the base copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

public record SocialAddressJson : AddressJson, IEquatable<SocialAddressJson>
{
  #region Fields
  private TitleReferenceJson? onlineAccountCategory;
  private string? account;
  private string? accountType;
  private long sortOrder;
  #endregion Fields

  #region Record
  /// <inheritdoc/>
  protected override Type EqualityContract => typeof(SocialAddressJson);
  /// <summary>Gets or sets the online account category.</summary>
  [JsonElement("onlineAccountCategory")]
  public TitleReferenceJson? OnlineAccountCategory { get => onlineAccountCategory; set => onlineAccountCategory = value; }

  /// <summary>Gets or sets the online account.</summary>
  [JsonElement("account")]
  public string? Account { get => account; set => account = value; }

  /// <summary>Gets or sets the online account type.</summary>
  [JsonElement("accountType")]
  public string? AccountType { get => accountType; set => accountType = value; }
  /// <summary>Gets or sets the sort order of the address.</summary>
  [JsonElement("sortOrder")]
  public long SortOrder { get => sortOrder; set => sortOrder = value; }
  /// <inheritdoc/>
  public override string ToString()
  {
    StringBuilder stringBuilder = new();
    stringBuilder.Append(Resources._6105);
    stringBuilder.Append(Resources._3673);
    // A true result from PrintMembers means members were written, so a space goes before the
    // closing brace, and this level always returns true.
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
    builder.Append(Resources._6103);
    // Appended as an object, so the category's own ToString supplies the text, and a null category
    // leaves its label with nothing after it.
    builder.Append(OnlineAccountCategory);
    builder.Append(Resources._6099);
    builder.Append(Account);
    builder.Append(Resources._6101);
    builder.Append(AccountType);
    builder.Append(Resources._6083);
    builder.Append(SortOrder.ToString());
    return true;
  }
  /// <inheritdoc/>
  public override int GetHashCode()
  {
    // With k the constant and b the base hash, the result is ((b·k + h(category))·k +
    // h(account))·k + h(accountType), then ·k + h(sortOrder), so reordering the fields changes the
    // result.
    return (((base.GetHashCode() * -1521134295 +
      EqualityComparer<TitleReferenceJson?>.Default.GetHashCode(onlineAccountCategory)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(account)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(accountType)) * -1521134295 +
      EqualityComparer<long>.Default.GetHashCode(sortOrder);
  }
  /// <inheritdoc cref="IEquatable{T}.Equals(T)"/>
  public virtual bool Equals(SocialAddressJson? other)
  {
    // Reference equality short-circuits. Otherwise the base must match before the four fields are
    // compared with their default comparers, which treat two nulls as equal.
    return ((object)this == other) || (base.Equals((AddressJson?)other) &&
      EqualityComparer<TitleReferenceJson?>.Default.Equals(onlineAccountCategory, other.onlineAccountCategory) &&
      EqualityComparer<string?>.Default.Equals(account, other.account) &&
      EqualityComparer<string?>.Default.Equals(accountType, other.accountType) &&
      EqualityComparer<long>.Default.Equals(sortOrder, other.sortOrder));
  }
  /// <summary>Initializes a new instance of the <see cref="SocialAddressJson"/> object.</summary>
  public SocialAddressJson() { }
  /// <inheritdoc/>
  /// <param name="original">The <see cref="SocialAddressJson"/> instance to copy.</param>
  protected SocialAddressJson(SocialAddressJson original) : base(original)
  {
    onlineAccountCategory = original.onlineAccountCategory;
    account = original.account;
    accountType = original.accountType;
    sortOrder = original.sortOrder;
  }
  #endregion Record
}
