/*
 * Builds a cache of custom field group definitions, keyed by a long Id, from XML files instead of
 * from the legacy database. The class attributes carry SQL that makes the Id column bigint NOT
 * NULL and gives it a unique clustered index.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;
    using UniversalMigrator.Data.Tables;

    [Agents.Cache]
    [Agents.Index("ALTER TABLE " + nameof(CustomFieldGroupXmlCache) + " ALTER COLUMN " + nameof(CustomFieldGroupXmlCache.Id) + " bigint NOT NULL")]
    [Agents.Index("CREATE UNIQUE CLUSTERED INDEX " + nameof(CustomFieldGroupXmlCache) + "_Id" + " ON " + nameof(CustomFieldGroupXmlCache) + "(" + nameof(CustomFieldGroupXmlCache.Id) + ")")]
    internal partial class CustomFieldGroupXmlCache : AsyncDictionary<long, CustomFieldGroupXml>
    {
        [AgentOption]
        public required Include_CustomFieldDefinition_RootPath Options { protected get; init; }

        protected override IAsyncEnumerable<CustomFieldGroupXml> GetValuesAsync()
        {
            // CustomXmlParser reads the definitions from the path that Options builds.
            // ToAsyncEnumerable turns that synchronous sequence into the async sequence the base
            // dictionary expects.
            return CustomXmlParser.FromPath(Options.TryJoinPath()).ToAsyncEnumerable();
        }
    }
}
