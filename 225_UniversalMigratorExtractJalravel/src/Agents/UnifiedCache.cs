/*
 * Merges data-driven models and overlays into one entry per SqlTable, looked up without regard to
 * case. Every model is folded in first, with the attributes and attribute groups gathered from the
 * chain AllBases returns for it. Each overlay then adds its own attributes and groups to the
 * matching builder. Finally, the builders are frozen and yielded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Source;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Extract.Jalravel.Xml;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class UnifiedCache : AsyncDictionary<string, UnifiedCacheEntry>
{
    public required DataDrivenModelCache_ByModel Models { protected get; init; }

    public required OverlayCache_ByModel Overlays { protected get; init; }

    protected override string GetId(UnifiedCacheEntry Input) => Input.SqlTable;

    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

    protected override async IAsyncEnumerable<UnifiedCacheEntry> GetValuesAsync()
    {
        // Builders are shared between the model and overlay passes, so a model and an overlay that
        // FindOrCreate maps to the same builder end up in a single entry.
        var combined = new Dictionary<string, UnifiedCacheEntryBuilder>(StringComparer.InvariantCultureIgnoreCase);

        foreach (var item in Models.Values)
        {
            var output = combined.FindOrCreate(item);

            var bases = item.AllBases(Models).ToList();
            // Attributes repeated across the bases are kept once per Name, with the first
            // occurrence winning; groups are not deduplicated.
            var attributes = bases.SelectMany(static x => x.Attributes.EmptyIfNull()).DistinctBy(static x => x.Name).ToList();
            var groups = bases.SelectMany(static x => x.AttributeGroups.EmptyIfNull()).ToList();

            foreach (var attribute in attributes)
            {
                output.Attributes.FindOrCreate(attribute);
            }

            foreach (var group in groups)
            {
                var outputGroup = output.Groups.FindOrCreate(group);
                foreach (var attributeId in group.Attributes.EmptyIfNull().ToList())
                {
                    // Model group members hold the attribute id in Value, whereas overlay group
                    // members use Id.
                    outputGroup.AttributeIds.Add(attributeId.Value.Coalesce());
                }
            }
        }

        // Overlays run after all models, so their attributes and group members are added onto what
        // the models already put in each builder.
        foreach (var item in Overlays.Values)
        {
            var output = combined.FindOrCreate(item);

            var attributes = item.Attributes.EmptyIfNull().ToList();
            var groups = item.AttributeGroups.EmptyIfNull().ToList();

            foreach (var attribute in attributes)
            {
                output.Attributes.FindOrCreate(attribute);
            }

            foreach (var group in groups)
            {
                var outputGroup = output.Groups.FindOrCreate(group);
                foreach (var attributeId in group.Attributes.EmptyIfNull().ToList())
                {
                    outputGroup.AttributeIds.Add(attributeId.Id.Coalesce());
                }
            }
        }

        foreach (var item in combined.Values)
        {
            yield return item.Freeze();
        }
    }
}
