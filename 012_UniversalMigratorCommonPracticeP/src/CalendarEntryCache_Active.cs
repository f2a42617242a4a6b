/*
 * Binds ListCache to CalendarEntryJson and adds nothing; MatterCache_Archived reads Matter_Ref ids
 * through its CalendarEntryCache subclass.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(CalendarEntryCache))]
public class CalendarEntryCache_Active : ListCache<CalendarEntryJson> {
}
