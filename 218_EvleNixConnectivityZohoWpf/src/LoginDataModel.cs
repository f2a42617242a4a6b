using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.Zoho.Wpf
{
    /// <summary>
    /// The sign-in form: the region to sign in to, and the access token typed into the login field
    /// for a sign-in without the browser.
    /// </summary>
    [NotifyPropertyChanged]
    public class LoginDataModel : AuthenticationDataModel<ApiClient>
    {
        public ImmutableArray<Shard> Shard_Values { get; } = Shards.All;

        public Shard Shard { get; set; } = Shards.NA;
    }
}
