using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Source;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Jalravel.Xml;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class OverlayCache : AsyncDictionary<string, (string, Overlay)>
{
    public required Include_CustomFieldDefinition_RootPath RootPath { protected get; init; }

    /// <summary>
    /// Each overlay is kept under the id of the model it overlays, beside the path of its file.
    /// </summary>
    protected override string GetId((string, Overlay) Input) => Input.Item2.ModelId;

    protected override async IAsyncEnumerable<(string, Overlay)> GetValuesAsync()
    {
        // When the root path does not resolve, no overlays are produced and the cache stays empty
        // rather than failing.
        if (RootPath.TryJoinPath() is { } rootPathRealized)
        {
            // Each parsed pair is passed through in parser order, unfiltered.
            foreach (var item in OverlayParser.FromPath(rootPathRealized))
            {
                yield return item;
            }
        }
    }
}
