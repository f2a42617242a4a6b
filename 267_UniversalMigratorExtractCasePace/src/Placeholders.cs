namespace UniversalMigrator.Extract.CasePacer.Agents;

/// <summary>
/// The subject of a category whose source gives it no name.
/// </summary>
internal static class NotYetImplemented
{
    public const String Subject = "(none)";
}

/// <summary>
/// The empty text that a missing value falls back to.
/// </summary>
internal static class Nil<T>
{
    public static String String => AgentHelpers.EmptyString;
}
