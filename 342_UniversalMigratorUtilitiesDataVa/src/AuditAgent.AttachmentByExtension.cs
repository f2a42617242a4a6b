#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using Microsoft.EntityFrameworkCore;
 
#endregion

namespace UniversalMigrator.Utilities.DataValidation.Agents;

/// <summary>
/// Summary audit of the legacy database — counts by user
/// category, source type, and attachment extension.
/// </summary>
internal sealed partial class AuditAgent
    : Agent<Include_Any>
{
    #region Attachment — count by extension

    /// <summary>
    /// <c>AttachmentPacket</c> rows grouped by
    /// <c>Final.Extension</c>, with <c>(unknown)</c> substituted
    /// for the null / empty bucket. A non-empty bucket flags
    /// extensions the legacy code's media-type table didn't
    /// know about.
    /// </summary>
    private async Task<DataValidationCheck> AttachmentByExtension
    (
        MigrationDbContext Context,
        CancellationToken Token
    )
    {
        AgentLogger.Information(X0.IN);

        // Grouping runs on the normalized extension, so variants that Normalize maps to one value
        // share a bucket.
        List<IdExtensionCount> Rows = await All<AttachmentPacket>(Context)
            .Select(x => new
            {
                x.Final.Id,
                x.Final.Extension
            })
            // Normalize has no translation to SQL, so the rows are grouped as they come in.
            .AsAsyncEnumerable()
            .GroupBy(x => Normalize(x.Extension))
            .Select(x => new IdExtensionCount
            {
                Extension = x.Key,
                Count = x.LongCount()
            })
            .ToListAsync(Token)
            .DefaultAwait();

        // ── Shape the bar — alphabetical, blank extensions land
        //    under the dedicated (unknown) bucket.
        string Unknown = X0.PARTITION;

        // Null and empty both map to the one Unknown label; if Normalize yields both, two separate
        // bars carry that same label.
        List<(string Label, long Count)> Slice = Rows
            .Select(x => (Label: string.IsNullOrEmpty(x.Extension) ? Unknown
                                                                   : x.Extension,
                          x.Count))
            .OrderBy(X => X.Label, StringComparer.OrdinalIgnoreCase)
            .ToList();

        // The total is not emitted here; bars hold only the per-extension counts, in ignore-case
        // label order.
        return Bars(MigrationDbContextTables.AttachmentPacket,
                    X0.IN,
                    X0.REGION,
                    Slice);
    }

    #endregion
}
