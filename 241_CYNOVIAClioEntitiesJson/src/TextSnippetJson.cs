using System.Extensions;

namespace CYNOVIA.Clio.Entities.Json;
/// <summary>A text snippet is an abbreviation users can type in as part of a message
/// that gets automatically replaced with a longer phrase.</summary>
public record TextSnippetJson : JsonBase<long, TextSnippetJson> {
    /// <summary>The text the user enters</summary>
    public string Snippet {
        // The debugger data shows this and the phrase together as "Snippet -> Phrase", e.g. "brb
        // -> be right back".
        get;
        init;
    }

    /// <summary>The text the snippet is replaced with</summary>
    public string Phrase {
        get;
        init;
    }

    /// <summary>Only replace the snippet if it matches a whole word</summary>
    public bool Whole_Word {
        // Only adds the "Whole Word" postfix to the debugger display when true; false leaves the
        // display as just the snippet arrow phrase.
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
           .Data.Add($"{Snippet} -> {Phrase}")
           .If(Whole_Word, Then => Then.Postfix.Add("Whole Word"));
}
