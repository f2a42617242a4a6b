/*
 * Passes user metadata requests for an access token to the wrapped IAuthenticationServiceAsync
 * through DefaultEndpointThrottle's InvokeAsync, which receives the call as a delegate.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class AuthenticationServiceThrottle(IAuthenticationServiceAsync Base)
    : DefaultEndpointThrottle<IAuthenticationServiceAsync>(Base), IAuthenticationServiceAsync
{
    public Task<GetUserMetaDataResult> GetUserMetaData(AccessToken token)
    {
        return InvokeAsync(() => Base.GetUserMetaData(token));
    }
}
