/*
 * Binds ListCache to PaymentJson; MatterCache_Archived reads Matter_Ref ids from the PaymentCache
 * subclass.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(PaymentCache))]
public class PaymentCache_Active : ListCache<PaymentJson> {
}
