/*
 * Binds ListCache to AccountJson and adds no members, so ListCache supplies all of its behavior.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[TestReference(ChildOfClassName = nameof(AccountCache))]
public class AccountCache_Active : ListCache<AccountJson> {
}
