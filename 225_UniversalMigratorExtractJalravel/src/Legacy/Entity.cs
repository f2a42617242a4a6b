/*
 * Holds one row from the legacy entity table as an immutable record. Id comes from
 * LegacyRecord<long>, and every other column is a required init-only property. Because of this,
 * instances are built only by an object initializer that sets them all, as Parser does.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

internal partial record Entity : LegacyRecord<long>
{
    /// <summary>
    /// An explicit parameterless constructor. The required members must still be set by the
    /// initializer.
    /// </summary>
    public Entity()
    {
    }
    /// <summary>
    /// This LinkId is nullable, while EntityContext declares its LinkId as a non-nullable long,
    /// even though both are read with context.LinkId.
    /// </summary>
    public required long? LinkId { get; init; }
    public required long? PhoneAddressGroupId { get; init; }
    public required long? PostalAddressGroupId { get; init; }
    public required long? PartyGroupId { get; init; }
    public required EntityKind Kind { get; init; }
    public required string? Name { get; init; }
    public required string? DisplayName { get; init; }
    public required string? ActualName { get; init; }
    public required string? OrgName { get; init; }
    public required string? TradingName { get; init; }
    public required string? BusinessNumber { get; init; }
    public required string? OrgNumber { get; init; }
    public required string? OrgType { get; init; }
    public required string? Title { get; init; }
    public required string? FirstName { get; init; }
    public required string? MiddleName { get; init; }
    public required string? LastName { get; init; }
    public required string? FullName { get; init; }
    public required DateTime? Birth_Date { get; init; }
    public required string? Birth_Place { get; init; }
    /// <summary>
    /// This is a plain bool, not nullable, unlike the birth and death dates and places around it.
    /// </summary>
    public required bool Death_IsDeceased { get; init; }
    public required DateTime? Death_Date { get; init; }
    public required string? Death_Place { get; init; }
    public required string? Prefix { get; init; }
    public required string? Email1 { get; init; }
    public required string? Email2 { get; init; }
    public required string? Website { get; init; }
    public required string? Notes { get; init; }
    /// <summary>
    /// The audit timestamps are typed as DateTimeOffset, while Birth_Date and Death_Date are plain
    /// DateTime.
    /// </summary>
    public required DateTimeOffset? Created_At { get; init; }
    public required DateTimeOffset? Updated_At { get; init; }

    /// <summary>
    /// Extends the base debugger text by adding Kind to the type section and DisplayName to the
    /// data section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Type.Add(Kind).Data.Add(DisplayName);
}
