/*
 * Extends the shared find-or-create flags with an OnCreateFolder value and a default
 * FolderRequest.
 */
namespace CYNOVIA.Clio.Caching.Operations;

using CYNOVIA.Clio.Http.Data;

public record FindOrCreateFolderOptions : FindOrCreateOptionsBase
{
    public OnCreateFolder OnCreate { get; init; }

    public FolderRequest OnCreate_Options_Default { get; init; }
}
