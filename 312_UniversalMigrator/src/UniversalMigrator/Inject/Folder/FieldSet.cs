/*
 * Base record for the field sets, with a helper that turns a path template into one interpolated
 * pattern for each path segment.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using StringTokenFormatter.Impl;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Folder
{
  public record FieldSet : DisplayRecord
  {
    
    /// <summary>
    /// Each segment is trimmed and skipped if blank, so spaces around separators never reach the
    /// resolver, and a segment of only spaces yields no pattern.
    /// </summary>
    public static ImmutableArray<InterpolatedString> ParsePathTemplate(string Input) =>
      Input.SplitPath(StringSplitOptions.RemoveEmptyEntries)
        .Select(x => (x, Trimmed: x.Trim()))
        .Where(v => v.Trimmed.IsNotBlank())
        .Select(v => (v, Pattern: StringTokenFormatter.InterpolatedStringResolver.Default.Interpolate(v.Trimmed)))
        .Select(v => v.Pattern)
        .ToImmutableArray();
  
  }
}
