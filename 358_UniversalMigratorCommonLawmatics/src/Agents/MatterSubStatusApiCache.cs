/*
 * Cache of matter sub-statuses, which also feeds the lookup of sub-statuses by name.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class MatterSubStatusApiCache : ApiCache<MatterSubStatusJson>
{
}
