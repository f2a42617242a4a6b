using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// Eleven fields feed equality, hashing, printing and copying in one fixed order. A new field must
/// be added to all four places.
/// </summary>
public record PostalAddressJson : AddressJson, IEquatable<PostalAddressJson>
{
  #region Fields
  private string? address1;
  private string? address2;
  private string? city;
  private string? state;
  private string? zipCode;
  /// <summary>
  /// The @ prefix is needed because default is a C# keyword. The JSON name stays "default".
  /// </summary>
  private bool @default;
  private string? type;
  private string? company;
  private string? country;
  private string? county;
  private string? salutation;
  #endregion Fields

  #region Record
  /// <inheritdoc/>
  protected override System.Type EqualityContract => typeof(PostalAddressJson);
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the first line of the address.</summary>
  [JsonElement("address1")]
  public string? Address1 { get => address1; set => address1 = value; }
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the second line of the address.</summary>
  [JsonElement("address2")]
  public string? Address2 { get => address2; set => address2 = value; }
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the city name.</summary>
  [JsonElement("city")]
  public string? City { get => city; set => city = value; }
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the state name for the address.</summary>
  [JsonElement("state")]
  public string? State { get => state; set => state = value; }
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the ZipCode/Zone/Postal Code for the address.</summary>
  [JsonElement("zipCode")]
  public string? ZipCode { get => zipCode; set => zipCode = value; }
  /// <summary>Gets or sets the <see cref="bool"/> value corresponding to the whether the address is the default address.</summary>
  [JsonElement("default")]
  public bool Default { get => @default; set => @default = value; }
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the type of address, such as Home, Mailing, Work, or similar.</summary>
  [JsonElement("type")]
  public string? Type { get => type; set => type = value; }
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the company of the address.</summary>
  [JsonElement("company")]
  public string? Company { get => company; set => company = value; }
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the country of the address.</summary>
  [JsonElement("country")]
  public string? Country { get => country; set => country = value; }
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the county of the address.</summary>
  [JsonElement("county")]
  public string? County { get => county; set => county = value; }
  /// <summary>Gets or sets the <see cref="string"/> value corresponding to the name of the person to use when addressing the recipient of the address, such as Mr. and Mrs. John Smith.</summary>
  [JsonElement("salutation")]
  public string? Salutation { get => salutation; set => salutation = value; }
  /// <inheritdoc/>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Address1);
  /// <inheritdoc/>
  public override string ToString()
  {
    StringBuilder stringBuilder = new();
    stringBuilder.Append(Resources._6110);
    stringBuilder.Append(Resources._3673);
    if (PrintMembers(stringBuilder))
      stringBuilder.Append(' ');
    stringBuilder.Append('}');
    return stringBuilder.ToString();
  }
  /// <inheritdoc/>
  protected override bool PrintMembers(StringBuilder builder)
  {
    // The separator goes in only when the base wrote members, which keeps the output free of a
    // leading separator.
    if (base.PrintMembers(builder))
      builder.Append(Resources._3652);
    builder.Append(Resources._6108);
    builder.Append(Address1);
    builder.Append(Resources._1197);
    builder.Append(Address2);
    builder.Append(Resources._153);
    builder.Append(City);
    builder.Append(Resources._1603);
    builder.Append(State);
    builder.Append(Resources._3919);
    builder.Append(ZipCode);
    builder.Append(Resources._1216);
    // Default is a plain bool and always prints True or False.
    builder.Append(Default.ToString());
    builder.Append(Resources._6112);
    builder.Append(Type);
    builder.Append(Resources._147);
    builder.Append(Company);
    builder.Append(Resources._149);
    builder.Append(Country);
    builder.Append(Resources._151);
    builder.Append(County);
    builder.Append(Resources._155);
    builder.Append(Salutation);
    return true;
  }
  /// <inheritdoc/>
  public override int GetHashCode()
  {
    // Eleven multiply-and-add steps in declared field order. Reordering the fields changes every
    // hash value, though equality stays the same.
    return ((((((((((base.GetHashCode() * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(address1)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(address2)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(city)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(state)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(zipCode)) * -1521134295 +
      EqualityComparer<bool>.Default.GetHashCode(@default)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(type)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(company)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(country)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(county)) * -1521134295 +
      EqualityComparer<string?>.Default.GetHashCode(salutation);
  }
  /// <inheritdoc cref="IEquatable{T}.Equals(T)"/>
  public virtual bool Equals(PostalAddressJson? other)
  {
    // Every string is compared ordinally, so casing and stray whitespace make two addresses
    // unequal.
    return ((object)this == other) || (base.Equals((AddressJson?)other) &&
      EqualityComparer<string?>.Default.Equals(address1, other.address1) &&
      EqualityComparer<string?>.Default.Equals(address2, other.address2) &&
      EqualityComparer<string?>.Default.Equals(city, other.city) &&
      EqualityComparer<string?>.Default.Equals(state, other.state) &&
      EqualityComparer<string?>.Default.Equals(zipCode, other.zipCode) &&
      EqualityComparer<bool>.Default.Equals(@default, other.@default) &&
      EqualityComparer<string?>.Default.Equals(type, other.type) &&
      EqualityComparer<string?>.Default.Equals(company, other.company) &&
      EqualityComparer<string?>.Default.Equals(country, other.country) &&
      EqualityComparer<string?>.Default.Equals(county, other.county) &&
      EqualityComparer<string?>.Default.Equals(salutation, other.salutation));
  }
  /// <summary>Initializes a new instance of the <see cref="PostalAddressJson"/> object.</summary>
  public PostalAddressJson() { }
  /// <inheritdoc/>
  /// <param name="original">The <see cref="PostalAddressJson"/> instance to copy.</param>
  protected PostalAddressJson(PostalAddressJson original) : base(original)
  {
    // Every field is a string or a bool, so this copy leaves the new instance sharing no mutable
    // state with the original.
    address1 = original.address1;
    address2 = original.address2;
    city = original.city;
    state = original.state;
    zipCode = original.zipCode;
    @default = original.@default;
    type = original.type;
    company = original.company;
    country = original.country;
    county = original.county;
    salutation = original.salutation;
  }
  #endregion Record
}
