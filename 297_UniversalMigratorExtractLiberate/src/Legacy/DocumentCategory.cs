/*
 * Holds the fields that the custom and standard document category records share; each of those
 * records supplies its own parser and query. The debugger display adds Subject to the base.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal abstract record DocumentCategory : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required long DisplayOrder { get; init; }
    public required string ParentCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);
}
