/*
 * Cache of tags, loaded with the base class's unchanged client and query.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class TagApiCache : ApiCache<TagJson>
{
}
