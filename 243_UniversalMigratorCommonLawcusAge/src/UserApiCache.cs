/*
 * Holds users keyed by long, filled through UserApiQuery, and adds no members of its own.
 */
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public class UserApiCache : ApiCache<long, UserJson, UserApiQuery>
	{
	}
}
