/*
 * Binds ListCache to DocumentFileJson unchanged; DocumentFileCache narrows its values by dropping
 * entries whose Is_Folder is true.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(DocumentFileCache))]
public class DocumentFileCache_Active : ListCache<DocumentFileJson> {
}
