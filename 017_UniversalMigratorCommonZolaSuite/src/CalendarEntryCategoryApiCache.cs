/*
 * Binds the ApiCache base to long and CalendarEntryCategoryJson, adding no members.
 */
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class CalendarEntryCategoryApiCache : ApiCache<long, CalendarEntryCategoryJson>;
