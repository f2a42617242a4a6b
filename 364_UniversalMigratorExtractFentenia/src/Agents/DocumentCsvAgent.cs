/*
 * Builds one file blob for each CSV document row that the cache yields. The query's relative
 * source path is split into segments, with empty entries removed. Those segments, followed by the
 * row's ObjectId_0, are joined under the content root to form the content path. The same segments,
 * followed by the row's FileName, are joined into the blob's folder-style Name. Version is always
 * 0.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.FenteniaCloud.Data;
using UniversalMigrator.Extract.FenteniaCloud.Data.Tabular;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents
{
    internal class DocumentCsvAgent : Agent<DocumentCsv, Include_Any>
    {
        public DocumentCsvAgent() { }

        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
        public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }
        public required DocumentCsvQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCsv Input, QueryExtractorInputContext InputContext)
        {
            // The segments are used twice. With the object id appended, they give the content
            // path. With the file name appended, they give the name.
            var relativeFilePath = InputContext.Query.RelativeSourcePath.SplitPath(StringSplitOptions.RemoveEmptyEntries).ToArray();

            // Example: if the relative source path is "A/B" and ObjectId_0 is "X", the content
            // path is the root joined with A, B and X.
            var contentPath = Include_DocumentContent_RootPath.JoinPath([.. relativeFilePath, Input.ObjectId_0]);

            var parts = new LinkedList<string>();
            foreach (var part in InputContext.Query.RelativeSourcePath.SplitPath(StringSplitOptions.RemoveEmptyEntries))
                parts.AddLast(part);
            parts.AddLast(Input.FileName);

            yield return new DocumentBlob()
            {
                Name = FolderNames.JoinFolderName(parts),
                Type = DocumentType.File,
                ContentPath = contentPath,
                Version = 0
            };
        }

        protected override IAsyncEnumerable<DocumentCsv> GetItemsAsync(CancellationToken Token)
        {
            // The query object is enumerated directly as the agent's item source.
            return Cache;
        }
    }
}
