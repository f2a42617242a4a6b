using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.Sharepoint.Wpf;

/// <summary>
/// The sign-in state of the Sharepoint extractor: the API clients that the sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>;
