/*
 * Gives one overlay per model id, matched without regard to case, drawn from the (path, overlay)
 * pairs in OverlayCache with the file paths dropped.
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

internal class OverlayCache_ByModel : AsyncDictionary<string, Overlay>
{
    public required OverlayCache Cache { protected get; init; }

    protected override string GetId(Overlay Input) => Input.ModelId;

    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

    /// <summary>
    /// When several overlays have model ids that differ only in case, DistinctBy keeps the first
    /// one the cache yields.
    /// </summary>
    protected override IAsyncEnumerable<Overlay> GetValuesAsync() => ((IAsyncEnumerable<(string, Overlay)>)Cache).Select(static x => x.Item2).DistinctBy(x => x.ModelId, StringComparer.InvariantCultureIgnoreCase);
}
