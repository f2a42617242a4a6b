/*
 * Holds one client from the legacy accounting data: company, name parts, main and billing
 * addresses, notes, phone, fax and email. ClientMatter's parser fills it from the joined client
 * columns, with string identifiers.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaAccounting.Legacy;

internal record Client : LegacyRecord<string>
{
    public required string Company { get; init; }
    public required string FirstName { get; init; }
    public required string MiddleName { get; init; }
    public required string LastName { get; init; }
    public required Address Address_Main { get; init; }
    public required Address Address_Bill { get; init; }
    public required string Notes { get; init; }
    public required string Home_Phone { get; init; }
    public required string Work_Phone { get; init; }
    public required string Home_Fax { get; init; }
    public required string Email { get; init; }
}
