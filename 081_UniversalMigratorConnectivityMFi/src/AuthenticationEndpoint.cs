/*
 * Posts an AuthenticationRequest to /server/authenticationtokens on the shard and returns the
 * parsed token response. It returns null when the request is null, and non-success responses
 * surface as exceptions from the base class.
 */
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.MFiles;

public class AuthenticationEndpoint : EndpointBase
{
	public async Task<AuthenticationResponseJson?> AuthenticateAsync(AuthenticationRequest Request, CancellationToken Token = default)
	{
		AuthenticationResponseJson? ret = null;

		if (Request is not null)
		{
			string Uri = Shard.AbsoluteUri("/server/authenticationtokens");

			ret = await PostJsonAsync<AuthenticationResponseJson>(Uri, Request, Token);
		}

		return ret;
	}
}
