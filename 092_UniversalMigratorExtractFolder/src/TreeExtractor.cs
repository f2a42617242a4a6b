/*
 * Stores path extractors keyed by long values, kept separately for folders and files, plus
 * optional default extractors for each; TreeExtractors.Empty is a shared instance with empty
 * dictionaries and no defaults.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Folder;

public record TreeExtractor : DisplayRecord
{
    // Properties
    public ImmutableDictionary<long, PathExtractor> Folders { get; init; } = ImmutableDictionary<long, PathExtractor>.Empty;
    public ImmutableDictionary<long, PathExtractor> Files { get; init; } = ImmutableDictionary<long, PathExtractor>.Empty;
    public PathExtractor? DefaultFolder { get; init; }
    public PathExtractor? DefaultFile { get; init; }
}

public static class TreeExtractors
{
    // Properties
    public static TreeExtractor Empty { get; } = new();
}
