/*
 * Parses the project out of each raw tree that IsWorldoxProject accepts, reading its last
 * version's full path, and keys the parsed WorldoxProject by that tree itself. Other trees are
 * skipped. ProjectDocumentFileCsvTreeCache looks projects up here by tree to expand them into
 * documents.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class WorldoxProjectCache : AsyncDictionary<DocumentFileCsvTree, WorldoxProject, (DocumentFileCsvTree, WorldoxProject)>
    {
        public required RawDocumentFileCsvTreeCache Cache { protected get; init; }

        // Each project is kept under its document tree, with the file list parsed from it.
        protected override DocumentFileCsvTree GetId((DocumentFileCsvTree, WorldoxProject) Input) => Input.Item1;

        protected override WorldoxProject GetValue((DocumentFileCsvTree, WorldoxProject) Input) => Input.Item2;

        protected override async IAsyncEnumerable<(DocumentFileCsvTree, WorldoxProject)> GetValuesAsync()
        {
            foreach (var v in Cache.SafeValues)
            {
                if (v.IsWorldoxProject() is false)
                    continue;

                var Parsed = WorldoxProjectParser.ParseSafe(v.Last.Version_FullPath);

                yield return (v, Parsed);
            }
        }
    }
}
