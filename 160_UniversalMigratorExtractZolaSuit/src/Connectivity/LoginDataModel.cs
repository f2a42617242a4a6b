using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.ZolaSuite.Wpf
{
    /// <summary>
    /// The sign-in form: the signed-in clients and the shard that the automated browser signs in to.
    /// </summary>
    [NotifyPropertyChanged]
    public class LoginDataModel : AuthenticationDataModel<ApiClient>
    {
        public ImmutableArray<Shard> Shard_Values { get; } = [Shards.NA];

        public Shard Shard { get; set; } = Shards.NA;
    }
}
