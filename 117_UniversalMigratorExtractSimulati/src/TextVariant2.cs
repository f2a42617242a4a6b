using System.Collections.Frozen;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A template that has more than one way of writing though containing the
/// same meaning.
/// </summary>
public record TextVariant2
{
    public FrozenDictionary<WritingStyle, ImmutableArray<string>> Values { get; }

    /// <summary>
    /// Lines of the same style are grouped, so several lines for one style make up that style's
    /// choices.
    /// </summary>
    public TextVariant2(params IEnumerable<(WritingStyle Style, string Text)> Lines)
    {
        Values = Lines
            .GroupBy(x => x.Style, x => x.Text)
            .ToFrozenDictionary(x => x.Key, x => ImmutableArray.ToImmutableArray(x));
    }

    /// <summary>
    /// Throws when the style has no lines; WorkOther and ProseOther define only PlainLanguage.
    /// </summary>
    public string GetText(WritingStyle Style, Dice Dice)
        => Dice.Pick(Values[Style]);
}
