/*
 * Holds a document file's details as an immutable record extending ProfileJson; every member is
 * init-only, and all but WsType are declared nullable.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentFileJson: ProfileJson {
	public string? Name { get; init; }
	public string? Extension { get; init; }
	public string? Comment { get; init; }
	public WsType WsType { get; init; }
	public string? Author { get; init; }
	/// <summary>
	/// Each user string has a matching _Info object; the record never links them, so either may be
	/// null alone.
	/// </summary>
	public WorkspaceUserInfoJson? Author_Info { get; init; }
	public string? Last_User { get; init; }
	public WorkspaceUserInfoJson? Last_User_Info { get; init; }
	public string? Operator { get; init; }
	public WorkspaceUserInfoJson? Operator_Info { get; init; }
	public string? Workspace_Id { get; init; }
}
