/*
 * Binds ListCache to RelationshipJson; its RelationshipCache subclass supplies both Contact_Ref
 * ids and Matter_Ref ids to _Archived caches.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(RelationshipCache))]
public class RelationshipCache_Active : ListCache<RelationshipJson> {
}
