#pragma warning disable CA1707
using System;
using System.Linq;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Dorbevio.Wpf;

/// <summary>
/// The PostSharp NotifyPropertyChanged aspect raises change notifications for these
/// auto-properties, and for computed ones such as Include_DocumentVersions_FromPages when the
/// properties they read change, so bound WPF controls stay current without hand-written setters.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel
    : ExtractorDataModel
{
    /// <summary>
    /// An interpolated string with no placeholders, so it always yields the fixed name.
    /// </summary>
    protected override string AppName
        => $"Dorbevio";

    /// <summary>
    /// Builds a new options object on each call. Only the folder-path value is transformed:
    /// SplitPath turns it into segments with empty entries removed, and the spread expression
    /// collects them into a fresh collection. Computed members such as
    /// Include_DocumentVersions_FromPages and Migration_Threads_IsHigh are not passed along.
    /// </summary>
    public MigrationEngineOptions ToOptions()
        => new()
        {
            License_Engine = this.License_Engine,
            Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
            Project_Create = this.IProject_Create(),
            Project_Database = this.IProject_Database(),
            Target_Database = this.ITarget_Database(),
            Target_TimeZone = this.IInclude_TargetTimeZone(),
            Include_DiagnosticContent_CachePath = this.IInclude_DiagnosticContent_CachePath(),
            Include_Contact = this.IInclude_Contact(),
            Include_Matter = this.IInclude_Matter(),
            Include_User = this.IInclude_User(),
            Include_DocumentCategory = this.IInclude_DocumentCategory(),
            Include_DocumentFile = this.IInclude_DocumentFile(),
            Include_DocumentFileVersion = this.IInclude_DocumentFileVersion(),
            Include_DocumentFolder = this.IInclude_DocumentFolder(),
            Include_DocumentContent_CachePath = this.IInclude_DocumentContent_CachePath(),
            Include_DocumentContent_Pdf_Root = this.Include_DocumentContent_Pdf_Root,
            Include_DocumentContent_Tif_Root = this.Include_DocumentContent_Tif_Root,
            Include_DocumentContent_SynthesizeTo_Root_Overwrite = this.Include_DocumentContent_SynthesizeTo_Root_Overwrite,
            Include_DocumentVersions_Original_AllowMissingPages = this.Include_DocumentVersions_Original_AllowMissingPages,
            Include_DocumentVersions_Annotated_AllowMissingPages = this.Include_DocumentVersions_Annotated_AllowMissingPages,
            Include_DocumentVersions_Redacted_AllowMissingPages = this.Include_DocumentVersions_Redacted_AllowMissingPages,
            Include_DocumentVersions_Original_Synthesized = this.Include_DocumentVersions_Original_Synthesized,
            Include_DocumentVersions_Annotated_Synthesized = this.Include_DocumentVersions_Annotated_Synthesized,
            Include_DocumentVersions_Redacted_Synthesized = this.Include_DocumentVersions_Redacted_Synthesized,
            Include_DocumentContent_InFolder_OfType_Normal = this.Include_DocumentContent_InFolder_OfType_Normal,
            Include_DocumentContent_InFolder_OfType_Binder = this.Include_DocumentContent_InFolder_OfType_Binder,
            Include_DocumentContent_InFolder_OfType_ScannerInbox = this.Include_DocumentContent_InFolder_OfType_ScannerInbox,
            Include_DocumentContent_InFolder_OfType_Trash = this.Include_DocumentContent_InFolder_OfType_Trash,
            Include_DocumentContent_InFolder_OfType_CityDump = this.Include_DocumentContent_InFolder_OfType_CityDump,
            Include_DocumentContent_InFolder_OfType_ArchiveRoot = this.Include_DocumentContent_InFolder_OfType_ArchiveRoot,
            Include_DocumentContent_InFolder_OfType_Archive = this.Include_DocumentContent_InFolder_OfType_Archive,
            Include_DocumentContent_InFolder_OfType_Case = this.Include_DocumentContent_InFolder_OfType_Case,
            Include_DocumentContent_InFolder_OfType_InboxRoot = this.Include_DocumentContent_InFolder_OfType_InboxRoot,
            Include_DocumentContent_InFolder_OfType_Inbox = this.Include_DocumentContent_InFolder_OfType_Inbox,
            Include_DocumentContent_InFolder_OfType_FilingQueueRoot = this.Include_DocumentContent_InFolder_OfType_FilingQueueRoot,
            Include_DocumentContent_InFolder_OfType_FilingQueue = this.Include_DocumentContent_InFolder_OfType_FilingQueue,
            Include_DocumentContent_MatterId_Empty = this.Include_DocumentContent_MatterId_Empty,
            Include_DocumentContent_MatterId_Exists = this.Include_DocumentContent_MatterId_Exists,
            Include_DocumentContent_InFolder_WithPath = this.Include_DocumentContent_InFolder_WithPath,
            Include_DocumentContent_InFolder_WithPath_Value = [.. this.Include_DocumentContent_InFolder_WithPath_Value.SplitPath(StringSplitOptions.RemoveEmptyEntries)],
            Include_DocumentContent_InFolder_WithPath_Value_RelativeToRoot = this.Include_DocumentContent_InFolder_WithPath_Value_RelativeToRoot,
            Include_DocumentFile_Stacked = this.Include_DocumentFile_Stacked,
            Include_DocumentFile_Original = this.Include_DocumentFile_Original,
            Include_DocumentFile_Annotated = this.Include_DocumentFile_Annotated,
            Include_DocumentFile_Redacted = this.Include_DocumentFile_Redacted,
            Include_DocumentVersions_MaxPageCount = this.Include_DocumentVersions_MaxPageCount,
            Concurrent_Items = this.IConcurrent_Items()
        };

    /// <summary>
    /// The four Include_DocumentFile flags are independent. Any combination, including none, is
    /// forwarded unchanged.
    /// </summary>
    public bool Include_DocumentFile_Stacked { get; set; }

    public bool Include_DocumentFile_Original { get; set; }

    public bool Include_DocumentFile_Annotated { get; set; }

    public bool Include_DocumentFile_Redacted { get; set; }

    /// <summary>
    /// The AllowMissingPages flags are kept per version kind (original, annotated, redacted) and
    /// forwarded one-to-one to the matching option names.
    /// </summary>
    public bool Include_DocumentVersions_Annotated_AllowMissingPages { get; set; }

    public bool Include_DocumentVersions_Original_AllowMissingPages { get; set; }

    public bool Include_DocumentVersions_Redacted_AllowMissingPages { get; set; }

    /// <summary>
    /// Null by default and passed through to the options as is, with no check that the path exists.
    /// </summary>
    [IgnoreActionAttribute]
    public string? Include_DocumentContent_Pdf_Root { get; set; } = default;

    [IgnoreActionAttribute]
    public string? Include_DocumentContent_Tif_Root { get; set; } = default;

    /// <summary>
    /// The three Synthesized flags also feed Include_DocumentVersions_FromPages below.
    /// </summary>
    public bool Include_DocumentVersions_Original_Synthesized { get; set; }

    public bool Include_DocumentVersions_Annotated_Synthesized { get; set; }

    public bool Include_DocumentVersions_Redacted_Synthesized { get; set; }

    /// <summary>
    /// True when at least one version kind is synthesized. For example, only Annotated set gives
    /// true, and all three false gives false.
    /// </summary>
    public bool Include_DocumentVersions_FromPages
        => this.Include_DocumentVersions_Original_Synthesized
        || this.Include_DocumentVersions_Annotated_Synthesized
        || this.Include_DocumentVersions_Redacted_Synthesized;

    /// <summary>
    /// Init-only, unlike its neighbours: it can be set only in an object initializer, so UI binding
    /// cannot change it after construction.
    /// </summary>
    public bool Include_DocumentContent_SynthesizeTo_Root_Overwrite { get; init; }

    /// <summary>
    /// One flag per folder type. Each is sent to the engine separately, and the model does not
    /// require that any of them be set.
    /// </summary>
    public bool Include_DocumentContent_InFolder_OfType_Normal { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_Binder { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_ScannerInbox { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_Trash { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_CityDump { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_ArchiveRoot { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_Archive { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_Case { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_InboxRoot { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_Inbox { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_FilingQueueRoot { get; set; }

    public bool Include_DocumentContent_InFolder_OfType_FilingQueue { get; set; }

    /// <summary>
    /// Exists and Empty are separate flags, so both, either or neither can be set and forwarded.
    /// </summary>
    public bool Include_DocumentContent_MatterId_Exists { get; set; }

    public bool Include_DocumentContent_MatterId_Empty { get; set; }

    /// <summary>
    /// This switch and the path value below are forwarded independently, so a path can be sent even
    /// when this switch is off.
    /// </summary>
    public bool Include_DocumentContent_InFolder_WithPath { get; set; }

    /// <summary>
    /// Null by default. ToOptions splits this string into path segments.
    /// </summary>
    [IgnoreValues(IgnoredValues.Reset)]
    public string? Include_DocumentContent_InFolder_WithPath_Value { get; set; } = default;

    /// <summary>
    /// Forwarded unchanged alongside the split path segments.
    /// </summary>
    public bool Include_DocumentContent_InFolder_WithPath_Value_RelativeToRoot { get; set; }

    /// <summary>
    /// Enumerable.Range(1, 8) yields the eight values 1 through 8, so the thread choices offered
    /// run from one to eight.
    /// </summary>
    protected override List<int> Migration_Threads_Options_List()
        => [.. Enumerable.Range(1, 8)];

    /// <summary>
    /// Any count above one counts as high. With 2 threads this is true, with 1 it is false.
    /// </summary>
    public override bool Migration_Threads_IsHigh
        => this.Migration_Threads > 1;

    /// <summary>
    /// Defaults to 0 when never set and is forwarded unchanged, with no range check here.
    /// </summary>
    public int Include_DocumentVersions_MaxPageCount { get; set; }
}
