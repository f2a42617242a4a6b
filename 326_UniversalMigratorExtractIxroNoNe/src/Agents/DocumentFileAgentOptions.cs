/*
 * Options for the document file agent, built either empty with defaults or by copying settings
 * from MigrationEngineOptions. The copying constructor enables the agent when files or folders are
 * included. It groups the destination, file, folder and matter selection settings into an
 * ExportEnumerableOptions keyed by MatterId. It copies the resync, skip, continuous-migration and
 * path-layout settings one to one.
 */
using System;
using System.IO;
using UniversalMigrator.Common.IxroNo;
using UniversalMigrator.Common.IxroNo.NetDocuments;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal record DocumentFileAgentOptions : AgentOptions
{
    /// <summary>
    /// Held as a function that is evaluated each time it is invoked; the default always yields 1.
    /// </summary>
    public Func<int> Download_Concurrency { get; init; } = () => 1;
    public ExportEnumerableOptions<MatterId> EnumeratorOptions { get; init; } = new();
    public bool Destination_Path_LinkCreatedAndModified { get; init; }
    public bool Destination_Path_PreviouslyProcessed_Skip { get; init; }
    public TimeSpan Destination_Path_PreviouslyProcessed_Skip_Delta { get; init; }
    public bool Resync_Initial_Requested { get; init; }
    public bool Migration_Continuous { get; init; }
    public TimeSpan Migration_Continuous_Delay { get; init; }
    /// <summary>
    /// Default used only when built without engine options; the copying constructor overwrites it.
    /// </summary>
    public PathOrganizationMode Path_OrganizationMode { get; init; } = PathOrganizationMode.Matter_Document_Filename;
    public string Path_DocumentCategory_Default_Value { get; init; } = String.Empty;
    public bool Path_Matter_Id_Include { get; init; }
    public bool Path_Document_Id_Include { get; init; }
    public bool Path_Document_Metadata_Include { get; init; }

    public DocumentFileAgentOptions() { }

    public DocumentFileAgentOptions(MigrationEngineOptions Options) : base(Options)
    {
        // True if either files or folders are included; with both excluded the agent is disabled.
        Enabled = Options.FileOptions.Include || Options.FolderOptions.Include;

        Migration_Continuous = Options.Migration_Continuous;
        Migration_Continuous_Delay = Options.Migration_Continuous_Delay;
        // A null engine delegate falls back to the same constant-1 function as the property
        // initializer.
        Download_Concurrency = Options.Download_Concurrency ?? (() => 1);

        // Original_MatterIds become the enumerator's source matter ids, and the Include_All flag
        // is passed alongside unchanged.
        EnumeratorOptions = new ExportEnumerableOptions<MatterId>
        {
            Destination_Path = Options.Destination_Path,
            FileOptions = Options.FileOptions,
            FolderOptions = Options.FolderOptions,
            Source_MatterIds = Options.Original_MatterIds,
            Source_MatterIds_Include_All = Options.Original_MatterIds_Include_All,
        };

        Resync_Initial_Requested = Options.Resync_Initial_Requested;
        Destination_Path_LinkCreatedAndModified = Options.Destination_Path_LinkCreatedAndModified;
        Destination_Path_PreviouslyProcessed_Skip = Options.Destination_Path_PreviouslyProcessed_Skip;
        Destination_Path_PreviouslyProcessed_Skip_Delta = Options.Destination_Path_PreviouslyProcessed_Skip_Delta;
        Path_DocumentCategory_Default_Value = Options.Path_DocumentCategory_Default_Value;
        Path_Matter_Id_Include = Options.Path_Matter_Id_Include;
        Path_Document_Id_Include = Options.Path_Document_Id_Include;
        Path_Document_Metadata_Include = Options.Path_Document_Metadata_Include;
        Path_OrganizationMode = Options.Path_OrganizationMode;
    }
}
