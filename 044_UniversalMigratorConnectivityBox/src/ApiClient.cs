/*
 * Wraps a BoxClient together with the Shard it addresses. Its static factories build that client
 * from raw OAuth tokens, and it turns Box items into web links on the shard's app host. Each
 * instance owns an ApiClientPathHelper that points back at it.
 */
namespace UniversalMigrator.Connectivity.Box;

public class ApiClient : DisplayClass
{
	public Shard Shard { get; }

	public BoxClient BoxClient { get; }

	public ApiClient(Shard Shard, BoxClient Client)
	{
		this.Shard = Shard;
		BoxClient = Client;
		PathHelper = new() { ApiClient = this };
	}

	public ApiClient(Shard Shard, IAuthentication boxConfig, NetworkSession? authSession): this(Shard, new BoxClient(boxConfig, authSession)) { }

	public async Task<T> GetAsync<T>(Func<BoxClient, Task<T>> Action) => await Action(BoxClient);

	public ApiClientPathHelper PathHelper { get; }

	/// <summary>
	/// Puts both tokens into in-memory storage with a 3600-second lifetime. The OAuth handler can
	/// then pair the refresh token with the application's key and secret.
	/// </summary>
	public static ApiClient FromRefreshToken(Application App, string RefreshToken, string AccessToken)
	{
		// https://developer.box.com/guides/tooling/sdks/dotnet#connect-with-a-refresh-token
		var Storage = new InMemoryTokenStorage(value: new()
		{
			RefreshToken = RefreshToken,
			AccessTokenField = AccessToken,
			ExpiresIn = 3600,
			TokenType = AccessTokenTokenTypeField.Bearer,
		});

		var Auth = new BoxOAuth(config: new(
			clientId: App.Key,
			clientSecret: App.Secret,
			tokenStorage: Storage));

		return new(App.Shard, Auth, authSession: null);
	}

	/// <remarks>
	/// This requires the proper scope(s) as per
	/// <see href="https://developer.box.com/guides/authentication/tokens/ccg-generation"/>.
	/// </remarks>
	public static ApiClient FromAccessToken(Shard Shard, string AccessToken)
	{
		// Only an access token is stored here, with no refresh token.
		var Storage = new InMemoryTokenStorage(value: new()
		{
			AccessTokenField = AccessToken,
			ExpiresIn = 3600,
			TokenType = AccessTokenTokenTypeField.Bearer,
		});

		var Auth = new BoxOAuth(config: new(
			clientId: "dummy",
			clientSecret: "dummy",
			tokenStorage: Storage));

		return new(Shard, Auth, authSession: null);
	}

	/// <summary>
	/// Folder, file, user and group items map to a typed path under the app host, so a folder with
	/// Id 123 becomes the absolute form of "folder/123". Any other input gets the generic Box site.
	/// </summary>
	public string GetViewUrl(object Input) => Input switch
	{
		FolderMini Item => Shard.AppHost.AbsoluteUri("folder/" + Item.Id),
		FileMini Item => Shard.AppHost.AbsoluteUri("file/" + Item.Id),
		UserMini Item => Shard.AppHost.AbsoluteUri("user/" + Item.Id),
		GroupMini Item => Shard.AppHost.AbsoluteUri("group/" + Item.Id),
		_ => "https://box.com"
	};
}
