/*
 * Browser authentication agent that offers a single placeholder context. For that context it
 * builds an application from the configured permission set and passes it to the shared browser
 * login helper, along with the configured URL invoker and delay.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.DropBox;
using UniversalMigrator.Engine;
using System.Net.Http;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.DropBox.Agents
{
	public class BrowserAuthenticationAgent : AuthenticationAgentBase<object , ApiClient , Include_Any , NoAgentArgs>
	{
		public required Authorization_Browser Authorization_Browser { protected get; init; }
		public required Authorization_PermissionSet<ApplicationPermissionSet> PermissionSet { protected get; init; }
		protected override bool IsEnabled ( )
		{
			// Runs only when both the base agent and the browser authorization settings are
			// enabled.
			return base.IsEnabled () && Authorization_Browser.IsEnabled ();
		}
		protected override IAsyncEnumerable<object> GetContextsAsync ( CancellationToken Token )
		{
			return new object[] { new object () }.ToAsyncEnumerable ();
		}
		protected override async Task<ApiClient> GetClientAsync ( object Context , CancellationToken Token )
		{
			ApplicationPermissionSet ApplicationPermissionSet = PermissionSet.TryGetValue ();
			var AppBase = Applications.FromPermissionSet ( ApplicationPermissionSet );
			// An unset delay falls back to the engine default.
			return await AuthenticationAgentHelpers.BrowserAuthenticationAsync ( AgentLogger , AppBase , Authorization_Browser.UrlInvoker , Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay , Token );
		}
	}
}
