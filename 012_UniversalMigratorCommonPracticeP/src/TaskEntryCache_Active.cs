/*
 * Binds ListCache to TaskEntryJson with no members; MatterCache_Archived reads Matter_Ref ids from
 * its TaskEntryCache subclass.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(TaskEntryCache))]
public class TaskEntryCache_Active : ListCache<TaskEntryJson> {
}
