/*
 * Fetches the matter field definitions from the API, returning null when the response deserializes
 * to nothing.
 */
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class MatterFieldEndpoint
	: Endpoint
	{
	public async Task <MatterFieldsJson?> ListAsync (CancellationToken Token = default)
		{
		// The interpolated constant makes the path simply getFields/Matter.
		var uri = AbsoluteUri ($"getFields/{"Matter"}");
		return await ApiClient.GetUriAsync <MatterFieldsJson> (uri, Token).DefaultAwait ();
		}
	}
