using System.Collections.Immutable;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Folder;

/// <summary>
/// Specifies whether the symbolic links should be created for a document.
/// </summary>
/// <seealso cref="ActivateEngineOption" />
/// <seealso cref="IEngineOption" />
public record Include_DocumentFileVersion_Symlink : ActivateEngineOption {}
    
/// <summary>
/// Template for a contact's target path, filled from a MatterFieldSet's values.
/// </summary>
public record Target_Path_Contact_Template : Include_Value<string> {}

public record Target_Path_Matter_Template : Include_Value<string> {}

/// <summary>
/// Nullable, so the setting can hold no list at all as well as an empty one.
/// </summary>
public record Target_Path_Document_Templates : Include_Value<ImmutableArray<string>?> {}
