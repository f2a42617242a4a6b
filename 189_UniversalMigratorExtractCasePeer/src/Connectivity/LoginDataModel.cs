using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.CasePeer.Wpf;

/// <summary>
/// The sign-in state of the CasePeer extractor: the API clients that the sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>;
