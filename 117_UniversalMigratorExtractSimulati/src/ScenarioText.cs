namespace UniversalMigrator.Extract.Simulation.AI;

// The text a task is named with, written in the style of whoever it is
// assigned to. Leads hold the variants for steps that begin with a given
// prefix; any other step falls back to a general variant.
public static partial class ScenarioText
{
    public static TextVariant2 WorkVariant(string text)
    {
        // Leads are tried in order, so a shorter prefix listed earlier wins over a longer one.
        foreach (var lead in Leads)
            if (text.StartsWith(lead.Prefix, StringComparison.Ordinal)) return lead.Lines;

        return WorkOther;
    }

    /// <summary>
    /// Every step currently gets the same prose variant regardless of text.
    /// </summary>
    public static TextVariant2 ProseVariant(string text) => ProseOther;

    // Picks a template in the writer's style and fills in the step's name in
    // each form the template asks for.
    public static string Line(TextVariant2 variant, WritingStyle style, Dice dice, string text)
    {
        var template = variant.GetText(style, dice);

        // What the step's name says after the lead's prefix.
        var assigned = Rest(variant, text);

        // The template with every name filled in.
        var line = Fill(template, text, assigned);

        // Short sentences end in one stop and begin with a capital; shorthand
        // drops trailing space.
        return style switch
        {
            WritingStyle.ShortSentences => Sentence(WithoutEnd(line)),
            WritingStyle.ShortHand      => line.TrimEnd(),
            _                           => line
        };
    }

    private static string Rest(TextVariant2 variant, string text)
    {
        var prefix = PrefixOf(variant);
        // The prefix is removed by length alone, so text must begin with it; that holds when the
        // variant came from WorkVariant for the same text.
        return prefix is not null ? text[prefix.Length..] : "the work";
    }

    private static string? PrefixOf(TextVariant2 variant)
    {
        foreach (var (prefix, lines) in Leads)
            if (ReferenceEquals(lines, variant)) return prefix;

        return null;
    }

    // The names a template is written with, each with the form it becomes.
    //
    // Each is swapped for a placeholder first, so that what one name became
    // is never read as another.
    private static string Fill(string template, string text, string rest)
    {
        // Longer compound names come before their parts, so "{The}{Ellipsed}" is not first
        // consumed as "{The}" and left with "{Ellipsed}".
        var names = new (string Name, string Became)[]
        {
            ("{The}{Ellipsed}",  Short(text + "\u2026")),
            ("{The}{Printed}",   Short(text)),
            ("{Following}{Ellipsed}", LowerFirst(WithoutEnd(text + "\u2026"))),
            ("{Following}{The}", LowerFirst(The(text))),
            ("{The}",            Short(The(text))),
            ("{Following}",      LowerFirst(text)),
            ("{Assigned}",       AbbreviateWords(rest)),
            ("{Assigned*}",      rest),
            ("{Printed}",        text),
            ("{The*}",           The(text)),
            ("{Following*}",     AbbreviateWords(LowerFirst(text))),
            ("{Printed*}",       AbbreviateWords(text))
        };

        var marked = template;
        // Twelve names use twelve consecutive private-use characters starting at Placeholder0,
        // which templates must not contain.
        for (var i = 0; i < names.Length; i++)
            marked = marked.Replace(names[i].Name, ((char)(Placeholder0 + i)).ToString());

        for (var i = 0; i < names.Length; i++)
            marked = marked.Replace(((char)(Placeholder0 + i)).ToString(), names[i].Became);

        return marked;
    }

    // Every word in its short form, dropping any that come out empty.
    private static string AbbreviateWords(string text)
    {
        var words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var kept  = new List<string>();

        // Most words are said as they are: a few are said shorter, and some
        // are not said at all.
        foreach (var word in words)
        {
            var said = Abbreviate(word);
            if (said.Length > 0) kept.Add(said);
        }

        return string.Join(' ', kept);
    }

    // A word without its punctuation, in its short form if it has one, and in
    // lower case otherwise.
    private static string Abbreviate(string word)
    {
        // Only the listed punctuation is trimmed, and only from the ends of each word.
        var bare = word.Trim('.', ':', ',', ';');
        return ShortWords.TryGetValue(bare, out var said) ? said : bare.ToLowerInvariant();
    }

    // A name led by an article: one is added where the text has none.
    private static string The(string text)
        => !text.StartsWith("The ", StringComparison.Ordinal)
           && !text.StartsWith("An ", StringComparison.Ordinal)
            ? "The " + LowerFirst(text)
            : text;

    // One sentence: it ends in a stop and begins with a capital.
    private static string Sentence(string text)
    {
        var line = text.Trim();
        if (line.Length == 0) return line;

        switch (line[^1])
        {
            case '!':
            case '.':
            case '?':
                break;
            default:
                // For example, "file deed" becomes "File deed." and "Done?" stays as it is.
                line += '.';
                break;
        }

        var initial = char.ToUpperInvariant(line[0]);
        return initial + line[1..];
    }

    // The text without the marks that close it.
    private static string WithoutEnd(string text)
    {
        var line = text.Trim();
        // Repeated closing marks are all stripped, so "Ready?!." becomes "Ready".
        while (line.Length > 0 && ".!?".Contains(line[^1]))
            line = line[..^1].TrimEnd();
        return line;
    }

    // The short form of a name.
    private static string Short(string text) => AbbreviateWords(text);

    // The first of the private-use characters that stand in for names while a
    // template is filled.
    private const char Placeholder0 = '\uE100';

    private static readonly TextVariant2 WorkOther = new(
        (WritingStyle.PlainLanguage, "The work"));

    private static readonly TextVariant2 ProseOther = new(
        (WritingStyle.PlainLanguage, "The work"));

    // Every style must have five distinct values.
    private static void Require(TextVariant2 variant)
    {
        // Copies are kept so that each style's values can be compared in order against every
        // earlier style.
        var seen = new List<string[]>();

        foreach (var style in Enum.GetValues<WritingStyle>())
        {
            var values = variant.Values[style];
            var copy   = values.ToArray();

            // Each WritingStyle must be present in Values, or the lookup throws before this check.
            if (values.Length != 5 || values.Distinct().Count() != 5)
                throw new ArgumentException(
                    $"TaskName has the wrong values ({style}) and needs 5 distinct ones.");

            // No two styles may have the same values.
            if (seen.Any(prior => prior.SequenceEqual(copy)))
                throw new ArgumentException(
                    $"TaskName's {style} has two values with the name chosen.");

            seen.Add(copy);
        }
    }

    private readonly record struct Lead(string Prefix, TextVariant2 Lines);

    // Each lead's prefix and the variants written for steps that begin with it.
    private static readonly Lead[] Leads =[];

    // Words said shorter than written, by the word.
    private static readonly Dictionary<string, string> ShortWords = new()
    {
        
    };

    private static string LowerFirst(string text)
        => text.Length == 0 ? text : char.ToLower(text[0]) + text[1..];

}
