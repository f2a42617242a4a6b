using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Fentenia.Agents;

/// <summary>
/// Runs an action on a value and hands the value on, so a list can be filled inside an expression.
/// </summary>
internal static class OpExtensions
{
    public static T Op<T>(this T This, Action<T> Action)
    {
        Action(This);
        return This;
    }
}

/// <summary>
/// The source that an item was read from, as the note ids name it: this extractor's service.
/// </summary>
internal sealed class LegacySource
{
    public static LegacySource Instance { get; } = new();

    // The text of this name is not in this repository; it gives its own name.
    public string ServiceIdentifier => nameof(ServiceIdentifier);
}

/// <summary>
/// The source of the item that an input context belongs to, for agents that name it in their ids.
/// </summary>
internal static class QueryExtractorInputContextSourceExtensions
{
    extension(QueryExtractorInputContext This)
    {
        public LegacySource Source => LegacySource.Instance;
    }
}
