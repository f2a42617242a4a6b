using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using UniversalMigrator.Providers;

namespace UniversalMigrator.Connectivity.Honeybook
{
    /// <summary>
    ///     Represents the JSON structure of a single Honeybook matter note as returned by the matter notes endpoint.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Title) + "}")]
    [SuppressMessage("Documentation", "DocumentationText:MustHaveFullInheritdoc", Justification = "Remarks properly document inherited members")]
    public record MatterNoteJson : JsonBase
    {
        /// <summary>
        ///     The unique identifier of the matter, the note is associated with - also known as the `matter_id`.
        /// </summary>
        public string Matter_Id { get; init; }

        /// <summary>
        ///     The title of the matter note.
        /// </summary>
        public string Title { get; init; }

        /// <summary>
        ///     The text of the matter note.
        /// </summary>
        public string Text { get; init; }

        /// <summary>
        ///     The instant the note was created.
        /// </summary>
        public DateTimeOffset Created_At { get; init; }

        /// <summary>
        ///     The instant the note was updated.
        /// </summary>
        public DateTimeOffset Updated_At { get; init; }

        /// <summary>
        ///     A reference to the user who created the note.
        /// </summary>
        public JsonBase Creator { get; init; }

        /// <inheritdoc />
        /// <returns>A builder containing `Title` as a `Data` omission argument.</returns>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Title);
        }
    }
}
