/*
 * Fetches site records through ApiQuery's endpoint lookup, with nothing overridden.
 */
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class SiteApiQuery : ApiQuery<SiteJson>
{
}
