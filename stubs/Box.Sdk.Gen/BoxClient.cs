// Stands in for Box.Sdk.Gen.BoxClient (Box.Sdk.Gen, not served): the managers of the calls the tree
// makes, all sending with one authentication.
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Managers;

namespace Box.Sdk.Gen;

/// <summary>
/// Builds one BoxNetwork from the authentication and session and gives it to every manager; the
/// real BoxClient offers many more managers than these.
/// </summary>
public class BoxClient
{
	public IAuthentication Auth { get; }

	public NetworkSession NetworkSession { get; }

	public IFoldersManager Folders { get; }

	public IFilesManager Files { get; }

	public IDownloadsManager Downloads { get; }

	public IUploadsManager Uploads { get; }

	public ICommentsManager Comments { get; }

	public IFileVersionsManager FileVersions { get; }

	public IGroupsManager Groups { get; }

	public IMembershipsManager Memberships { get; }

	public IUsersManager Users { get; }

	public IMetadataTemplatesManager MetadataTemplates { get; }

	public IFileMetadataManager FileMetadata { get; }

	public IFolderMetadataManager FolderMetadata { get; }

	public BoxClient(IAuthentication auth, NetworkSession? networkSession = null)
	{
		Auth = auth;
		NetworkSession = networkSession ?? new();

		var Network = new BoxNetwork(auth, NetworkSession);
		Folders = new FoldersManager(Network);
		Files = new FilesManager(Network);
		Downloads = new DownloadsManager(Network);
		Uploads = new UploadsManager(Network);
		Comments = new CommentsManager(Network);
		FileVersions = new FileVersionsManager(Network);
		Groups = new GroupsManager(Network);
		Memberships = new MembershipsManager(Network);
		Users = new UsersManager(Network);
		MetadataTemplates = new MetadataTemplatesManager(Network);
		FileMetadata = new FileMetadataManager(Network);
		FolderMetadata = new FolderMetadataManager(Network);
	}
}
