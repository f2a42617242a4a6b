/*
 * Binds ListCache to MatterJson; MatterCache_Archived pairs with it as the second type argument of
 * GetCache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(MatterCache))]
public class MatterCache_Active : ListCache<MatterJson> {
}
