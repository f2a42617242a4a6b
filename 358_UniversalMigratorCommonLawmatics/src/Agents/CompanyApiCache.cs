/*
 * Cache of company items loaded through the endpoint query of the base class.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class CompanyApiCache : ApiCache<CompanyJson>
{
}
