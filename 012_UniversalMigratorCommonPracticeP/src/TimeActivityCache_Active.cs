/*
 * Binds ListCache to TimeActivityJson; three _Archived caches read item, matter or user ids from
 * its TimeActivityCache subclass.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(TimeActivityCache))]
public class TimeActivityCache_Active : ListCache<TimeActivityJson> {
}
