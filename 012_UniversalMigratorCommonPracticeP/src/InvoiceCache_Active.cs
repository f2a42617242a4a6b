/*
 * Binds ListCache to InvoiceJson with no members; MatterCache_Archived reads Matter_Ref ids from
 * its InvoiceCache subclass.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(InvoiceCache))]
public class InvoiceCache_Active : ListCache<InvoiceJson> {
}
