/*
 * Exposes a fixed root folder token string as a static member of the partial Settings class.
 */
using UniversalMigrator.Extract.Abacus.Utility;

namespace UniversalMigrator.Extract.Abacus.Legacy;

internal static partial class Settings
{
	public static string RootFolderToken { get; } = "ActivePapersData";
}
