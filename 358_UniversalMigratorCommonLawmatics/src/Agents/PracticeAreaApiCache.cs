/*
 * Cache of practice areas, loaded through the default endpoint query.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class PracticeAreaApiCache : ApiCache<PracticeAreaJson>
{
}
