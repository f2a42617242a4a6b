/*
 * Builds a bar-chart check that counts, for each user-category subject name, the distinct
 * participants linked to it, headed by a total of assigned users who also appear among UserPacket
 * rows. Category rows are loaded and mapped from normalized id to a subject name. Link rows are
 * grouped by category and participant pair in the query, then normalized and collected into
 * per-category sets in memory. Categories whose names match case-insensitively share one bucket,
 * and categories without links still get a zero bucket.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using App.Text;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using Microsoft.EntityFrameworkCore;

#endregion

namespace UniversalMigrator.Utilities.DataValidation.Agents;

internal sealed partial class AuditAgent
    : Agent<Include_Any>
{
    #region UserCategory — count by name

    /// <summary>
    /// <c>UserCategoryPacket</c> rows grouped by the
    /// subject name of <c>Final.Subject</c>, each counted by
    /// the distinct users assigned to the category.
    /// </summary>
    private async Task<DataValidationCheck> UserCategories_UtilizationAsync
    (
        MigrationDbContext Context,
        CancellationToken Token
    )
    {
        AgentLogger.Information(StringTable.GetString50());

        List<CategoryRow> Rows = await All<UserCategoryPacket>(Context)
            .Select(x => new CategoryRow
            {
                Id = x.Final.Id,
                Subject = x.Final.Subject
            })
            .ToListAsync(Token)
            .DefaultAwait();

        // Rows whose ids normalize to the same key collapse into one entry. Its name comes from
        // SubjectName, given the first non-blank subject in the group (null if all are blank) and
        // the key.
        Dictionary<string, string> SubjectById = Rows
            .GroupBy(x => Normalize(x.Id),
                StringComparer.Ordinal)
            .ToDictionary(
                x => x.Key,
                x => SubjectName(
                    x.Select(y => y.Subject)
                        .FirstOrDefault(y => !IsBlank(y)),
                    x.Key),
                StringComparer.Ordinal);

        // ── Pull the assigned-user links ───────────
        List<CategoryLinkCount> Links = await All<UserCategoryParticipatingEntityPacket>(Context)
            .GroupBy(x => new
            {
                CategoryId = x.Final.UserCategory.Id,
                ParticipantId = x.Final.Participant.Id
            })
            .Select(x => new CategoryLinkCount
            {
                CategoryId = x.Key.CategoryId,
                ParticipantId = x.Key.ParticipantId,
                Count = x.LongCount()
            })
            .ToListAsync(Token)
            .DefaultAwait();

        // ── Aggregate per category — overall + assigned
        Dictionary<string, HashSet<string>> UsersByCategory =
            new(StringComparer.Ordinal);

        // Collects every participant with at least one usable link in any category; the total
        // further down counts only users found in this set.
        HashSet<string> Assigned =
            new(StringComparer.Ordinal);

        foreach (CategoryLinkCount entry in Links)
        {
            string CategoryId = Normalize(entry.CategoryId);
            string ParticipantId = Normalize(entry.ParticipantId);

            // A link whose category or participant id normalizes to empty is skipped, so it counts
            // toward no category and not toward the total.
            if (CategoryId.Length == 0
                || ParticipantId.Length == 0)
                continue;

            Assigned.Add(ParticipantId);

            if (!UsersByCategory.TryGetValue(
                    CategoryId, out HashSet<string>? Set))
            {
                Set = new HashSet<string>(StringComparer.Ordinal);
                UsersByCategory[CategoryId] = Set;
            }

            // Because this is a set, a participant linked several times to the same category still
            // adds only one to that category.
            Set.Add(ParticipantId);
        }

        // Names are compared ignoring case, so category ids whose names differ only by case add
        // into one bucket. For example, sets of 2 and 3 users give 5, even if one user sits in
        // both sets.
        Dictionary<string, long> Counts =
            new(StringComparer.OrdinalIgnoreCase);

        foreach (KeyValuePair<string, HashSet<string>> entry in UsersByCategory)
        {
            // A category id that appears in links but has no category row is named by SubjectName
            // with a null subject.
            string Key = SubjectById.TryGetValue(entry.Key, out string? Name)
                ? Name
                : SubjectName(null, entry.Key);

            long Value = Counts.GetValueOrDefault(Key);
            Counts[Key] = Value + entry.Value.Count;
        }

        // Always emit a bucket for every category, also one
        // without assigned users.
        foreach (string Name in SubjectById.Values)
            Counts.TryAdd(Name, 0);

        // ── Pull the distinct-user count ───────────
        List<KeyCount> Users = await All<UserPacket>(Context)
            .GroupBy(x => x.Final.Id)
            .Select(x => new KeyCount
            {
                Key = x.Key,
                Count = x.LongCount()
            })
            .ToListAsync(Token)
            .DefaultAwait();

        // Each assigned user id counts once, however often it repeats among UserPacket rows.
        long TotalUsers = Users
            .Select(x => Normalize(x.Key))
            .Where(x => Assigned.Contains(x))
            .Distinct(StringComparer.Ordinal)
            .LongCount();

        // ── Shape the bar — total users first, then alphabetical
        //    subjects with their count ───────────
        List<(string Label, long Count)> Slice =
        [
            (StringTable.GetString27(), TotalUsers)
        ];

        // The subject buckets follow the total, sorted ignoring case, and each keeps the count
        // summed above.
        Slice.AddRange(Counts.Keys
            .Order(StringComparer.OrdinalIgnoreCase)
            .Select(Key => (Label: Key,
                            Count: Counts[Key])));

        return Bars(MigrationDbContextTables.UserCategoryPacket,
                    StringTable.GetString50(),
                    StringTable.GetString113(),
                    Slice);
    }

    #endregion
}
