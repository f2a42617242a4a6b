/*
 * Parses and reformats environment identifiers made of a prefix and a suffix joined by
 * PipeNotation. EnvIdHelpers works on raw strings: it reduces them to their prefix and swaps
 * ColonNotation and SlashNotation in that prefix. EnvIdKinds classifies a string by which notation
 * it contains. EnvId holds the parsed parts, fills a missing suffix from CurrentMetadataSuffix,
 * and converts to and from strings implicitly through Create and FullName. EnvIdParser plugs into
 * the ListParser framework, and EnvIdParserExtensions exposes it on ParseValue.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.NetDocuments.Primitives;

namespace UniversalMigrator.Connectivity.NetDocuments;

public static class EnvIdHelpers
{
    /// <summary>
    /// Reduces the input to the single string Coalesce yields from its non-empty pipe-separated
    /// entries.
    /// </summary>
    public static string Prefix(this string EnvId)
    {
        return EnvId.SplitPipe(StringSplitOptions.RemoveEmptyEntries)
            .Coalesce();
    }

    /// <summary>
    /// The prefix is taken before replacing, so the suffix never appears in the result, and the
    /// replacement ignores case.
    /// </summary>
    public static string FormatSlash(string EnvId)
    {
        var prefix = Prefix(EnvId);
        return prefix.Replace(ColonNotation, SlashNotation, StringComparison.InvariantCultureIgnoreCase);
    }

    public static string FormatColon(this string EnvId)
    {
        var prefix = Prefix(EnvId);
        return prefix.Replace(SlashNotation, ColonNotation, StringComparison.InvariantCultureIgnoreCase);
    }
    
    /// <summary>
    /// Slash notation is the normalized form for raw strings, and EnvId.Normalize follows the same
    /// rule.
    /// </summary>
    public static string Normalize(string EnvId)
    {
        return FormatSlash(EnvId);
    }
}

public static class EnvIdKinds
{
    /// <summary>
    /// The checks run in a fixed order and the first notation found wins, so a string containing
    /// both WorkspaceNotation and FolderNotation is a Workspace. A null string, or one matching
    /// none of the notations, is a Document.
    /// </summary>
    public static EnvIdKind Parse(string EnvId)
    {
        if(EnvId?.Contains(WorkspaceNotation, StringComparison.InvariantCultureIgnoreCase) == true)
            return EnvIdKind.Workspace;
        if(EnvId?.Contains(FolderNotation, StringComparison.InvariantCultureIgnoreCase) == true)
            return EnvIdKind.Folder;
        if(EnvId?.Contains(CollabSpaceNotation, StringComparison.InvariantCultureIgnoreCase) == true)
            return EnvIdKind.CollabSpace;
        if (EnvId?.Contains(PatternBuilderNotation_Builder, StringComparison.InvariantCultureIgnoreCase) == true)
            return EnvIdKind.PatternBuilder_Builder;
        if (EnvId?.Contains(PatternBuilderNotation_Runner, StringComparison.InvariantCultureIgnoreCase) == true)
            return EnvIdKind.PatternBuilder_Runner;
        return EnvIdKind.Document;
    }
}

public record EnvIdParser
    : ListParser<string>
{
    /// <summary>
    /// Offers up to two candidates: the first non-empty pipe-separated entry and the full input.
    /// Blank candidates are dropped and Distinct removes the duplicate when both are equal, so
    /// parsing fails only when both are blank.
    /// </summary>
    public override bool TryGetValue(string Input, [System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out ImmutableList<string> Result)
    {
        Result = new[]
                 {
                     Input.SplitPipe(StringSplitOptions.RemoveEmptyEntries)
                          .Take(1)
                          .Coalesce(),
                     Input,
                 }
                .WhereIsNotBlank()
                .Distinct()
                .ToImmutableList();

        return Result.Count > 0;
    }
}

public record EnvId
    : DisplayRecord
        , IComparable<EnvId>
{
    public required string Prefix { get; init; }

    public required string ExplicitSuffix { get; init; }

    public required EnvIdKind Kind { get; init; }

    /// <summary>
    /// Falls back to CurrentMetadataSuffix when no explicit suffix was parsed, so FullName still
    /// gets a suffix for an input that held only a prefix.
    /// </summary>
    public string Suffix
    {
        get
        {
            var result = ExplicitSuffix;
            if(result.IsBlank())
                result = CurrentMetadataSuffix;
            return result;
        }
    }

    public string FullName => Prefix + PipeNotation + Suffix;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
              .Data.Add(FullName);

    /// <summary>
    /// Kind is parsed from the whole input, suffix included, while Prefix and ExplicitSuffix come
    /// from the first and second non-empty pipe-separated entries; any entries after the second are
    /// ignored.
    /// </summary>
    public static EnvId Create(string Input)
    {
        var parts = Input.SplitPipe(StringSplitOptions.RemoveEmptyEntries);
        return new EnvId
               {
                   Prefix  = parts.Skip(0).Take(1).Coalesce(),
                   ExplicitSuffix = parts.Skip(1).Take(1).Coalesce(),
                   Kind = EnvIdKinds.Parse(Input),
               };
    }

    /// <summary>
    /// Only Prefix is rewritten; ExplicitSuffix and Kind are copied unchanged by the with
    /// expression.
    /// </summary>
    public EnvId FormatSlash()
    {
        return this with
               {
                   Prefix = EnvIdHelpers.FormatSlash(Prefix),
               };
    }

    public EnvId FormatColon()
    {
        return this with
               {
                   Prefix = EnvIdHelpers.FormatColon(Prefix),
               };
    }
    
    public EnvId Normalize()
    {
        return FormatSlash();
    }
    
    /// <summary>
    /// Round-trips a string, giving a slash-notation prefix and filling in the fallback suffix when
    /// the input had none.
    /// </summary>
    public static string Normalize(string Input)
    {
        return Create(Input).Normalize().FullName;
    }

    public IEnumerable<string> Values()
    {
        yield return FullName;
        yield return Prefix;
    }

    public int CompareTo(EnvId? other)
        => FullName.CompareTo(other?.FullName);

    public static implicit operator string(EnvId Input)
        => Input.FullName;

    public static implicit operator EnvId(string Input)
        => Create(Input);

    /// <summary>
    /// Null operands go through string.Compare, where a null FullName sorts before any string.
    /// </summary>
    public static bool operator <(EnvId left, EnvId? right)
        => string.Compare(left?.FullName, right?.FullName, StringComparison.InvariantCulture) < 0;

    public static bool operator <=(EnvId left, EnvId? right)
        => string.Compare(left?.FullName, right?.FullName, StringComparison.InvariantCulture) <= 0;

    public static bool operator >(EnvId left, EnvId? right)
        => string.Compare(left?.FullName, right?.FullName, StringComparison.InvariantCulture) > 0;

    public static bool operator >=(EnvId left, EnvId? right)
        => string.Compare(left?.FullName, right?.FullName, StringComparison.InvariantCulture) >= 0;
}

public static class EnvIdParserExtensions
{
    /// <summary>
    /// One parser instance is shared by every AsEnvId call.
    /// </summary>
    private static EnvIdParser EnvIdParser { get; } = new EnvIdParser();

    public static ListParserContext<EnvIdParser, string> AsEnvId(this ParseValue This)
        => ListParserContext.Create(This, EnvIdParser);
}
