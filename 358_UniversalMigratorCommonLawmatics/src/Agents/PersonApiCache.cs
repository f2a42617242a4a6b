/*
 * Cache of people, filled with the base class's default client and query.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class PersonApiCache : ApiCache<PersonJson>
{
}
