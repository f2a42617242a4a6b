/*
 * Cache of document files, loaded with the unchanged base client and query.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class DocumentFileApiCache : ApiCache<DocumentFileJson>
{
}
