/*
 * Builds the string identifiers that extracted records use to refer to each other. Most builders
 * prefix a legacy key with an entity name through Frame.PrefixId, and some join parts through
 * Frame.AggregateId. Composite keys arrive as nullable tuples, and a missing tuple yields the
 * empty string without calling Frame. Custom picklist ids combine the picklist key, a type tag and
 * the owning parent type, so one legacy value maps to a distinct id per parent. WithMeta copies
 * creation and update audit details onto a frame.
 */
using System;
using UniversalMigrator.Data;
using UniversalMigrator.Engine;
using UniversalMigrator.Extensions;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.MatterSphere.Legacy.PicklistItemTypes;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

static class AgentExtensions
{
  /// <summary>
  /// Empty result returned by the builders below when a key is missing, so callers can test with
  /// IsNotBlank instead of null.
  /// </summary>
  private const string nil = "";

  public static string GetAddressId(this long? Id) =>
    Frame.PrefixId("Address", Id);

  /// <summary>
  /// Non-nullable overloads only widen to long? and defer to the nullable version, which keeps each
  /// prefix chosen in one place.
  /// </summary>
  public static string GetBranchId(this long Id) => GetBranchId((long?)Id);

  public static string GetBranchId(this long? Id) =>
    Frame.PrefixId(nameof(Branch), Id);

  public static string GetClientId(this long Id) => GetClientId((long?)Id);

  public static string GetClientId(this long? Id) =>
    Frame.PrefixId(nameof(Client), Id);

  public static string GetClientTypeId(this string Id) =>
    Frame.PrefixId(nameof(Legacy.ClientType), Id);

  public static string GetContactId(this long Id) => GetContactId((long?)Id);

  public static string GetContactId(this long? Id) =>
    Frame.PrefixId(nameof(Contact), Id);

  public static string GetContactTypeId(this string Id) =>
    Frame.PrefixId(nameof(Legacy.ContactType), Id);

  public static string GetCountryId(this long? Id) =>
    Frame.PrefixId(nameof(Legacy.Country), Id);

  public static string GetPicklistItemId(this long? Id) =>
    Frame.PrefixId(nameof(PicklistItem), Id);

  /// <summary>
  /// Index is added as a further part only when the base id is non-blank, so a missing Id or
  /// ParentType still yields the empty string rather than an id made of the index alone. For Id 7,
  /// ParentType "Client" and Index 2, the aggregate of the picklist name, "7", Tag and "Client" is
  /// aggregated again with "2".
  /// </summary>
  public static string GetCustomPicklistItemId(
    this long? Id,
    string ParentType,
    string Tag,
    long Index
  )
  {
    var cpl = GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: Tag
    );

    if (cpl.IsNotBlank()) cpl = Frame.AggregateId([cpl, $"{Index}"]);

    return cpl;
  }

  /// <summary>
  /// Returns the empty string unless Id has a value and ParentType is non-blank; Tag is not
  /// checked. Parts go in the order entity name, key, tag, parent type, so the same picklist key
  /// under two parent types gives two ids.
  /// </summary>
  public static string GetCustomPicklistItemId(
    this long? Id,
    string ParentType,
    string Tag
  )
  {
    var cpl = nil;

    if (Id.HasValue && ParentType.IsNotBlank())
      cpl = Frame.AggregateId([nameof(PicklistItem), $"{Id}", Tag, ParentType]);

    return cpl!;
  }

  /// <summary>
  /// Each wrapper below fixes the tag for one picklist category, so callers pass only the key and
  /// the parent type.
  /// </summary>
  public static string GetMarketingSourceId(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: MarketingSource
    );

  public static string GetCompanyTypeId(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: CompanyType
    );

  public static string GetMaritalStatusId(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: MaritalStatus
    );

  public static string GetOccupationId(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: Occupation
    );

  public static string GetGenderId(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: Gender
    );

  public static string GetDisabilityId(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: Disability
    );

  /// <summary>
  /// Index 1 and 2 keep apart the two identification-method slots, which share one tag and would
  /// otherwise collide for the same key and parent.
  /// </summary>
  public static string GetIdentificationMethod1Id(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: IdentificationMethod,
      Index: 1
    );

  public static string GetIdentificationMethod2Id(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: IdentificationMethod,
      Index: 2
    );

  public static string GetClientStatusId(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: PicklistItemTypes.ClientStatus
    );

  public static string GetMatterStatusId(
    this long? Id,
    string ParentType
  ) =>
    GetCustomPicklistItemId(
      Id: Id,
      ParentType: ParentType,
      Tag: PicklistItemTypes.MatterStatus
    );

  public static string GetMatterId(this long? Id) =>
    Frame.PrefixId(nameof(Matter), Id);

  /// <summary>
  /// Passes a null index, which interpolates to an empty final part.
  /// </summary>
  public static string GetStaticCustomFieldDefinitionId(
    this string ParentType,
    string Field)
  {
    return GetStaticCustomFieldDefinitionId(ParentType, Field, default(long?));
  }

  /// <summary>
  /// Packs the three values into the tuple overload, which never receives null from here, so an id
  /// is always built.
  /// </summary>
  public static string GetContactEmailAddressId(long V1, string V2, string V3)
  {
    return GetContactEmailAddressId(new(V1, V2, V3));
  }

  /// <summary>
  /// A null Type or EmailAddress becomes an empty part rather than being skipped, so the number of
  /// parts stays fixed.
  /// </summary>
  public static string GetContactEmailAddressId((long, string, string)? Id)
  {
    var cef = nil;

    if (Id.HasValue)
    {
      var (ContactId, Type, EmailAddress) = Id.GetValueOrDefault();

      cef = Frame.PrefixId("ContactEmailAddress", $"{ContactId}", Type ?? nil, EmailAddress ?? nil);
    }

    return cef;
  }

  public static string GetContactPhoneNumberId(long V1, string V2, string V3, string V4)
  {
    return GetContactPhoneNumberId(new(V1, V2, V3, V4));
  }

  public static string GetContactPhoneNumberId((long, string, string, string)? Id)
  {
    var cef = nil;

    // Same pattern as the email builder with a fourth part, and each null string part becomes
    // empty.
    if (Id is { } tulpe) cef = Frame.PrefixId("ContactPhoneNumber", $"{tulpe.Item1}", tulpe.Item2 ??  nil, tulpe.Item3 ?? nil, tulpe.Item4 ?? nil);

    return cef;
  }

  public static string GetContactPostalAddressId(long V1, long V2, string V3)
  {
    return GetContactPostalAddressId( new(V1, V2, V3));
  }

  public static string GetContactPostalAddressId(
    (long, long, string)? Id)
  {
    var cef = nil;

    if (Id.HasValue)
    {
      var (ContactId, AddressId, Type) = Id.Value;

      cef = Frame.PrefixId("ContactPostalAddress", $"{ContactId}", $"{AddressId}", Type ?? nil);
    }

    return cef;
  }

  /// <summary>
  /// ParentType itself is the prefix here rather than a fixed entity name, and a null Index
  /// interpolates to an empty part.
  /// </summary>
  public static string GetStaticCustomFieldDefinitionId(
    this string ParentType,
    string Field,
    long? Index
  )
  {
    return Frame.PrefixId(ParentType, Field, $"{Index}");
  }

  public static string GetDepartmentId(this string Id) =>
    Frame.PrefixId(nameof(Legacy.Department), Id);

  public static string GetMatterTypeId(this string Id) =>
    Frame.PrefixId(nameof(Legacy.MatterType), Id);

  public static string GetTeamId(this long? Id) =>
    Frame.PrefixId(nameof(Legacy.Team), Id);

  /// <summary>
  /// Returns empty when no pair is given; otherwise the team key comes before the user key.
  /// </summary>
  public static string GetTeamMembershipId(
    (long, long)? Id
  )
  {
    var tm = nil;

    if (Id.HasValue)
    {
      var (TeamId, UserId) = Id.GetValueOrDefault();

      tm = Frame.PrefixId(nameof(Legacy.TeamMembership), $"{TeamId}", $"{UserId}");
    }

    return tm;
  }

  public static string GetUserId(this long Id) => GetUserId((long?)Id);

  public static string GetUserId(this long? Id) =>
    Frame.PrefixId(nameof(User), Id);

  public static string GetUserTypeId(this string Id) =>
    Frame.PrefixId(nameof(Legacy.UserType), Id);

  public static string GetDocumentFileId(this long? Id) =>
    Frame.PrefixId("DocumentFile", Id);

  public static string GetDocumentCategoryId(this string Id) =>
    Frame.PrefixId("DocumentCategory", Id);

  public static string GetDocumentFolderId(long MatterId, Guid FolderId)
  {
    return GetDocumentFolderId(new(MatterId, FolderId));
  }

  public static string GetDocumentFolderId(
    (long, Guid)? Id
  )
  {
    var df = nil;

    if (Id.HasValue)
    {
      var (MatterId, FolderId) = Id.GetValueOrDefault();

      df = Frame.PrefixId("DocumentFolder", $"{MatterId}", $"{FolderId}");
    }

    return df;
  }

  /// <summary>
  /// Both keys must be present, and if either is null the empty string is returned without reaching
  /// the tuple overload.
  /// </summary>
  public static string GetDocumentVersionId(long? DocumentId, Guid? VersionId)
  {
    var dv = nil;

    if (DocumentId.HasValue)
      if (VersionId.HasValue)
      {
        dv = GetDocumentVersionId(new(DocumentId.Value, VersionId.Value));
      }

    return dv;
  }

  public static string GetDocumentVersionId(long DocumentId, Guid VersionId)
  {
    return GetDocumentVersionId(new(DocumentId, VersionId));
  }

  public static string GetDocumentVersionId(
    (long, Guid)? Id
  )
  {
    var df = nil;

    if (Id.HasValue)
    {
      var (DocumentId, VersionId) = Id.GetValueOrDefault();

      df = Frame.PrefixId("DocumentVersion", $"{DocumentId}", $"{VersionId}");
    }

    return df;
  }

  /// <summary>
  /// Sets the audit fields on the frame's Original from whichever of the four audit interfaces
  /// Input implements. Each check is independent, so an input with only creation data leaves the
  /// update fields untouched. User keys pass through GetUserId and PolymorphicIds.FromUser, and
  /// timestamps are moved into the resolved target time zone. Returns the frame so calls can be
  /// chained.
  /// </summary>
  public static Frame<TPacket> WithMeta<TPacket>(
    this Frame<TPacket> This,
    object Input,
    Target_TimeZone_Resolved Target_TimeZone
  )
   where TPacket : Packet, new()
  {
    var frame = This;

    if (Input is ICreated_By cby) frame.Original.Created.By = PolymorphicIds.FromUser(GetUserId(cby.Created_By));

    if (Input is ICreated_At cat) frame.Original.Created.At = cat.Created_At.WithTimeZone(Target_TimeZone.Value);

    if (Input is IUpdated_By uby) frame.Original.Updated.By = PolymorphicIds.FromUser(GetUserId(uby.Updated_By));

    if (Input is IUpdated_At uat) frame.Original.Updated.At = uat.Updated_At.WithTimeZone(Target_TimeZone.Value);

    return frame;
  }
}
