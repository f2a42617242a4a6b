/*
 * Binds ListCache to PhoneCommunicationJson with no members; MatterCache_Archived reads Matter_Ref
 * ids through its PhoneCommunicationCache subclass.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(PhoneCommunicationCache))]
public class PhoneCommunicationCache_Active : ListCache<PhoneCommunicationJson> {
}
