/*
 * Builds strings from an ExtractorActionContext using small sources that can be nested. A source's
 * GetValue either returns a string or returns null. Split and parser sources first ask their Input
 * source for a string and then pick part of it. GetValidValue tries an ordered list of sources and
 * takes the first non-null result, which gives a simple fallback chain. StringValueSources creates
 * shared instances once in its static constructor, and Patterns holds templates and parsers that
 * FromRegex and FromParser can wrap around an input source.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// GetValue can return null despite its non-nullable signature; GetValidValue treats null as "no
/// value" and moves on.
/// </summary>
public abstract record StringValueSource : DisplayRecord
{
    // Methods
    public abstract string GetValue(ExtractorActionContext Context);
}

/// <summary>
/// Makes a new GUID in its default hyphenated text form on every call, so reading it twice for the
/// same context gives two different strings.
/// </summary>
public record RandomStringValueSource : StringValueSource
{
    // Methods
    public override string GetValue(ExtractorActionContext Context) => $"{Guid.NewGuid()}";
}

/// <summary>
/// Returns Value as given; if Value was never set, the result is null, and GetValidValue skips it.
/// </summary>
public record LiteralStringValueSource : StringValueSource
{
    // Properties
    public string? Value { get; init; }

    // Methods

    public override string GetValue(ExtractorActionContext Context) => Value!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
}

public record SplitValueSource : StringValueSource
{
    // Properties
    public string? Delimiter { get; init; }
    /// <summary>
    /// Passed as the count to string.Split, so the last part keeps any remaining delimiters; for
    /// example, "a/b/c" with MaxParts 2 splits into "a" and "b/c".
    /// </summary>
    public int MaxParts { get; init; } = int.MaxValue;
    public StringValueSource? Input { get; init; }
    /// <summary>
    /// A System.Index, so ^1 counts from the end; it is resolved against the number of parts
    /// actually produced.
    /// </summary>
    public Index? Index { get; init; }

    // Methods

    public override string GetValue(ExtractorActionContext Context)
    {
        var v = (string?)default;

        // Input is evaluated only when a non-empty delimiter and an Index are both set; if any of
        // the three is missing, the result is null.
        if (Delimiter is { Length: > 0 } d && Index is { } x && Input?.GetValue(Context) is { } i)
        {
            // A MaxParts of zero produces no parts, so the result is null; a negative value makes
            // string.Split throw.
            var y = i.Split(Delimiter, MaxParts);
            // Example: "a/b/c" split on "/" gives three parts, so Index ^1 resolves to offset 3 -
            // 1 = 2 and the result is "c".
            var z = x.GetOffset(y.Length);

            // An out-of-range offset gives null instead of throwing, for example ^4 on three parts
            // (offset -1) or index 5.
            if (z >= 0 && z < y.Length)
            {
                v = y[z];
            }
        }

        return v!;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Delimiter, " ").Postfix.AddExpression(MaxParts, " ");
}

public record ParserStringValueSource : StringValueSource
{
    // Properties
    public ListParser<string>? Parser { get; init; }
    public StringValueSource? Input { get; init; }

    // Methods

    public override string GetValue(ExtractorActionContext Context)
    {
        var v = (string?)default;

        // If no parser is set, the Input source is never evaluated and the result is null.
        if (Parser != null)
        {
            var x = Input?.GetValue(Context);

            if (x != null)
            {
                // Only the first item the parser yields is used; if it yields nothing,
                // FirstOrDefault returns null.
                v = Parser.GetValue(x).FirstOrDefault();
            }
        }

        return v!;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Parser);
}

/// <summary>
/// GetValidValue evaluates sources lazily in list order and stops at the first non-null value, so
/// later sources, such as Random, are never called. It returns null if the list is empty or every
/// source returns null.
/// </summary>
public static class StringValueSourceExtensions
{
    // Methods

    public static string GetValidValue(this IEnumerable<StringValueSource> This, ExtractorActionContext Context) => This.Select(x => (x, x.GetValue(Context))).Where(v => v.Item2 != null).Select(v => v.Item2).FirstOrDefault();
}

public static class StringValueSources
{
    // Properties
    public static StringValueSource None { get; }
    public static StringValueSource Full_Hash { get; }
    public static StringValueSource Path_Hash { get; }
    public static StringValueSource Path_Full { get; }
    public static StringValueSource Path_Name { get; }
    public static StringValueSource Random { get; }

    // Constructors

    static StringValueSources()
    {
        // Hashes the full path together with the field named by default(StringFieldName);
        // Path_Hash below hashes the full path alone.
        Full_Hash = FromHash(
            FromField(StringFieldName.Path_Full),
            FromField(default(StringFieldName)));
        Path_Hash = FromHash(
            FromField(StringFieldName.Path_Full));
        Path_Full = FromField(StringFieldName.Path_Full);
        Path_Name = FromField(StringFieldName.Path_Name);
        Random = new RandomStringValueSource();
        // Because this is a literal, None always returns the placeholder text and never null.
        None = FromLiteral("<NONE>");
    }

    // Methods

    public static ImmutableList<StringValueSource> Create(params StringValueSource[] Values) => ImmutableList.Create(Values.ToArray());

    public static StringValueSource FromLiteral(string Value) => new LiteralStringValueSource
    {
        Value = Value,
    };

    /// <summary>
    /// The params array is copied before wrapping because AsImmutableArray reuses the given array
    /// without copying it; the copy stops later changes by the caller from reaching the immutable
    /// array.
    /// </summary>
    public static FieldStringValueSource FromField(params StringFieldName[] Fields) => new()
    {
        Fields = ImmutableCollectionsMarshal.AsImmutableArray(Fields.ToArray()),
    };

    public static HashStringValueSource FromHash(params StringValueSource[] Input) => new()
    {
        Input = ImmutableCollectionsMarshal.AsImmutableArray(Input.ToArray()),
    };

    /// <summary>
    /// The record "with" expression makes a copy of Parsers.ValueNamedCapture, so the shared parser
    /// keeps its own Regex and each call gets its own parser over Pattern.
    /// </summary>
    public static StringValueSource FromRegex(Regex Pattern, StringValueSource Input) => new ParserStringValueSource
    {
        Input = Input,
        Parser = Parsers.ValueNamedCapture with
        {
            Regex = Pattern,
        },
    };

    public static StringValueSource FromParser(ListParser<string> Parser, StringValueSource Input) => new ParserStringValueSource
    {
        Input = Input,
        Parser = Parser,
    };

    // Types

    public static class Patterns
    {
        // Methods

        private static Regex Create(string Pattern) => Pattern.Replace("$", "$$", StringComparison.InvariantCultureIgnoreCase).Parse().AsRegex().GetValue();

        // Properties
        public static Regex Any { get; }
        public static string AnyString { get; }
        public static ListParser<string> AnyParser { get; }

        // Constructors

        static Patterns()
        {
            // AnyString must be assigned before Create reads it. Create doubles each "$" in the
            // template before parsing it into a Regex.
            AnyString = "{.+?}";
            Any = Create(AnyString);
            AnyParser = new AggregateValueNamedCaptureRegexParser
            {
                Regex = Any,
                ValueFields = KeyValueFields.Values1,
            };
        }

        // Types

        public static class Dash3
        {
            // Properties
            public static ListParser<string> LeftParser { get; }
            public static ListParser<string> RightParser { get; }

            // Constructors

            static Dash3()
            {
                // Both Dash3 parsers split on " - " with the same settings and differ only in
                // Filter: LeftParser keeps the first piece and RightParser keeps the second.
                LeftParser = new StringSplitParser
                {
                    Delimiter = " - ",
                    MaxSplits = 2,
                    Options = StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries,
                    AllowEmpty = false,
                    Filter = x => x.Skip(0).Take(1),
                };
                RightParser = new StringSplitParser
                {
                    Delimiter = " - ",
                    MaxSplits = 2,
                    Options = StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries,
                    AllowEmpty = false,
                    Filter = x => x.Skip(1).Take(1),
                };
            }
        }

        public static class Space
        {
            // Properties
            public static string FullString { get; }
            public static Regex Full { get; }
            public static ListParser<string> LeftParser { get; }
            public static ListParser<string> RightParser { get; }

            // Constructors

            static Space()
            {
                // LeftParser and RightParser run the same Regex and differ only in which
                // KeyValueFields selection they return.
                FullString = "{left} {right}";
                Full = Create(FullString);
                LeftParser = new AggregateValueNamedCaptureRegexParser
                {
                    Regex = Full,
                    ValueFields = KeyValueFields.Values1,
                };
                RightParser = new AggregateValueNamedCaptureRegexParser
                {
                    Regex = Full,
                    ValueFields = KeyValueFields.Values2,
                };
            }
        }

        public static class ClientMatter
        {
            // Types

            public static class Dot
            {
                // Properties
                public static string FullString { get; }
                public static Regex Full { get; }
                public static ListParser<string> FullParser { get; }
                public static ListParser<string> ClientParser { get; }
                public static ListParser<string> MatterParser { get; }

                // Constructors

                static Dot()
                {
                    // FullParser, ClientParser and MatterParser all use this one Regex and differ
                    // only in their KeyValueFields selection; Dash below follows the same layout
                    // with " - " between client and matter.
                    FullString = "{client}.{matter} - {description}";
                    Full = Create(FullString);
                    FullParser = new AggregateValueNamedCaptureRegexParser
                    {
                        Regex = Full,
                        ValueFields = KeyValueFields.Values1_3,
                    };
                    ClientParser = new AggregateValueNamedCaptureRegexParser
                    {
                        Regex = Full,
                        ValueFields = KeyValueFields.Values1,
                    };
                    MatterParser = new AggregateValueNamedCaptureRegexParser
                    {
                        Regex = Full,
                        ValueFields = KeyValueFields.Values3,
                    };
                }
            }

            public static class Dash
            {
                // Properties
                public static string FullString { get; }
                public static Regex Full { get; }
                public static ListParser<string> FullParser { get; }
                public static ListParser<string> ClientParser { get; }
                public static ListParser<string> MatterParser { get; }

                // Constructors

                static Dash()
                {
                    FullString = "{client} - {matter} - {description}";
                    Full = Create(FullString);
                    FullParser = new AggregateValueNamedCaptureRegexParser
                    {
                        Regex = Full,
                        ValueFields = KeyValueFields.Values1_3,
                    };
                    ClientParser = new AggregateValueNamedCaptureRegexParser
                    {
                        Regex = Full,
                        ValueFields = KeyValueFields.Values1,
                    };
                    MatterParser = new AggregateValueNamedCaptureRegexParser
                    {
                        Regex = Full,
                        ValueFields = KeyValueFields.Values3,
                    };
                }
            }
        }
    }
}
