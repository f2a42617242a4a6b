/*
 * Holds the settings a WPF screen gathers for a NetDocuments migration and turns them into engine
 * options. The user signs in through Authorization, picks a cabinet from the observable option
 * list, and sets include flags and thread counts. ToOptions then copies all of this into a new
 * MigrationEngineOptions. Document-file sub-options go through the _IsSelected properties, so they
 * only take effect when document files are included.
 */
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Connectivity.NetDocuments.Wpf;
using UniversalMigrator.Engine;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.NetDocuments.Wpf;

/// <summary>
/// Change notifications are raised for these properties so bound controls refresh, including the
/// read-only computed ones below.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel
: InjectorDataModel
{
protected override string AppName => "NetDocuments";

public LoginDataModel Authorization { get; } = new();

/// <summary>
/// Kept observable so a bound list updates in place as cabinets are added or removed.
/// </summary>
public ObservableCollection<CabinetJson> Authorization_Cabinet_Options { get; } = [];

public CabinetJson? Authorization_Cabinet_Selected { get; set; }

[IgnoreValues(null)]
public CabinetJson? Authorization_Cabinet_Selected_Ui
{
// Reads and writes go straight through to Authorization_Cabinet_Selected, so the screen and
// ToOptions always see the same cabinet.
get => Authorization_Cabinet_Selected;
set 
=> Authorization_Cabinet_Selected=value;
}

/// <summary>
/// True while no cabinet is chosen, because the selection is then null.
/// </summary>
public bool Authorization_Cabinet_Selected_Ui_IsDefault => Authorization_Cabinet_Selected_Ui == default;

/// <summary>
/// Passed to the engine unchanged by ToOptions.
/// </summary>
public int Include_DocumentFolder_Threads { get; set; }

public int Include_DocumentFile_Threads { get; set; }

public bool Include_DocumentFile_UniversalId { get; set; }

public bool Include_DocumentFile_LegacyDocId { get; set; }

/// <summary>
/// Each _IsSelected gate yields false whenever Include_DocumentFile is off. For example, with
/// UniversalId checked but document files excluded, ToOptions sends false.
/// </summary>
public bool Include_DocumentFile_UniversalId_IsSelected
=> Include_DocumentFile ? Include_DocumentFile_UniversalId : default;

public bool Include_DocumentFile_LegacyDocId_IsSelected
=> Include_DocumentFile ? Include_DocumentFile_LegacyDocId : default;

public bool Include_DocumentFileCustomFieldValue_IsSelected
=> Include_DocumentFile ? Include_DocumentFileCustomFieldValue : default;

public bool Include_DocumentFileNote_IsSelected
=> Include_DocumentFile ? Include_DocumentFileNote : default;

public bool Include_DocumentFileVersionNote_IsSelected
=> Include_DocumentFile ? Include_DocumentFileVersionNote : default;

/// <summary>
/// Builds a fresh options object on every call. The API clients are copied into an immutable array
/// and marked enabled. With no cabinet selected, the cabinet id is sent as an empty string.
/// </summary>
public MigrationEngineOptions ToOptions()
=> new()
{
    License_Engine = License_Engine
,   Include_OutputLog_CachePath = IInclude_OutputLog_CachePath()
,   Project_Database = IProject_Database()
,   Project_Create = IProject_Create()
,   Authorization_ApiClients = new Authorization_ApiClients<ApiClient> { Enabled = true, Value = Authorization.Authorization_ApiClients.ToImmutableArray() },
    Authorization_Cabinet = Authorization_Cabinet_Selected?.Id ?? "",
    Data_Insert = IData_Insert()
,   Data_Update = IData_Update()
,   Include_UserCategory = IInclude_UserCategory()
,   Include_UserCategoryParticipatingUser = IInclude_UserCategoryParticipatingUser()
,   Include_User = IInclude_User()
,   Include_DocumentCategory = IInclude_DocumentCategory()
,   Include_Contact = IInclude_Contact()
,   Include_Matter = IInclude_Matter()
,   Include_MatterCustomFieldDefinition = IInclude_MatterCustomFieldDefinition()
,   Include_MatterCustomFieldPreset = IInclude_MatterCustomFieldPreset()
,   Include_MatterCustomFieldValue = IInclude_MatterCustomFieldValue()

,   Include_DocumentFile = IInclude_DocumentFile()

,   Include_DocumentFileCustomFieldValue = new()
    {
        Include = Include_DocumentFileCustomFieldValue_IsSelected
    }
,   Include_DocumentFileCustomFieldValue_UniversalId = Include_DocumentFile_UniversalId_IsSelected
,   Include_DocumentFileCustomFieldValue_LegacyDocId = Include_DocumentFile_LegacyDocId_IsSelected
,   Include_DocumentFileCustomFieldValue_Comments_DocumentFileNotes = Include_DocumentFileNote_IsSelected
,   Include_DocumentFileCustomFieldValue_Comments_DocumentFileVersionNotes = Include_DocumentFileVersionNote_IsSelected

,   Include_DocumentFolder = IInclude_DocumentFolder()
,   Include_DocumentFolder_Threads = Include_DocumentFolder_Threads

,   Include_DocumentFile_Threads = Include_DocumentFile_Threads

,   Include_DocumentFileCustomFieldDefinition = IInclude_DocumentFileCustomFieldDefinition()
,   Include_DocumentFileCustomFieldPreset = IInclude_DocumentFileCustomFieldPreset()
}
;
}
