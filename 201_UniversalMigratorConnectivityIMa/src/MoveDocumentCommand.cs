/*
 * Carries the settings for moving a document, including a destination folder. GetNextContent adds
 * each setting to CommandBase's content through AddProperty under a snake-case key.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;
public record MoveDocumentCommand : CommandBase
{
    public Optional<string> Comments { get; init => field = value; } = new();
    public Optional<string> Dest_Folder_Id { get; init => field = value; } = new();
    public Optional<bool> Update_Profile { get; init => field = value; } = new();
    public Optional<bool> Update_Security { get; init => field = value; } = new();
    /// <summary>
    /// Unlike the workspace and patch commands, these fields go through AddProperty rather than
    /// AddCustom.
    /// </summary>
    protected override ExpandoObject GetNextContent()
    {
        return base.GetNextContent().AddProperty(this.Comments, "comments")
                                    .AddProperty(this.Dest_Folder_Id, "dest_folder_id")
                                    .AddProperty(this.Update_Profile, "update_profile")
                                    .AddProperty(this.Update_Security, "update_security");
    }
}
