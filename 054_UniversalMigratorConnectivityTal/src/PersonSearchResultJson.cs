/*
 * Immutable record for one person or organization returned by a search, keyed by a long through
 * JsonBase<long>. Every string starts empty and every list starts as an empty immutable list, so a
 * new instance holds no null strings or lists. The debugger display builds on the base display.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record PersonSearchResultJson
  : JsonBase<long>
{
  public string FirstName { get; init; } = string.Empty;

  public string MiddleName { get; init; } = string.Empty;

  public string LastName { get; init; } = string.Empty;

  public string AbbreviatedName { get; init; } = string.Empty;

  public string FullName { get; init; } = string.Empty;

  public bool IsIndividual { get; init; } = false;

  /// <summary>
  /// There is no initializer, so this defaults to DateTime.MinValue until it is set.
  /// </summary>
  public DateTime LastChanged { get; init; }

  public bool IsArchived { get; init; } = false;

  public ImmutableList<PostalAddressJson> Addresses { get; init; } = ImmutableList.Create<PostalAddressJson>();

  public ImmutableList<EmailAddressJson> Emails { get; init; } = ImmutableList.Create<EmailAddressJson>();

  public ImmutableList<PhoneNumberJson> Phones { get; init; } = ImmutableList.Create<PhoneNumberJson>();

  public ImmutableList<PersonTypeJson> PersonTypes { get; init; } = ImmutableList.Create<PersonTypeJson>();

  public string FlattenedHashtags { get; init; } = string.Empty;

  public string GroupByFirst { get; init; } = string.Empty;

  public string SortByFirst { get; init; } = string.Empty;

  public string GroupByLast { get; init; } = string.Empty;

  public string SortByLast { get; init; } = string.Empty;

  public string PictureUrl { get; init; } = string.Empty;

  /// <summary>
  /// There is no initializer, so this defaults to 0 until it is set.
  /// </summary>
  public long OrgId { get; init; }

  public string OrgName { get; init; } = string.Empty;

  public string PictureKey { get; init; } = string.Empty;

  /// <summary>
  /// The base builder runs first, then FullName is added. IsIndividual true shows "Person" and
  /// false shows "Organization". The archived status is added last.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(value: FullName)
      .Type.AddCondition(condition: IsIndividual, ifTrue: "Person", ifFalse: "Organization")
      .Status.IsArchived(isArchived: IsArchived);
  }
}
