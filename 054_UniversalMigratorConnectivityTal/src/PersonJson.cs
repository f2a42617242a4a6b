/*
 * Holds one person's data as an immutable record keyed by a long identifier through JsonBase. It
 * covers name parts, organization and job details, archive state, timestamps, and collections of
 * types, tags, phones, emails and postal addresses. Its only behavior is the debugger display
 * override.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

public record PersonJson : JsonBase<long>
{
    public long OrgId { get; init; }
    public string FirstName { get; init; }
    public string MiddleName { get; init; }
    public string LastName { get; init; }
    public string FullName { get; init; }
    public bool IsSingleName { get; init; }
    public string FromCompany { get; init; }
    public long OrgMetaVersionId { get; init; }
    public string JobTitle { get; init; }
    public string Department { get; init; }
    public string Prefix { get; init; }
    public string Suffix { get; init; }
    public string Nickname { get; init; }
    public string Initials { get; init; }
    public string InitialsFirstLast { get; init; }
    /// <summary>
    /// These collections are nullable ImmutableArray values, so a missing collection can be told
    /// apart from an empty one.
    /// </summary>
    public ImmutableArray<PersonTypeJson>? PersonTypes { get; init; }
    public ImmutableArray<TagJson>? Tags { get; init; }
    public bool IsArchived { get; init; }
    public DateTime CreatedDate { get; init; }
    public DateTime ModifiedDate { get; init; }
    public ImmutableArray<PhoneNumberJson>? Phones { get; init; }
    public ImmutableArray<EmailAddressJson>? Emails { get; init; }
    public ImmutableArray<PostalAddressJson>? Addresses { get; init; }
    public string PictureUrl { get; init; }
    public string PictureKey { get; init; }
    /// <summary>
    /// Nullable dates and flags can hold no value, unlike the required CreatedDate and
    /// ModifiedDate.
    /// </summary>
    public DateTime? BirthDate { get; init; }
    public DateTime? DeathDate { get; init; }
    public string UniqueId { get; init; }
    public string AbbreviatedName { get; init; }
    public string Notes { get; init; }
    public bool? IsDeceased { get; init; }
    public bool? IsMinor { get; init; }
    public string Salutation { get; init; }
    public string Fiduciary { get; init; }
    /// <summary>
    /// SearchNames starts as an empty list, so it is non-null unless an initializer sets it to
    /// null.
    /// </summary>
    public ImmutableList<string> SearchNames { get; init; } = [];

    #region Overrides of JsonBase<long>
    /// <summary>
    /// Lets the base builder fill in its entries first, then adds FullName to its Data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);
    #endregion
}
