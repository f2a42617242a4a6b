/*
 * Publishes document trees from either the project tree cache or the raw tree cache, chosen by
 * Projects_Convert. GetDependencies removes the cache that is not read from the dependency list.
 * GetValuesAsync then streams the chosen cache's values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class DocumentFileCsvTreeCache : AsyncDictionary<string, DocumentFileCsvTree>
    {
        public required RawDocumentFileCsvTreeCache RawCache { protected get; init; }
        public required ProjectDocumentFileCsvTreeCache ProjectCache { protected get; init; }
        public required DocumentFileCsvTreeCacheOptions Context { protected get; init; }

        public override IEnumerable<IAsyncInitializer> GetDependencies()
        {
            // ToList gives a list that can be edited, so one cache can be removed from it.
            var dependencies = base.GetDependencies().ToList();

            if (Context.Projects_Convert)
            {
                dependencies.Remove(RawCache);
            }
            else
            {
                dependencies.Remove(ProjectCache);
            }

            return dependencies;
        }

        protected override async IAsyncEnumerable<DocumentFileCsvTree> GetValuesAsync()
        {
            var caches = Context.Projects_Convert
                ? ProjectCache.Values
                : RawCache.Values;

            // Values is enumerated synchronously, and each tree is yielded to fit the async
            // stream.
            foreach (var value in caches)
            {
                yield return value;
            }
        }
    }
}
