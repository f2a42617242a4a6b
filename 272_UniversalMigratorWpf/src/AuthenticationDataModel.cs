/*
 * Extends AuthenticationDataModel with a get-only, initially empty observable list of API clients
 * of a type the caller chooses, while PostSharp's attribute adds property-change notification.
 */
using System.Collections.ObjectModel;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf;

[NotifyPropertyChanged]
public class AuthenticationDataModel<TApiClient> : AuthenticationDataModel
{
    public ObservableCollection<TApiClient> Authorization_ApiClients { get; } = [];
}
