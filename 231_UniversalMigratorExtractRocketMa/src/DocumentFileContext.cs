/*
 * Immutable record that pairs a document's content with its folder-name path, object path and
 * owning matter; every member must be set when it is built.
 */
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal record DocumentFileContext : DisplayRecord
{
    public required ImmutableArray<string> FolderPath { get; init; }
    public required ImmutableArray<object> ObjectPath { get; init; }
    public required object Content { get; init; }
    public required MatterReportItem Matter { get; init; }
}
