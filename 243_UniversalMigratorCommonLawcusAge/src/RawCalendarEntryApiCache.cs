/*
 * Binds ApiCache to long keys, CalendarEntryJson values and RawCalendarEntryApiQuery, adding
 * nothing.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class RawCalendarEntryApiCache : 
	ApiCache<long, CalendarEntryJson, RawCalendarEntryApiQuery>;
