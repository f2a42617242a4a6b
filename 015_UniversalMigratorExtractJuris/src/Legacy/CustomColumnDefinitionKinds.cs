/*
 * Maps a one-letter kind code to CustomColumnDefinitionKind, ignoring case: C gives Character, N
 * gives NotPresent, and null or anything else gives Unknown.
 */
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal static class CustomColumnDefinitionKinds
    {
        public static CustomColumnDefinitionKind Parse(string? Input)
        {
            return Input?.ToUpperInvariant() switch
            {
                "C" => CustomColumnDefinitionKind.Character,
                "N" => CustomColumnDefinitionKind.NotPresent,
                _ => CustomColumnDefinitionKind.Unknown,
            };
        }
    }
}
