/*
 * Lists time activities from the API's lists/time-activities path, paged by the base endpoint.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class TimeActivityEndpoint
    : Endpoint<long, TimeActivityJson>
{
    protected override Uri ListFragment() => ApiUri("lists/time-activities");
}
