using System;
using System.Collections.Generic;
using Autofac;
using Framework;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UniversalMigrator.Storage;
using UniversalMigrator.References;

namespace UniversalMigrator.Agents
{
    #region GenericClasses

    /// <summary>
    /// Represents a full path that leads to a CSV file.
    /// </summary>
    public abstract record Include_FullPath_ToCsv
        : Include_FullPath
    {
        /// <summary>
        /// Retrieves the path of the CSV file.
        /// </summary>
        /// <returns>The path of the CSV file.</returns>
        public abstract string GetCsvPath();
    }

    #endregion

    #region IncludeClasses

    public record Authorization_UserCsv_CachePath
        : Include_FullPath_ToCsv
    {
        /// <inheritdoc />
        public override String JoinPath(IEnumerable<String> ChildPath = default)
        {
            // The region folder comes first so any child segments are nested under it before the
            // base path is prepended.
            List<String> regionPath = new()
            {
                Include_CachePath_Folders.Authorization_UserCsv_CachePath
            };
            // A null ChildPath adds nothing, so the result is just the folder for this cache
            // region.
            regionPath.AddRange(ChildPath.EmptyIfNull());

            // The base record supplies the root of the full path.
            return base.JoinPath(regionPath);
        }

        /// <inheritdoc />
        public override String GetCsvPath() => JoinPath(["Users.csv"]);
    }

    public record Authorization_RefreshTokenCsv_CachePath
        : Include_FullPath_ToCsv
    {
        /// <inheritdoc />
        public override String JoinPath(IEnumerable<String> ChildPath = default)
        {
            List<String> regionPath = new()
            {
                Include_CachePath_Folders.Authorization_RefreshTokenCsv_CachePath
            };
            // A null ChildPath adds nothing, leaving only the refresh-token cache folder.
            regionPath.AddRange(ChildPath.EmptyIfNull());

            return base.JoinPath(regionPath);
        }

        /// <inheritdoc />
        public override String GetCsvPath() => JoinPath(["RefreshTokens.csv"]);
    }

    public record Authorization_ServiceTokenCsv_CachePath
        : Include_FullPath_ToCsv
    {
        /// <inheritdoc />
        public override String JoinPath(IEnumerable<String> ChildPath = default)
        {
            List<String> regionPath = new()
            {
                Include_CachePath_Folders.Authorization_ServiceTokenCsv_CachePath
            };
            // A null ChildPath adds nothing, leaving only the service-token cache folder.
            regionPath.AddRange(ChildPath.EmptyIfNull());

            return base.JoinPath(regionPath);
        }

        /// <inheritdoc />
        public override String GetCsvPath() => JoinPath(["ServiceTokens.csv"]);
    }

    public record Include_DocumentContent_ScopeDepth
        : Include_Value<long?>
    {
    }

    public record Include_DocumentContent_ScopePath
        : Include_Value<String>
    {
        /// <summary>
        /// Determines whether the given path lies on the configured scope path.
        /// </summary>
        /// <param name="Path">The path to check.</param>
        /// <returns><c>true</c> if the scope is disabled or the paths share their common segments.</returns>
        public Boolean Includes_Path(String Path)
        {
            // Starts as included so that a disabled scope lets every path through.
            Boolean isIncluded = true;

            if (this.IsEnabled() == true)
            {
                isIncluded = false;
                // Empty segments are dropped so that leading, trailing or doubled separators do
                // not shift the positions being compared.
                String[] left = this.Value.SplitPath(StringSplitOptions.RemoveEmptyEntries);
                String[] right = Path.SplitPath(StringSplitOptions.RemoveEmptyEntries);

                // With an empty path or an empty scope the common length is zero, and the empty
                // sequences compare equal, so every path is included.
                Int32 commonLength = Math.Min(left.Length, right.Length);

                // Prefix match in both directions: a path that is an ancestor of the scope also
                // passes, so its children can still be reached. Example: scope "A/B/C" includes
                // "a/b", "A/B/C" and "A/B/C/D", but not "A/X".
                if (left.Take(commonLength).SequenceEqual(right.Take(commonLength), StringComparer.InvariantCultureIgnoreCase) == true)
                {
                    isIncluded = true;
                }
            }

            return isIncluded;
        }
    }
    #endregion
    #region ContractClasses

    public record MatchOption
        : DisplayRecord
    {
        /// <summary>
        /// Plain text patterns to match.
        /// </summary>
        public ImmutableArray<String> Text { get; init; } = ImmutableArray<String>.Empty;

        /// <summary>
        /// Regular expression patterns to match.
        /// </summary>
        public ImmutableArray<String> Regex { get; init; } = ImmutableArray<String>.Empty;

        /// <summary>
        /// Converts a pair of multi-line strings into an option item.
        /// </summary>
        /// <param name="TextLines">The multi-line text input.</param>
        /// <param name="RegexLines">The multi-line regex input.</param>
        /// <returns>A <see cref="MatchOption"/> instance.</returns>
        public static MatchOption FromStrings(String TextLines, String RegexLines)
        {
            return new MatchOption
            {
                Text = TextLines.Coalesce().SplitLine(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().ToImmutableArray(),
                Regex = RegexLines.Coalesce().SplitLine(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().ToImmutableArray()
            };
        }
    }

    /// <summary>
    /// Turns a match option into compiled expressions, which are produced asynchronously.
    /// </summary>
    public abstract class Resolve_MatchOption
         : AsyncArray<Regex>
    {
    }
    #endregion
}
