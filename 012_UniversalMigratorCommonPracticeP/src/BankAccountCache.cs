using System.Buffers;
using System.Linq.Expressions;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[Options]
[ReferencableClass]
[TestReference(typeof(BankAccountCache_Active))]
public partial class BankAccountCache : BankAccountCache_Active {
}
