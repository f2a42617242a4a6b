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
			// Uses the users/whoami path rather than an id, so it returns the user tied to the
			// current credentials.
			var Fragment = "users/whoami";
			return SelectResponseAsync(Fragment);
		}
	}
}
