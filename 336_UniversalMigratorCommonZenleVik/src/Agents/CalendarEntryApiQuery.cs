/*
 * Declares a long-keyed calendar entry query and an async dictionary cache filled from it.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class CalendarEntryApiQuery : ApiQuery<long, CalendarEntryJson>;

public class CalendarEntryApiCache :
    AsyncDictionary<long, CalendarEntryJson, CalendarEntryJson>.FromQuery<CalendarEntryApiQuery>;
