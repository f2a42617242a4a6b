/*
 * Fetches tag records through ApiQuery's endpoint lookup, with nothing overridden.
 */
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class TagApiQuery : ApiQuery<TagJson>
{
}
