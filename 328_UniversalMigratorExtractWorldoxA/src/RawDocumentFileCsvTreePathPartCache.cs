/*
 * Indexes each raw document tree under its last version's full path and under every trailing part
 * of it, compared case-insensitively, so a path recorded elsewhere can still find its tree when
 * leading folders differ. One key can map to several trees.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class RawDocumentFileCsvTreePathPartCache : AsyncMultiLookup<string, DocumentFileCsvTree>
    {
        public required RawDocumentFileCsvTreeCache Cache { protected get; init; }

        protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

        public static IEnumerable<string> GetPathParts(DocumentFileCsvTree Input) => GetPathParts(Input.Last.Version_FullPath);

        /// <summary>
        /// Yields longest first; for A\B\c.doc with a backslash separator: A\B\c.doc, B\c.doc, then
        /// c.doc. A trailing separator adds an empty key.
        /// </summary>
        public static IEnumerable<string> GetPathParts(string FullPath)
        {
            yield return FullPath;

            foreach (var Start in FullPath.AllIndexesOf(PathPart.Separator.Char()))
            {
                var End = Start + 1;
                yield return FullPath.Substring(End);
            }
        }

        protected override IEnumerable<KeyValuePair<string, DocumentFileCsvTree>> GetKeyValuePairs(DocumentFileCsvTree Input)
        {
            foreach (var Id in GetPathParts(Input))
                yield return KeyValuePair.Create(Id, Input);
        }

        protected override IAsyncEnumerable<DocumentFileCsvTree> GetValuesAsync() => Cache.SafeValues.ToAsyncEnumerable();
    }
}
