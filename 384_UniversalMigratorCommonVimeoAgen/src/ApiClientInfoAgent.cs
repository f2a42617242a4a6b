using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Vimeo;

namespace UniversalMigrator.Common.Vimeo.Agents
{
	/// <summary>
	/// Reads the user behind each signed-in client; the extraction starts from every client's user
	/// and needs a default one.
	/// </summary>
	public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
		: ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
	{
		protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
			=> await ApiClient.CurrentUser.GetAsync().DefaultAwait();
	}
}
