using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.Alfresco.Wpf
{
    /// <summary>
    /// The sign-in choices for one repository server: the shared login modes of the base, and the
    /// server to sign in to.
    /// </summary>
    [NotifyPropertyChanged]
    public class LoginDataModel : AuthenticationDataModel<ApiClient>
    {
        public Shard? Shard { get; set; }
    }
}
