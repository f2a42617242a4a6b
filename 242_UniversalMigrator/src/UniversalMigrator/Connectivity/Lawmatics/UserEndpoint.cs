namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides api access for users.
	/// </summary>
	public class UserEndpoint : Endpoint<UserJson>
	{
		/// <inheritdoc/>
		protected override string UriFragment()
		{
			return "users";
		}

		/// <summary>
		/// Reads the currently authenticated user asynchronously.
		/// </summary>
		/// <returns></returns>
		public Task<ResponseJson<UserJson>> GetCurrentUserAsync()
		{
			// Uses the users/whoami path rather than an id (the endpoint puts its own "users/" in
			// front), so it returns the user tied to the current credentials.
			var Fragment = "whoami";
			return SelectResponseAsync(Fragment);
		}
	}
}
