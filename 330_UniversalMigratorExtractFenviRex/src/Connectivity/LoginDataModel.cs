using CYNOVIA.FenviRex;
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.FenviRex.Wpf;

/// <summary>
/// The sign-in state of the FenviRex extractor: the API clients that the sign-in produced.
/// </summary>
[NotifyPropertyChanged]
public class LoginDataModel : AuthenticationDataModel<ApiClient>;
