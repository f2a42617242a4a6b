/*
 * Binds ListCache to NoteJson; MatterCache_Archived reads Matter_Ref ids through its NoteCache
 * subclass.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(NoteCache))]
public class NoteCache_Active : ListCache<NoteJson> {
}
