using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// The CosmoLex "TextSnippet" model, which represents a standardized phrase that can be quickly inserted into a given
/// text block via shortcut code expansion.
/// </summary>
public record TextSnippetJson : JsonBase<string>
{
    /// <summary>
    /// Gets or initializes the snippet's shortcut code, which is typically expanded on demand when inputting a text
    /// block.
    /// </summary>
    public string Code { get; init; } = null!;
    /// <summary>
    /// Gets or initializes the description of the snippet.
    /// </summary>
    public string Description { get; init; } = null!;

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(Code).Data.Add(Description);
}
