/*
 * Builds a concurrent date-range walker over cost-recovery records. The walker asks the endpoint
 * for one date window at a time and tells records apart by their CostRecoveryGUID.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public static class IGlobalCostRecoveryEndpointExtensions
	{
		public static ConcurrentDateRangeWalker<GlobalCostRecoveryJson> GetQuery(this IGlobalCostRecoveryEndpoint This)
		{
			var Walker = new ConcurrentDateRangeWalker<GlobalCostRecoveryJson, string>()
			{
				GetId = x => x.CostRecoveryGUID,
			};

			// Each page request passes the window's From and Till bounds and its cancellation
			// token to the endpoint, then wraps the returned values as they are.
			Walker.GetPageAsync = async x =>
			{
				var Values = await This.GetPageAsync(x.Page.From, x.Page.Till, x.Token).DefaultAwait();

				return new GetPageResponse<GlobalCostRecoveryJson>()
				{
					Values = Values,
				};
			};

			return Walker;
		}
	}
}
