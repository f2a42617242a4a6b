/*
 * Caches contact page items keyed by long, filled from ContactSummaryApiQuery.
 */
using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Caching;


public class ContactSummaryApiCache : AsyncDictionary<long, ContactPageJsonItem, ContactPageJsonItem>.FromQuery<ContactSummaryApiQuery>
{
}
