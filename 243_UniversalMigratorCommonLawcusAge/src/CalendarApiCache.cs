/*
 * Binds ApiCache to long keys, CalendarJson values and CalendarApiQuery, adding nothing.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class CalendarApiCache : 
	ApiCache<long, CalendarJson, CalendarApiQuery>;
