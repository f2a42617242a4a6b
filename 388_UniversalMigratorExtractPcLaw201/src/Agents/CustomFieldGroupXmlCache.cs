/*
 * Loads custom field groups, parsed from an XML file, into an async dictionary keyed by long.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Extract.PcLaw2014.Legacy;

namespace UniversalMigrator.Extract.PcLaw2014.Agents
{
    internal class CustomFieldGroupXmlCache : AsyncDictionary<long, Legacy.CustomFieldGroupXml>
    {
        public required UniversalMigrator.Agents.Include_CustomFieldDefinition_RootPath Options { protected get; init; }

        /// <summary>
        /// Options is cast to Include_FullPath to build the file path, and the parser's synchronous
        /// result is wrapped with ToAsyncEnumerable.
        /// </summary>
        protected override IAsyncEnumerable<CustomFieldGroupXml> GetValuesAsync() => CustomXmlParser.FromPath(((UniversalMigrator.Agents.Include_FullPath)Options).TryJoinPath()).ToAsyncEnumerable();
    }
}
