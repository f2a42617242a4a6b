namespace UniversalMigrator.Wpf;

/// <summary>
/// Represents an authentication data model.
/// </summary>
public partial class AuthenticationDataModel : DisplayClass
{
}
