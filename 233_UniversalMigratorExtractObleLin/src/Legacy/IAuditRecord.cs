/*
 * Exposes nullable creator and updater logins and timestamps for a legacy record.
 */
using System;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal interface IAuditRecord
{
    string? Created_By_Login { get; }
    string? Updated_By_Login { get; }

    DateTime? Created_At { get; }
    DateTime? Updated_At { get; }
}
