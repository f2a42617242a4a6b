using System.Collections.Generic;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    /// <summary>
    /// Maps each project record to the project parsed from its latest version's file.
    /// </summary>
    internal class WorldoxProjectCache : AsyncDictionary<DocumentFileCsvTree, WorldoxProject, (DocumentFileCsvTree, WorldoxProject)>
    {
        public required RawDocumentFileCsvTreeCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<(DocumentFileCsvTree, WorldoxProject)> GetValuesAsync()
        {
            foreach (var v in Cache.SafeValues)
            {
                if (v.IsWorldoxProject() is false)
                    continue;

                // Parsing uses the safe variant, so a malformed project file still yields an entry
                // rather than aborting the whole cache.
                var Parsed = WorldoxProjectParser.ParseSafe(v.Last.Version_FullPath);

                yield return (v, Parsed);
            }
        }
    }
}
