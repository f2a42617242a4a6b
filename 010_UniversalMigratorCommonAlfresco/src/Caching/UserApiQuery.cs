/*
 * Fetches person records through ApiQuery's endpoint lookup, with nothing overridden.
 */
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class UserApiQuery : ApiQuery<PersonJson>
{
}
