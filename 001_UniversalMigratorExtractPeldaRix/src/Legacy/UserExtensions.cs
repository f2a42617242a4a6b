namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Imported under its own name by the user agent, which takes nothing from it.
/// </summary>
internal static class UserExtensions
{
}
