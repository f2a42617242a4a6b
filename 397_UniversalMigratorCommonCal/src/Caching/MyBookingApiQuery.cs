/*
 * Fixes the generic ApiQuery to long and BookingJson, adding no members.
 */
using UniversalMigrator.Connectivity.Cal;

namespace UniversalMigrator.Common.Cal.Caching;

public class MyBookingApiQuery : ApiQuery<long, BookingJson>
{
}
