using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.Galnonix.Wpf;

/// <summary>
/// The sign-in state of the Galnonix extractor: the API clients that the sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>;
