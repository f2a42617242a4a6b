// The text of these tables is not in this repository: the names and hosts of the service's default
// instance, its sign-in actions and form keys, and the paths, query keys and values of its contact,
// document category and document searches. Each constant gives its own name.

namespace UniversalMigrator.Connectivity.CloudLex
{
	internal static class ShardNames
	{
		public const string Default = nameof(Default);
		public const string ApiHost1 = nameof(ApiHost1);
		public const string ApiHost2 = nameof(ApiHost2);
		public const string AppHost1 = nameof(AppHost1);
	}

	internal static class AuthControllerActions
	{
		public const string AuthorizeUser = nameof(AuthorizeUser);
		public const string AuthenticateUser = nameof(AuthenticateUser);
	}

	internal static class WwwFormUrlEncodedNames
	{
		public const string UserName = nameof(UserName);
		public const string Password = nameof(Password);
	}

	public partial class ContactEndpoint
	{
		private const string PostSearchPath = nameof(PostSearchPath);
		private const string SearchFilterTypeTag = nameof(SearchFilterTypeTag);
		private const string PagingPageTag = nameof(PagingPageTag);
		private const string PagingSizeTag = nameof(PagingSizeTag);
		private const string PagingOrderTag = nameof(PagingOrderTag);
		private const string NameAseTag = nameof(NameAseTag);
		private const string NameTag = nameof(NameTag);
	}

	public partial class DocumentCategoryEndpoint
	{
		private const string GetExpandParamTag = nameof(GetExpandParamTag);
		private const string MyMattersExpandParamVal = nameof(MyMattersExpandParamVal);
	}

	public partial class DocumentFileEndpoint
	{
		private const string GetExpandParamTag = nameof(GetExpandParamTag);
		private const string GetKeyParam = nameof(GetKeyParam);
		private const string GetPreequalParamTag = nameof(GetPreequalParamTag);
		private const string PagingPageTag = nameof(PagingPageTag);
		private const string PagingSizeTag = nameof(PagingSizeTag);
	}
}
