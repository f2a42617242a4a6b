/*
 * Cache of custom contact types, filled with the base class's default loading.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class CustomContactTypeApiCache : ApiCache<CustomContactTypeJson>
{
}
