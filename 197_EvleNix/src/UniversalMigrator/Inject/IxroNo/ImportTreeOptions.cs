/*
 * Settings for generating one level of an import tree. The generator copies the record for each
 * subfolder, replacing Source_Path, Destination_Folder, Author and Category, and passes every
 * other setting down unchanged.
 */
using System;
using System.Collections.Immutable;
using UniversalMigrator.Common.IxroNo;

namespace UniversalMigrator.Inject.IxroNo;

public record ImportTreeOptions : DisplayRecord
{
    public string Source_Path { get; init; } = default!;

    public string Destination_MatterId { get; init; } = default!;

    public ImmutableList<String> Destination_Folder { get; init; } = ImmutableList.Create<String>();






    public DocumentFileOptions Files_Filter { get; init; } = new();
    public Boolean Files_Signature_Compute { get; init; }
    public Boolean Files_FileExtensions_Deduplicate { get; init; }
    public Boolean Files_FileExtensions_Discover { get; init; }


    public Func<String, String>? Files_Normalize { get; init; }

    public string Category { get; init; } = default!;
    /// <summary>
    /// Depth below Source_Path, where the root's immediate subfolders are 1. When the value is
    /// null, no folder matches.
    /// </summary>
    public Int64? Category_PathPosition { get; init; }
    public Func<String, String>? Category_Normalize { get; init; }

    public string Author { get; init; } = default!;
    public Int64? Author_PathPosition { get; init; }
    public Func<String, String>? Author_Normalize { get; init; }

    public DocumentFolderOptions Folders_Filter { get; init; } = new();
    /// <summary>
    /// Called with the depth of the folder being entered and its unmodified name.
    /// </summary>
    public Func<(Int64 Depth, string OriginalName), String>? Folders_Normalize { get; init; }
}
