using System.Buffers;
using System.Linq.Expressions;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Options;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass]
[TestReference(typeof(RelationshipCache_Active))]
public partial class RelationshipCache : RelationshipCache_Active {
}
