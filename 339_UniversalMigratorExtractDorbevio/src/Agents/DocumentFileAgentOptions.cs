using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dorbevio.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.Agents;

/// <summary>
/// Contains settings for initializing a new instance of the <see cref="DocumentFileAgent"/> class.
/// </summary>
internal record DocumentFileAgentOptions : ActivateEngineOption
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DocumentFileAgentOptions"/> class.
    /// </summary>
    public DocumentFileAgentOptions()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DocumentFileAgentOptions"/> class
    /// using the specified <paramref name="Options"/>.
    /// </summary>
    /// <param name="Options">The options for selecting the underlying engine.</param>
    public DocumentFileAgentOptions(MigrationEngineOptions Options)
    {
        // File flags are copied one for one. Synthesis flags, missing-page flags and the overwrite
        // flag below are likewise taken as given, with no check that the matching file flag is on.
        Include_DocumentFile_Stacked = Options.Include_DocumentFile_Stacked;
        Include_DocumentFile_Original = Options.Include_DocumentFile_Original;
        Include_DocumentFile_Annotated = Options.Include_DocumentFile_Annotated;
        Include_DocumentFile_Redacted = Options.Include_DocumentFile_Redacted;

        Include_DocumentVersions_Original_Synthesized = Options.Include_DocumentVersions_Original_Synthesized;
        Include_DocumentVersions_Annotated_Synthesized = Options.Include_DocumentVersions_Annotated_Synthesized;
        Include_DocumentVersions_Redacted_Synthesized = Options.Include_DocumentVersions_Redacted_Synthesized;
        // A null limit becomes int.MaxValue, so an unset limit lets documents of any page count
        // through; 0 stays 0 and does not mean unlimited.
        Include_DocumentVersions_MaxPageCount = Options.Include_DocumentVersions_MaxPageCount ?? int.MaxValue;
        Include_DocumentVersions_Original_AllowMissingPages = Options.Include_DocumentVersions_Original_AllowMissingPages;
        Include_DocumentVersions_Annotated_AllowMissingPages = Options.Include_DocumentVersions_Annotated_AllowMissingPages;
        Include_DocumentVersions_Redacted_AllowMissingPages = Options.Include_DocumentVersions_Redacted_AllowMissingPages;

        // Both roots are copied as given into one new object, so a null Pdf_Root or Tif_Root stays
        // null here and is not swapped for a default.
        Include_DocumentContent_Source_Root = new()
        {
            Pdf_Root = Options.Include_DocumentContent_Pdf_Root,
            Tif_Root = Options.Include_DocumentContent_Tif_Root
        };
        Include_DocumentContent_SynthesizeTo_Root_Overwrite = Options.Include_DocumentContent_SynthesizeTo_Root_Overwrite;

        // Each folder type is paired with its own flag, and only pairs whose flag is true are
        // kept. The flags are nullable, so a null flag is dropped just like false. If all twelve
        // are null or false, the set is empty.
        Include_DocumentContent_InFolder_OfType = new[]
        {
            (Options.Include_DocumentContent_InFolder_OfType_Normal, FolderType.Normal),
            (Options.Include_DocumentContent_InFolder_OfType_Binder, FolderType.Binder),
            (Options.Include_DocumentContent_InFolder_OfType_ScannerInbox, FolderType.ScannerInbox),
            (Options.Include_DocumentContent_InFolder_OfType_Trash, FolderType.Trash),
            (Options.Include_DocumentContent_InFolder_OfType_CityDump, FolderType.CityDump),
            (Options.Include_DocumentContent_InFolder_OfType_ArchiveRoot, FolderType.ArchiveRoot),
            (Options.Include_DocumentContent_InFolder_OfType_Archive, FolderType.Archive),
            (Options.Include_DocumentContent_InFolder_OfType_Case, FolderType.Case),
            (Options.Include_DocumentContent_InFolder_OfType_InboxRoot, FolderType.InboxRoot),
            (Options.Include_DocumentContent_InFolder_OfType_Inbox, FolderType.Inbox),
            (Options.Include_DocumentContent_InFolder_OfType_FilingQueueRoot, FolderType.FilingQueueRoot),
            (Options.Include_DocumentContent_InFolder_OfType_FilingQueue, FolderType.FilingQueue)
        }
        .Where(_ => _.Item1 == true)
        .Select(_ => _.Item2)
        .ToImmutableHashSet();

        // Empty and Exists are copied on their own, with no check between them, so both can be
        // true or both false here at once.
        Include_DocumentContent_MatterId_Empty = Options.Include_DocumentContent_MatterId_Empty;
        Include_DocumentContent_MatterId_Exists = Options.Include_DocumentContent_MatterId_Exists;

        // The path filter switch and its value list are kept apart. The switch can be true while
        // the list is empty, and the list can hold paths while the switch is false.
        Include_DocumentContent_InFolder_WithPath = Options.Include_DocumentContent_InFolder_WithPath;
        // A null path list becomes an empty array, so this property never holds a default
        // ImmutableArray, which would throw when enumerated. Path strings are copied as given,
        // with no trimming, de-duplication or normalization.
        Include_DocumentContent_InFolder_WithPath_Value = Options.Include_DocumentContent_InFolder_WithPath_Value.EmptyIfNull().ToImmutableArray();
        // This flag is only copied. The paths in the list above are not changed here, whichever
        // way it is set.
        Include_DocumentContent_InFolder_WithPath_Value_RelativeToRoot = Options.Include_DocumentContent_InFolder_WithPath_Value_RelativeToRoot;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the stack-carbon file from
    /// the 'Folder/Document' table should be processed, if available.
    /// </summary>
    public bool Include_DocumentFile_Stacked { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the original source file from
    /// the 'Folder/Document' table should be processed, if available.
    /// </summary>
    public bool Include_DocumentFile_Original { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the annotated source file from
    /// the 'Folder/Document' table should be processed, if available.
    /// </summary>
    public bool Include_DocumentFile_Annotated { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the redacted source file from
    /// the 'Folder/Document' table should be processed, if available.
    /// </summary>
    public bool Include_DocumentFile_Redacted { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the original source file from
    /// the 'Folder/Document' table should be synthesized in the version table, if not explicitly present.
    /// </summary>
    public bool Include_DocumentVersions_Original_Synthesized { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the annotated source file from
    /// the 'Folder/Document' table should be synthesized in the version table, if not explicitly present.
    /// </summary>
    public bool Include_DocumentVersions_Annotated_Synthesized { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the redacted source file from
    /// the 'Folder/Document' table should be synthesized in the version table, if not explicitly present.
    /// </summary>
    public bool Include_DocumentVersions_Redacted_Synthesized { get; init; }

    /// <summary>
    /// Gets or sets the maximum page count to allow for the current document in the
    /// 'Folder/Document' table and the document in the version table.
    /// </summary>
    public int Include_DocumentVersions_MaxPageCount { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the documents in the version table
    /// can contain missing pages.
    /// </summary>
    public bool Include_DocumentVersions_Original_AllowMissingPages { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the documents in the version table
    /// can contain missing pages.
    /// </summary>
    public bool Include_DocumentVersions_Annotated_AllowMissingPages { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the documents in the version table
    /// can contain missing pages.
    /// </summary>
    public bool Include_DocumentVersions_Redacted_AllowMissingPages { get; init; }

    /// <summary>
    /// Gets or sets a value indicating the source root of where
    /// the content file is to be loaded from.
    /// </summary>
    public DocumentContentSourceRoot Include_DocumentContent_Source_Root { get; init; } = new();

    /// <summary>
    /// Gets or sets a value indicating whether any content file found should be overwritten,
    /// when synthesized from missing version table files.
    /// </summary>
    public bool Include_DocumentContent_SynthesizeTo_Root_Overwrite { get; init; }

    /// <summary>
    /// Gets or sets a value indicating which type of folders to include content from.
    /// </summary>
    public ImmutableHashSet<FolderType> Include_DocumentContent_InFolder_OfType { get; init; }
        = ImmutableHashSet<FolderType>.Empty;

    /// <summary>
    /// Gets or sets a value indicating whether the document must have a non-empty matter id.
    /// </summary>
    public bool Include_DocumentContent_MatterId_Exists { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether the document must have an empty matter id.
    /// </summary>
    public bool Include_DocumentContent_MatterId_Empty { get; init; }

    /// <summary>
    /// Gets or sets a value indicating whether content files should be located in folders with paths,
    /// matching any of the values in the <see cref="Include_DocumentContent_InFolder_WithPath_Value"/> property.
    /// </summary>
    public bool Include_DocumentContent_InFolder_WithPath { get; init; }

    /// <summary>
    /// Gets or sets a value indicating the paths of folders from which
    /// content files should be located from.
    /// </summary>
    public ImmutableArray<string> Include_DocumentContent_InFolder_WithPath_Value { get; init; }
        = ImmutableArray<string>.Empty;

    /// <summary>
    /// Gets or sets a value indicating whether the paths in the
    /// <see cref="Include_DocumentContent_InFolder_WithPath_Value"/> property are relative to the root.
    /// </summary>
    public bool Include_DocumentContent_InFolder_WithPath_Value_RelativeToRoot { get; init; }
}
