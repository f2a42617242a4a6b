/*
 * Brings an operation result to completion through the operation item endpoint's polling loop.
 */
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Google.Endpoints;

public static class ApiClientExtensions
{
	public static async Task<OperationJson> WaitForCompletionAsync( this ApiClient This, OperationJson Input, CancellationToken Token = default )
	{
		var Operation = Input;

		// Null, already done or id-less operations come back as given, with no request.
		if( Operation is not null and not {Done: true} and {Id: { } JobId} )
			Operation = await This.OperationItem( JobId ).WaitForCompletionAsync( Token );

		return Operation;
	}
}
