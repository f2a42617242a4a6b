using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

/// <summary>
/// DocumentFileCache_Active names this class as its parent for test references.
/// </summary>
[ReferencableClass]
[TestReference(typeof(DocumentFileCache_Active))]
public class DocumentFileCache : DocumentFileCache_Active {
}
