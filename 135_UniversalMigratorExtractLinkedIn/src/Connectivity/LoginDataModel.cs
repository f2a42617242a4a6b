using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.LinkedIn.Wpf;

/// <summary>
/// The sign-in state of the LinkedIn extractor: the API clients that the sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>;
