namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// A unified JSON query result containing both
/// profile header metadata and extended workspace attributes.
/// </summary>
public record WorkspaceJson : ProfileJson
{
    /// <summary>
    /// Gets or initializes the workspace name.
    /// </summary>
    public string? Name { get; init; }

    /// <summary>
    /// Gets or initializes the workspace description.
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Gets or initializes the workspace type.
    /// </summary>
    public WsType WsType { get; init; }

    /// <summary>
    /// Gets or initializes the available operations for the workspace.
    /// </summary>
    public WorkspaceOperationsJson? Operations { get; init; }

    /// <summary>
    /// Gets or initializes the author display name.
    /// </summary>
    public string? Author { get; init; }

    /// <summary>
    /// Gets or initializes the author account information.
    /// </summary>
    public WorkspaceUserInfoJson? Author_Info { get; init; }

    /// <summary>
    /// Gets or initializes the last user display name.
    /// </summary>
    public string? Last_User { get; init; }

    /// <summary>
    /// Gets or initializes the last user account information.
    /// </summary>
    public WorkspaceUserInfoJson? Last_User_Info { get; init; }

    /// <summary>
    /// Gets or initializes the operator display name.
    /// </summary>
    public string? Operator { get; init; }

    /// <summary>
    /// Gets or initializes the operator account information.
    /// </summary>
    public WorkspaceUserInfoJson? Operator_Info { get; init; }

    /// <summary>
    /// Gets or initializes the owner display name.
    /// </summary>
    public string? Owner { get; init; }

    /// <summary>
    /// Gets or initializes the owner account information.
    /// </summary>
    public WorkspaceUserInfoJson? Owner_Info { get; init; }

    /// <summary>
    /// Gets or initializes the date of the last workspace activity.
    /// </summary>
    public DateTimeOffset Activity_Date { get; init; }

    /// <summary>
    /// Gets or initializes the creation date of the workspace.
    /// </summary>
    public DateTimeOffset Create_Date { get; init; }

    /// <summary>
    /// Gets or initializes the date when the workspace was declared.
    /// </summary>
    public DateTimeOffset Declared_Date { get; init; }

    /// <summary>
    /// Gets or initializes the date of the last workspace edit.
    /// </summary>
    public DateTimeOffset Edit_Date { get; init; }

    /// <summary>
    /// Gets or initializes the date of the last profile edit.
    /// </summary>
    public DateTimeOffset Edit_Profile_Date { get; init; }

    /// <summary>
    /// Gets or initializes the creation date of the file.
    /// </summary>
    public DateTimeOffset File_Create_Date { get; init; }

    /// <summary>
    /// Gets or initializes the date of the last file edit.
    /// </summary>
    public DateTimeOffset File_Edit_Date { get; init; }

    /// <summary>
    /// Gets or initializes the first project custom field.
    /// </summary>
    public string? Project_Custom1 { get; init; }

    /// <summary>
    /// Gets or initializes the second project custom field.
    /// </summary>
    public string? Project_Custom2 { get; init; }

    /// <summary>
    /// Gets or initializes the third project custom field.
    /// </summary>
    public string? Project_Custom3 { get; init; }

    /// <summary>
    /// Gets or initializes the database name.
    /// </summary>
    public string? Database { get; init; }

    /// <summary>
    /// Gets or initializes the default security level for the workspace.
    /// </summary>
    public DefaultSecurity Default_Security { get; init; }

    /// <summary>
    /// Gets or initializes the effective security level for the current user.
    /// </summary>
    public AccessLevel Effective_Security { get; init; }

    /// <summary>
    /// Gets or initializes the document number.
    /// </summary>
    public long Document_Number { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace has documents.
    /// </summary>
    public bool Has_Documents { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace has attachments.
    /// </summary>
    public bool Has_Attachment { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace has subfolders.
    /// </summary>
    public bool Has_Subfolders { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is indexable.
    /// </summary>
    public bool Indexable { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is in use.
    /// </summary>
    public bool Is_In_Use { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is in a container saved search.
    /// </summary>
    public bool In_Container_Saved_Search { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is a content saved search.
    /// </summary>
    public bool Is_Content_Saved_Search { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is declared.
    /// </summary>
    public bool Is_Declared { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is external.
    /// </summary>
    public bool Is_External { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is external as normal.
    /// </summary>
    public bool Is_External_As_Normal { get; init; }

    /// <summary>
    /// Gets or initializes the HIPAA flag of the workspace.
    /// </summary>
    public bool Is_Hipaa { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is hidden.
    /// </summary>
    public bool Is_Hidden { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is related to other workspaces.
    /// </summary>
    public bool Is_Related { get; init; }

    /// <summary>
    /// Gets or initializes the flag indicating whether the workspace is restorable.
    /// </summary>
    public bool Is_Restorable { get; init; }

    /// <summary>
    /// Gets or initializes the IWL value.
    /// </summary>
    public string? Iwl { get; init; }

    /// <summary>
    /// Gets or initializes the number of retain days.
    /// </summary>
    public long Retain_Days { get; init; }

    /// <summary>
    /// Gets or initializes the workspace type.
    /// </summary>
    public string? Type { get; init; }

    /// <summary>
    /// Gets or initializes the workspace type description.
    /// </summary>
    public string? Type_Description { get; init; }

    /// <summary>
    /// Gets or initializes the workspace class.
    /// </summary>
    public string? Class { get; init; }

    /// <summary>
    /// Gets or initializes the workspace class description.
    /// </summary>
    public string? Class_Description { get; init; }

    /// <summary>
    /// Gets or initializes the workspace subclass.
    /// </summary>
    public string? SubClass { get; init; }

    /// <summary>
    /// Gets or initializes the workspace subclass description.
    /// </summary>
    public string? SubClass_Description { get; init; }

    /// <summary>
    /// Gets or initializes the content type MIME identifier.
    /// </summary>
    public string? Content_Type { get; init; }

    /// <summary>
    /// Gets or initializes the version of the content.
    /// </summary>
    public long Version { get; init; }

    /// <summary>
    /// Gets or initializes the size of the content in bytes.
    /// </summary>
    public long Size { get; init; }
}
