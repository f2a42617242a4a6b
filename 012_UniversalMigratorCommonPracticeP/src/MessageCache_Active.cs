/*
 * Binds ListCache to MessageJson with no members; MessageCache derives from it and adds none.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(MessageCache))]
public class MessageCache_Active : ListCache<MessageJson> {
}
