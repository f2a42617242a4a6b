namespace UniversalMigrator.Extract.Elite.Legacy;

using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/* Query - Select ma.Subject as MatterId, mor.Subject as MatterOriginationRoleId, m.Subject as UserId, mo.DateFrom, mo.DateTill, mo.Percentage from Matter_Origination mo left join Master ma on ma.Master_Key = mo.MatterKey left join Master mor on mor.Master_Key = mo.MatterOriginationRoleKey left join Master m on m.Master_Key = mo.UserKey */
internal partial record MatterOrigination : LegacyRecord, IEquatable<MatterOrigination>
{
    /// <summary>
    /// Holds the Master Subject text reached through MatterKey, not the key itself; the same
    /// applies to the role and user columns below.
    /// </summary>
    public required string MatterId { get; init; }
    /// <summary>
    /// Carries the same Subject text that MatterOriginationRole exposes, so the two can be matched
    /// by string.
    /// </summary>
    public required string MatterOriginationRoleId { get; init; }
    public required string UserId { get; init; }
    public required DateTime DateFrom { get; init; }
    public required DateTime DateTill { get; init; }
    /// <summary>
    /// Decimal keeps the stored percentage exact, with no floating-point rounding when it is
    /// carried across.
    /// </summary>
    public required decimal Percentage { get; init; }
}

/* Query - Select mor.Subject from matter_originationrole mor */
internal partial record MatterOriginationRole : LegacyRecord<string>, IEquatable<MatterOriginationRole>
{
    /// <summary>
    /// Only the Subject column is selected, so this text is the whole of each role row.
    /// </summary>
    public required string Subject { get; init; }
}

/* Query - Select * from Matter_ParticipatingRelatedPartyContact as mprpc */
internal partial record MatterParticipatingRelatedPartyContact : LegacyRecord<long>, IEquatable<MatterParticipatingRelatedPartyContact>
{
    public required long RelatedPartyId { get; init; }
    public required string MatterId { get; init; }
    public required string Role { get; init; }
    /// <summary>
    /// Kept under its present name and nullable; the query selects every column, so rows may have
    /// no value here.
    /// </summary>
    public required string? __Unknown_PartyTypeId { get; init; }
    public required string? MatterParticipatingRelatedPartyContactRole2Id { get; init; }
    public required string? MatterParticipatingRelatedPartyContactRole1Id { get; init; }
    /// <summary>
    /// The audit columns are nullable because rows may lack them.
    /// </summary>
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }
    public required string? Created_By { get; init; }
    public required string? Updated_By { get; init; }
}

/* Query - Select mpcr1.Subject from matter_participatingrelatedpartycontactrole1 mpcr1 */
internal partial record MatterParticipatingRelatedPartyContactRole1 : LegacyRecord<string>, IEquatable<MatterParticipatingRelatedPartyContactRole1>
{
    public required string Subject { get; init; }
}

/* Query - Select mpcr2.Subject from matter_participatingrelatedpartycontactrole2 mpcr2 */
internal partial record MatterParticipatingRelatedPartyContactRole2 : LegacyRecord<string>, IEquatable<MatterParticipatingRelatedPartyContactRole2>
{
    public required string Subject { get; init; }
}
