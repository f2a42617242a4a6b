/*
 * Binds ListCache to FeeActivityJson; its FeeActivityCache subclass supplies Item_Ref and
 * Matter_Ref ids to two _Archived caches.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(FeeActivityCache))]
public class FeeActivityCache_Active : ListCache<FeeActivityJson> {
}
