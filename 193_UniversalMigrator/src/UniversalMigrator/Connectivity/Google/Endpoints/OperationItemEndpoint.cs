/*
 * Polls one operation by id, fetching it again once a second until its Done flag is true.
 */
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Google.Endpoints;

public class OperationItemEndpoint : ItemEndpoint<OperationJson>
{
	public required string Id { get; init; }

	protected override string GetFragment() => EndpointUris.OperationItem( Id );

	public async Task<OperationJson> WaitForCompletionAsync( CancellationToken Token = default )
	{
		while( true )
		{
			var Operation = await GetAsync( Token );

			// A null reply counts as unfinished, and there is no attempt limit, so only Token or
			// an exception ends the loop.
			if( Operation?.Done == true )
				return Operation;

			await SafeDelay.DelayAsync( System.TimeSpans.OneSecond, Token );
		}
	}
}
