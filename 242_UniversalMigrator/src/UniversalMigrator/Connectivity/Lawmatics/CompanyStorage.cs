/*
 * Stores one company as a row typed by its JSON source, keeping name, email, phone, client id and
 * company id as nullable columns.
 */
using Microsoft.EntityFrameworkCore;

using Framework.Storage;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class CompanyStorage : StorageBase<CompanyJson>
{
    public required string? Name { get; set; }

    public required string? Email { get; set; }

    public required string? Phone { get; set; }

    public required string? Client_Id { get; set; }

    public required string? Company_Id { get; set; }
}
