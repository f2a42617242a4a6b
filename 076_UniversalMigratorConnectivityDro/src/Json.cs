/*
 * Shared constants and enums for the Dropbox connector: the ".tag" JSON property name, upper
 * limits for list requests, and tag values for entries and namespaces.
 */
namespace UniversalMigrator.Connectivity.DropBox;

internal static class JsonPropertyNames
{
    public const string DotTag = ".tag";
}

internal static class MaxLimits
{
    public const int ListFolderRequest = 2000;

    public const int ListGroupRequest = 1000;

    public const int ListGroupMemberRequest = 1000;

    public const int ListNamespaceRequest = 1000;

    public const int ListTeamMemberRequest = 1000;
}

public enum FileSystemEntryJsonTag
{
    /// <summary>
    /// As the first member, Unknown has value zero, so it is the default for an unset field.
    /// </summary>
    Unknown,
    Folder,
    File
}

public enum NamespaceJsonType
{
    Unknown,
    App_Folder,
    Shared_Folder,
    Team_Folder,
    Team_Member_Root,
    Team_Member_Folder
}
