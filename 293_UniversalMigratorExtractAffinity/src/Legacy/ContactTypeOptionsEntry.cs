/*
 * Holds one contact column's display name and visibility, as stored in the Entries dictionary of
 * ContactTypeOptions; it is a plain data record with text and debugger formatting.
 */
using JetBrains.Annotations;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

#nullable disable

namespace UniversalMigrator.Extract.Affinity.Legacy
{
    /// <summary>Selection options for a contact type.</summary>
    [UsedImplicitly]
    internal record ContactTypeOptionsEntry : DisplayRecord
    {

        /// <summary>Display name of the contact type.</summary>
        public required string Subject { get; init; }

        /// <summary>Whether the contact type is optional.</summary>
        public required ContactTypeOptionVisibility Visibility { get; init; }

        /// <summary>Contact column associated with the contact type.</summary>
        public required ContactColumn Column { get; init; }

        /// <inheritdoc />
        [Pure]
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Column becomes the type part, Subject the data part and Visibility the status part
            // of the debugger display.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Column)
                .Data.Add(Subject)
                .Status.Add(Visibility);
        }

        /// <inheritdoc />
        [Pure]
        public override string ToString()
        {
            // Produces "ContactTypeOptionsEntry { ... }" in the compiler's record style.
            var Builder = new StringBuilder();

            Builder.Append($"{GetType().Name} {{");
            if (PrintMembers(Builder)) Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        /// <inheritdoc />
        [Pure]
        protected override bool PrintMembers(StringBuilder Builder)
        {
            // Enum values print by name, so Visibility shows as Hidden, Optional, Required or
            // Unknown. A null Subject appends nothing, leaving "Subject = " empty, since nullable
            // checks are off in this file.
            if (base.PrintMembers(Builder)) Builder.Append($", ");
            Builder.Append($"Subject = ");
            Builder.Append(Subject);
            Builder.Append($", Visibility = ");
            Builder.Append(Visibility.ToString());
            Builder.Append($", Column = ");
            Builder.Append(Column.ToString());
            return true;
        }
    }
}
