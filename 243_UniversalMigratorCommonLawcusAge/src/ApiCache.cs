/*
 * Declares no members of its own; it only ties an async dictionary keyed by TKey to a query type
 * that must produce TValue.
 */
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public abstract class ApiCache<TKey, TValue, TQuery> : AsyncDictionary<TKey, TValue, TValue>.FromQuery<TQuery> where TQuery : AsyncQuery<TValue>
	{
	}
}
