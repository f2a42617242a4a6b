/*
 * Holds one CosmoLex file system entry together with its absolute and relative chains of entries,
 * and shows only that entry in debugger output.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal record DocumentContentContext : DisplayRecord
{
    public DocumentContentContext(
        FileSystemEntryJson Item,
        ImmutableList<FileSystemEntryJson> AbsolutePath,
        ImmutableList<FileSystemEntryJson> RelativePath)
    {
        // The Item parameter is stored as Content, and both path lists are kept exactly as passed
        // in.
        Content = Item;
        this.AbsolutePath = AbsolutePath;
        this.RelativePath = RelativePath;
    }

    public FileSystemEntryJson Content { get; init; }

    public ImmutableList<FileSystemEntryJson> AbsolutePath { get; init; } = [];

    public ImmutableList<FileSystemEntryJson> RelativePath { get; init; } = [];

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only Content is added to the base display, so the two path lists never appear in
        // debugger output.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Content);
    }
}
