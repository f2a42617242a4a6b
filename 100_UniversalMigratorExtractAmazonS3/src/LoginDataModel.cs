using System.Collections.Immutable;
using Amazon;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.AmazonS3.Wpf
{
    /// <summary>
    /// The sign-in form: the region, and the key pair with an optional session token typed into the
    /// login fields.
    /// </summary>
    [NotifyPropertyChanged]
    public class LoginDataModel : AuthenticationDataModel<ApiClient>
    {
        public ImmutableArray<RegionEndpoint> Shard_Values { get; } = [.. RegionEndpoint.EnumerableAllRegions];

        public RegionEndpoint Shard { get; set; } = RegionEndpoint.USEast1;

        public AccessTokenJson GetAccessToken() => new() { Key = LoginMode_IsKey_Value, Secret = LoginMode_IsSecret_Value };

        public SessionTokenJson GetSessionToken() => new() { Key = LoginMode_IsKey_Value, Secret = LoginMode_IsSecret_Value, SessionToken = LoginMode_IsSessionToken_Value };
    }
}
