/*
 * Two audit checks count migrated records and turn the counts into bar-style validation results.
 * Each check first lets the database group and count rows by raw values, then regroups those small
 * counts in memory by the Normalize form of each value. This way, raw variants that Normalize maps
 * to one key are merged and their counts added together. Contact names produce one check. Custom
 * field definitions produce one check per parent type.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Utilities.DataValidation.Agents
{
    internal sealed partial class AuditAgent : Agent<Include_Any>
    {
        private async Task<DataValidationCheck> Contacts_PeopleNamesAsync(MigrationDbContext Context, CancellationToken Token)
        {
            AgentLogger.Information("Contact Names");
            // Only contacts whose Final.Kind is 1 are counted.
            var Counts = await All<ContactPacket>(Context).Where(x => (int)x.Final.Kind == 1).GroupBy(x => new { First = x.Final.FirstName, Last = x.Final.LastName }).Select(x => new NameCount { First = x.Key.First, Last = x.Key.Last, Count = x.LongCount() }).ToListAsync(Token).DefaultAwait();
            // Two raw name pairs that Normalize maps to the same pair, with counts 1 and 1, become
            // one entry with Count 2.
            var Validation = Counts.GroupBy(x => (First: Normalize(x.First), Last: Normalize(x.Last)))
                .Select(x =>
                (
                    Empty: x.Key.First.Length == 0 && x.Key.Last.Length == 0,
                    Count: x.Sum(y => y.Count)
                ))
                .ToList();

            // A contact counts as unnamed only when both normalized parts have length zero.
            var Unnamed = Validation.Where(x => x.Empty).Sum(x => x.Count);
            // Every contact in a shared-name group is added, so three contacts named alike add 3,
            // not 2.
            var Mismatches = Validation.Where(x => !x.Empty && x.Count > 1).Sum(x => x.Count);
            var Singles = Validation.Where(x => !x.Empty && x.Count == 1).Sum(x => x.Count);
            return Bars(MigrationDbContextTables.ContactPacket, "Contact Names", "These agents try to name Contacts based upon some of the Phone/Mail information, but that's not always possible.  You may want to handle these Contacts manually.", [("Unnamed Contacts", Unnamed), ("Duplicate Contact Names", Mismatches), ("Singular Contact Names", Singles)], null);
        }
        private async Task<IReadOnlyList<DataValidationCheck>> CustomFields_ByParentAsync(MigrationDbContext Context, CancellationToken Token)
        {
            AgentLogger.Information("Custom Field Types");
            var Counts = await All<CustomFieldDefinitionPacket>(Context).GroupBy(x => new { Parent = x.Final.Parent.Type, x.Final.Kind }).Select(x => new ParentKindCount { Parent = x.Key.Parent, Kind = x.Key.Kind, Count = x.LongCount() }).ToListAsync(Token).DefaultAwait();
            var Parents = Counts.GroupBy(x => Normalize(x.Parent), StringComparer.Ordinal)
                .OrderBy(x => DisplayName(x.Select(y => y.Parent), "[Unnamed]"), StringComparer.OrdinalIgnoreCase)
                .ToList();
            // With no definitions, a single check with no bars is returned, so the report still
            // has a Custom Field Types entry.
            if (Parents.Count == 0)
            {
                return new DataValidationCheck[] { Bars(MigrationDbContextTables.CustomFieldDefinitionPacket, "Custom Field Types", "This data will be restructured later to reference a custom field label by enumeration instead of by name.", Array.Empty<(string, long)>(), null) };
            }
            else
            {
                // There is one check per normalized parent. Its bars are the normalized kinds with
                // summed counts, sorted case-insensitively, and "null" is used when DisplayName
                // finds no name.
                return Parents.Select(x => Bars(MigrationDbContextTables.CustomFieldDefinitionPacket, DisplayName(x.Select(y => y.Parent), "[Unnamed]"), "This data will be restructured later to reference a custom field label by enumeration instead of by name.", x.GroupBy(y => Normalize(y.Kind), StringComparer.Ordinal).Select(y => (DisplayName(y.Select(z => z.Kind), "null"), y.Sum(z => z.Count))).OrderBy(y => y.Item1, StringComparer.OrdinalIgnoreCase), null)).ToList();
            }
        }
    }
}
