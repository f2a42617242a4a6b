/*
 * Holds a session credential, turns it into and back from name/value pairs keyed by
 * ApiClientTokenNames, and masks its value whenever the record is printed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase
{
    public record ApiClientToken : DisplayRecord
    {
        public required string AspxAuth { get; init; }

        /// <summary>
        /// The dictionary ignores case in keys and holds the single token entry that ApiClient
        /// sends as cookies.
        /// </summary>
        public IDictionary<string, string> ToDictionary()
        {
            return new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
            {
                { ApiClientTokenNames.AspxAuth, AspxAuth }
            };
        }

        /// <summary>
        /// This reproduces the record format, for example "ApiClientToken { ... AspxAuth = ***
        /// }". PrintMembers always returns true, so a space always comes before the closing brace.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new();
            sb.Append(nameof(ApiClientToken));
            sb.Append(" { ");
            
            if (PrintMembers(sb))
            {
                sb.Append(' ');
            }
            
            sb.Append('}');

            return sb.ToString();
        }

        /// <summary>
        /// Adds ", " only when the base record printed members. A non-blank value prints as "***",
        /// and a blank one prints nothing after " = ", because appending a null string adds
        /// nothing.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append(nameof(AspxAuth));
            builder.Append(" = ");
            builder.Append(AspxAuth.IsNotBlank() ? "***" : null);

            return true;
        }
    }

    public static class ApiClientTokens
    {
        /// <summary>
        /// A null input gives null through the null-conditional chain.
        /// </summary>
        public static ApiClientToken FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
        {
            ApiClientToken ret = default;
            var AspxAuth = Values?
                .EmptyIfNull()
                .Where(x => x.Key.AsText().Equals(ApiClientTokenNames.AspxAuth))
                .Select(x => x.Value)
                .Coalesce();
                
            // No token is built unless a non-blank value was found; otherwise the result is null.
            if (AspxAuth.IsNotBlank())
            {
                ret = new ApiClientToken
                {
                    AspxAuth = AspxAuth
                };
            }

            return ret;
        }
    }

    public static class ApiClientTokenNames
    {
        public static string AspxAuth { get; } = "";

        /// <summary>
        /// Names are compared ignoring case, matching the comparer used in ToDictionary.
        /// </summary>
        public static ImmutableHashSet<string> All { get; } = new string[]
        {
            AspxAuth
        }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
    }
}
