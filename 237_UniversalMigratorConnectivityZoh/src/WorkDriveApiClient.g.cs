using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Diagnostics.CodeAnalysis;

#nullable enable
namespace UniversalMigrator.Connectivity.Zoho;

#region WorkDriveApiClient_ByTeamId

[GeneratedCode("ApiClientGenerator", "1.0")]
public class WorkDriveApiClient_ByTeamId : ApiMethodContainer
{
	public string TeamId { get; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(TeamId, nameof(TeamId));

	public TeamUserListEndpoint_ByTeamId ListUsers() => new TeamUserListEndpoint_ByTeamId { ApiClient = ApiClient, Team_Id = TeamId };

	public TeamFolderListEndpoint_ByTeamId ListFolders() => new TeamFolderListEndpoint_ByTeamId { ApiClient = ApiClient, TeamId = TeamId };

	public WorkDriveApiClient_ByTeamId(ApiClient ApiClient, string TeamId) : base(ApiClient) => this.TeamId = TeamId;
}
#endregion

#region WorkDriveApiClient_ByUserId

[GeneratedCode("ApiClientGenerator", "1.0")]
public class WorkDriveApiClient_ByUserId : ApiMethodContainer
{
	public string UserId { get; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(UserId, nameof(UserId));

	public UserGetEndpoint GetUser() => new UserGetEndpoint { ApiClient = ApiClient, Id = UserId };

	public TeamListEndpoint_ByUserId ListTeams() => new TeamListEndpoint_ByUserId { ApiClient = ApiClient, UserId = UserId };

	public PrivateFolderListEndpoint_ByUserId ListPrivateFolders() => new PrivateFolderListEndpoint_ByUserId { ApiClient = ApiClient, UserId = UserId };

	public WorkDriveApiClient_ByUserId(ApiClient ApiClient, string UserId) : base(ApiClient) => this.UserId = UserId;
}
#endregion

#region WorkDriveApiClient_ByFolderId

[GeneratedCode("ApiClientGenerator", "1.0")]
public class WorkDriveApiClient_ByFolderId : ApiMethodContainer
{
	public string FolderId { get; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(FolderId, nameof(FolderId));

	public DocumentContentListEndpoint_ByParentFolderId ListChildren() => new DocumentContentListEndpoint_ByParentFolderId { ApiClient = ApiClient, ParentFolderId = FolderId };

	public DocumentContentGetEndpoint_ByDocumentContentId Get() => new DocumentContentGetEndpoint_ByDocumentContentId { ApiClient = ApiClient, DocumentContentId = FolderId };

	public WorkDriveApiClient_ByFolderId(ApiClient ApiClient, string FolderId) : base(ApiClient) => this.FolderId = FolderId;
}
#endregion

#region WorkDriveApiClient_ByFileVersionId

[GeneratedCode("ApiClientGenerator", "1.0")]
public class WorkDriveApiClient_ByFileVersionId : ApiMethodContainer
{
	public string FileId { get; }
	public string VersionNumber { get; }

	public WorkDriveApiClient_ByFileVersionId(ApiClient ApiClient, string FileId, string VersionNumber) : base(ApiClient) => (this.FileId, this.VersionNumber) = (FileId, VersionNumber);

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(FileId, nameof(FileId)).Postfix.AddExpression(VersionNumber, nameof(VersionNumber));

	public DocumentVersionDownloadEndpoint_ByDocumentContentId Download() => new DocumentVersionDownloadEndpoint_ByDocumentContentId { ApiClient = ApiClient, DocumentContentId = FileId, VersionNumber = VersionNumber };
}
#endregion
#region WorkDriveApiClient_ByFileId

[GeneratedCode("ApiClientGenerator", "1.0")]
public class WorkDriveApiClient_ByFileId : ApiMethodContainer
{
	public string FileId { get; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(FileId, nameof(FileId));

	public DocumentContentGetEndpoint_ByDocumentContentId Get() => new DocumentContentGetEndpoint_ByDocumentContentId { ApiClient = ApiClient, DocumentContentId = FileId };

	public DocumentCommentListEndpoint_ByDocumentContentId ListComments() => new DocumentCommentListEndpoint_ByDocumentContentId { ApiClient = ApiClient, DocumentContentId = FileId };

	public DocumentVersionListEndpoint_ByDocumentContentId ListVersions() => new DocumentVersionListEndpoint_ByDocumentContentId { ApiClient = ApiClient, DocumentContentId = FileId };

	public WorkDriveApiClient_ByFileId(ApiClient ApiClient, string FileId) : base(ApiClient) => this.FileId = FileId;
	public WorkDriveApiClient_ByFileVersionId WithVersion(string? VersionNumber = null) => new WorkDriveApiClient_ByFileVersionId(this.ApiClient, FileId, VersionNumber!);
	public WorkDriveApiClient_ByFileVersionId WithVersion(double? VersionNumber) => WithVersion(System.FormattableString.Invariant($"{VersionNumber}"));
}
#endregion
#region WorkDriveApiClient

[GeneratedCode("ApiClientGenerator", "1.0")]
public class WorkDriveApiClient : ApiMethodContainer
{
	public UserGetEndpoint GetCurrentUser { get; }

	public WorkDriveApiClient(ApiClient ApiClient) : base(ApiClient) => GetCurrentUser = new UserGetEndpoint() { ApiClient = ApiClient, Id = "me" };

	public WorkDriveApiClient_ByFileId WithFileId(string FileId) => new WorkDriveApiClient_ByFileId(this.ApiClient, FileId);

	public WorkDriveApiClient_ByFolderId WithFolderId(string FolderId) => new WorkDriveApiClient_ByFolderId(this.ApiClient, FolderId);

	public WorkDriveApiClient_ByTeamId WithTeamId(string TeamId) => new WorkDriveApiClient_ByTeamId(this.ApiClient, TeamId);

	public WorkDriveApiClient_ByUserId WithUserId(string UserId) => new WorkDriveApiClient_ByUserId(this.ApiClient, UserId);
}
#endregion
