/*
 * Specializes the generic API cache to string keys for derived caches.
 */
namespace UniversalMigrator.Common.Wix.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Wix;

public abstract class ApiCache<TValue> : ApiCache<string, TValue>
{
}
