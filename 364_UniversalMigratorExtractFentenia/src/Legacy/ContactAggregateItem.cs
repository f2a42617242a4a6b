/*
 * A record that pairs a dictionary of ContactOutlookItem values keyed by Guid with one set of
 * company and name fields and five string arrays for phones, faxes, emails, addresses and display
 * numbers. Its ToString and PrintMembers overrides replace the record's generated text form, so
 * every member is printed after the base record's members.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

internal record ContactAggregateItem : BaseRecord
{
  /// <summary>
  /// Each Guid key maps to one source ContactOutlookItem; the remaining members hold one
  /// contact-level value or list each.
  /// </summary>
  public required ImmutableDictionary<Guid, ContactOutlookItem> Items { get; init; }

  public required Boolean IsCompany { get; init; }
  public required String Company { get; init; }
  public required String FirstName { get; init; }
  public required String MiddleName { get; init; }
  public required String LastName { get; init; }

  /// <summary>
  /// These five arrays are not marked required, so an initializer may leave any of them as a
  /// default ImmutableArray value.
  /// </summary>
  public ImmutableArray<String> PrimaryPhone { get; init; }
  public ImmutableArray<String> PrimaryFax { get; init; }
  public ImmutableArray<String> Emails { get; init; }
  public ImmutableArray<String> Addresses { get; init; }
  public ImmutableArray<String> DisplayNumbers { get; init; }


  #region Miscellaneous methods

  /// <summary>
  /// Produces "ContactAggregateItem { members }"; the space before the closing brace is added only
  /// when PrintMembers returns true, which this override always does.
  /// </summary>
  public override String ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append(nameof(ContactAggregateItem));
    Builder.Append(" { ");
    if (PrintMembers(Builder))
      Builder.Append(' ');
    Builder.Append('}');
    return Builder.ToString();
  }

  /// <summary>
  /// Base members come first, and the comma separator is added only if the base wrote something;
  /// the members of this record then follow in declaration order.
  /// </summary>
  protected override Boolean PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(", ");

    builder.Append("Items = ");
    builder.Append(Items);
    builder.Append(", IsCompany = ");
    builder.Append(IsCompany.ToString());
    builder.Append(", Company = ");
    builder.Append(Company);
    builder.Append(", FirstName = ");
    builder.Append(FirstName);
    builder.Append(", MiddleName = ");
    builder.Append(MiddleName);
    builder.Append(", LastName = ");
    builder.Append(LastName);
    builder.Append(", PrimaryPhone = ");
    builder.Append(PrimaryPhone.ToString());
    builder.Append(", PrimaryFax = ");
    builder.Append(PrimaryFax.ToString());
    builder.Append(", Emails = ");
    builder.Append(Emails.ToString());
    builder.Append(", Addresses = ");
    builder.Append(Addresses.ToString());
    builder.Append(", DisplayNumbers = ");
    builder.Append(DisplayNumbers.ToString());

    return true;
  }

  #endregion
}
