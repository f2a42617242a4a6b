/*
 * Binds ListCache to BankAccountJson with no members of its own; BankAccountCache derives from it
 * directly.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(BankAccountCache))]
public class BankAccountCache_Active : ListCache<BankAccountJson> {
}
