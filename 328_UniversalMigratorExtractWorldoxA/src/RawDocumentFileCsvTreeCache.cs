/*
 * Groups the cached CSV rows by Document_Id and wraps each group in a DocumentFileCsvTree, so each
 * tree holds all rows sharing one document id.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class RawDocumentFileCsvTreeCache : AsyncDictionary<string, DocumentFileCsvTree>
    {
        public required DocumentFileCsvCache Cache { protected get; init; }

        protected override IAsyncEnumerable<DocumentFileCsvTree> GetValuesAsync() =>
            Cache
            .Values
            .GroupBy(x => x.Document_Id)
            .Select(G => new DocumentFileCsvTree(G))
            .ToAsyncEnumerable();
    }
}
