/*
 * Points the keyed endpoint at calendar entries: items come from the "CalendarEntry" node, pages
 * from "PagedCalendarEntrys".
 */
using System;

namespace UniversalMigrator.Connectivity.TimeSolv
{
    public class CalendarEntryEndpoint : Endpoint<long, CalendarEntryJson>
    {
        protected override String ItemResponseNode() =>
            "CalendarEntry";

        protected override String PageResponseNode() =>
            "Paged" + ItemResponseNode() + "s";
    }
}
