using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
namespace CYNOVIA.Clio.Caching.Operations;

/// <summary>
/// Creates a folder under the given parent.
/// </summary>
/// <param name="ParentId">The Id related to the parent.</param>
/// <param name="ParentType">The type/location of the folder.</param>
/// <param name="Name">Naming for the folder we are creating.</param>
/// <param name="RequestTemplate">Any additional properties of the folder to be created.</param>
public delegate Task<FolderJson?> OnCreateFolder(
    long ParentId,
    FileSystemEntryParentType ParentType,
    string Name,
    FolderRequest RequestTemplate);
