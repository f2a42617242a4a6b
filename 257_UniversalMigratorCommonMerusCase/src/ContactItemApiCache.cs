/*
 * Exposes ContactItemApiCacheAggregate under this name, adding no members.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class ContactItemApiCache : ContactItemApiCacheAggregate
{
}
