/*
 * Builds two audit checks over migrated matter data by counting rows in the database and passing
 * the counts to Bars. One check loads a category type's ids and subjects, counts matters per
 * category key and lets CategorySegments join the two lists. The other check counts all matters
 * and the matters with no usable client contact id.
 */
using System.Linq.Expressions;
using App.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Utilities.DataValidation.Agents;

internal sealed partial class AuditAgent : Agent<UniversalMigrator.Agents.Include_Any>
{
    /// <summary>
    /// The categoryId expression selects the category key of each matter frame, so one method
    /// serves any category type that derives from CategoryPacket.
    /// </summary>
    private async Task<DataValidationCheck> MatterCategoryUtilizationAsync<
        TCategory>(
        MigrationDbContext context,
        string table,
        string description,
        Expression<Func<Frame<MatterPacket>, string>> categoryId,
        CancellationToken token)
        where TCategory : CategoryPacket, new()
    {
        AgentLogger.Information(StringTable.GetString50());

        var categories = await All<TCategory>(context)
            .Select(au => new CategoryRow
            {
                Id = au.Final.Id,
                Subject = au.Final.Subject
            })
            .ToListAsync(token)
            .DefaultAwait();

        // The grouping runs in the database, so only one key and its count come back for each
        // distinct category value.
        var categoryCounts = await All<MatterPacket>(context)
            .GroupBy(categoryId)
            .Select(gd => new KeyCount
            {
                Key = gd.Key,
                Count = gd.LongCount()
            }).ToListAsync(token)
            .DefaultAwait();

        return Bars(
            table,
            StringTable.GetString50(),
            description,
            CategorySegments(
                categories,
                categoryCounts),
            null);
    }

    private async Task<DataValidationCheck> Matters_NoClientAsync(
        MigrationDbContext context,
        CancellationToken token)
    {
        AgentLogger.Information(StringTable.GetString90());

        // This only builds a query. Each LongCountAsync below sends its own count query over the
        // same matter set.
        var matters = All<MatterPacket>(context);

        var total = await matters
            .LongCountAsync(
                token)
            .DefaultAwait();

        // An id counts as missing when it is null or when its trimmed text equals the string-table
        // value.
        var missing = await matters
            .LongCountAsync(
                cd =>
                    cd.Final.ClientContact.Id == null ||
                    cd.Final.ClientContact.Id.Trim() == StringTable.GetString26(),
                token)
            .DefaultAwait();

        // The second segment is the value Rest derives from the total and the missing count.
        return Bars(
            MigrationDbContextTables.MatterPacket,
            StringTable.GetString90(),
            StringTable.GetString91(),
            new CountMetricList<(string, long)>(
                new (string, long)[]
                {
                    (StringTable.GetString92(), missing),
                    (StringTable.GetString93(), Rest(total, missing))
                }),
            null);
    }
}
