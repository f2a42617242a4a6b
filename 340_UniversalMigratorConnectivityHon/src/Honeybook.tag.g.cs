using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using UniversalMigrator.Providers;

namespace UniversalMigrator.Connectivity.Honeybook
{
    /// <summary>
    ///     Represents the JSON structure of a single Honeybook tag definition as returned by the tags endpoint.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Tag_Name) + "}")]
    [SuppressMessage("Documentation", "DocumentationText:MustHaveFullInheritdoc", Justification = "Remarks properly document inherited members")]
    public record TagJson : JsonBase
    {
        /// <summary>The name of the tag applied in Honeybook.</summary>
        public string Tag_Name { get; init; }

        /// <summary>The instant the tag was created.</summary>
        public DateTimeOffset Created_At { get; init; }

        /// <summary>The instant the tag was updated.</summary>
        public DateTimeOffset Updated_At { get; init; }

        /// <inheritdoc />
        /// <returns>A builder containing `Tag_Name` as a `Data` omission argument.</returns>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Tag_Name);
        }
    }
}
