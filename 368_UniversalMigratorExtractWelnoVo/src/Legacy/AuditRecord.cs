/*
 * Extends LegacyRecord<T> with who created and last updated a row, held as user-id strings that
 * default to empty, and when, held as optional local timestamps left null when unset.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks.Sources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using DateTime = System.DateTime;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal record AuditRecord<T> : LegacyRecord<T>
{
    public string Created_By_UserId { get; init; } = string.Empty;
    public string Updated_By_UserId { get; init; } = string.Empty;
    public DateTime? Created_At_Local { get; init; }
    public DateTime? Updated_At_Local { get; init; }
}
