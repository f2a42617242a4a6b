using System.Collections.Immutable;
using Box.Sdk.Gen.Schemas;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Box;

/// <summary>
/// Switch for listing the subfolders of one folder; the folder comes from
/// Return_Folders_FromFolderId_Filter.
/// </summary>
public record Return_Folders_FromFolderId : ActivateEngineOption;

/// <summary>
/// The id of the folder whose subfolders are listed.
/// </summary>
public record Return_Folders_FromFolderId_Filter : Include_Value<string>;

/// <summary>
/// Success is null when no listing was made; an empty array means the folder has no subfolders.
/// </summary>
public record Return_Folders_FromFolderId_Results : ReturnResult<ImmutableArray<FolderMini>?>;
