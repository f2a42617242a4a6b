/*
 * Forwards GetUserMetaData to the inherited InvokeAsync as a lambda that captures the access
 * token.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class AuthenticationServiceAsyncAggregator : EndpointAggregator<IAuthenticationServiceAsync>, IAuthenticationServiceAsync
{
	public Task<GetUserMetaDataResult> GetUserMetaData(AccessToken token)
	{
		return InvokeAsync((IAuthenticationServiceAsync x) => x.GetUserMetaData(token));
	}
}
