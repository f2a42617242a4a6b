/*
 * Cache of expense activities, loaded with the default client and query.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class ExpenseActivityApiCache : ApiCache<ExpenseActivityJson>
{
}
