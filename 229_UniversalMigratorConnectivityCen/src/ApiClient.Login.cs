namespace UniversalMigrator.Connectivity.CenterBase
{
	public partial class ApiClient
	{
		/// <summary>The sign-in page, read for its token and posted back to.</summary>
		public const string LoginAddress = "Account/Login";

		/// <summary>Where a successful sign-in redirects to.</summary>
		public const string ProductListUri = "ProductList";

		/// <summary>Form field names of the sign-in page.</summary>
		public const string UserName = "UserName";
		public const string Password = "Password";
		public const string RememberMe = "RememberMe";

		/// <summary>The RememberMe value posted when the page could not be read for its own.</summary>
		public const string NoSpoof = "false";
	}
}
