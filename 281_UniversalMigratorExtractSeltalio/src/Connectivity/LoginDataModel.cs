using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.Seltalio.Wpf
{
    /// <summary>
    /// The sign-in form: the login server (production or sandbox) to sign in to.
    /// </summary>
    [NotifyPropertyChanged]
    public class LoginDataModel : AuthenticationDataModel<ApiClient>
    {
        public ImmutableArray<Shard> Shard_Values { get; } = [Shards.Production, Shards.Staging];

        public Shard Shard { get; set; } = Shards.Production;
    }
}
